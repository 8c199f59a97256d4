/*
 * Maps an output selector to one of three adapter classes, each exposing one output's signalling
 * settings through ISignalingDigitalModel and each holding the AppViewModel it is given.
 */
using System;

namespace Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel
{
    public class FactorySignalingDigitalModel
    {
        public enum SignalingDigitalType
        {
            OUT1 = 0,
            OUT2 = 1,
            OUT13_14 = 2
        }

        public static ISignalingDigitalModel GetSignalizationModel(SignalingDigitalType type, AppViewModel appViewModel)
        {
            ISignalingDigitalModel signalingDigital = null;

            if (type == SignalingDigitalType.OUT1)
            {
                signalingDigital = new SignalingDigitalModelOne(appViewModel);
            }
            else if (type == SignalingDigitalType.OUT2)
            {
                signalingDigital = new SignalingDigitalModelTwo(appViewModel);
            }
            else if (type == SignalingDigitalType.OUT13_14)
            {
                signalingDigital = new SignalingDigitalModelThirteen(appViewModel);
            }

            // The variable is non-null only for the three named enum values; any other value, such
            // as an integer cast to the enum, ends in an ArgumentException.
            if (signalingDigital == null)
            {
                throw new ArgumentException("Invalid signaling type provided");
            }

            return signalingDigital;
        }
    }
}
