/*
 * Builds default configuration file names, either from a device description's electrical data or
 * from a device mark, with an optional numeric suffix for repeated attempts.
 */
using System;
using Quint4Configurator.Model;

namespace Quint4Configurator.Tools
{
    public class FileNameGenerator
    {
        /// <summary>
        /// Part number whose power-supply names get a trailing plus sign.
        /// </summary>
        private static readonly string PartNumberQuint1AC24DC20Plus = "2904617";

        public static string GenerateDefaultFileNameFromDeviceDescription(DeviceDescription deviceDescription, int attempt = 0)
        {
            var variant = DeviceDescriptionVariant.GetDeviceVariant(deviceDescription);

            var defaultConfigFileName = string.Empty;
            // A variant that is neither type leaves the name empty, so only the suffix, if any, is
            // returned.
            if (variant == DeviceDescriptionVariant.DeviceVariant.ACDCPowerSupply)
            {
                defaultConfigFileName = GenerateDefaultFileNameForPowerSupplyDescription(deviceDescription);
            }
            else if (variant == DeviceDescriptionVariant.DeviceVariant.DCDCConverter)
            {
                defaultConfigFileName = GenerateDefaultFileNameForDCConverterDescription(deviceDescription);
            }

            // Attempt 2 appends "_2", and zero or negative attempts add nothing.
            if (attempt > 0)
            {
                defaultConfigFileName += "_" + Convert.ToString(attempt);
            }

            return defaultConfigFileName;
        }

        private static string GenerateDefaultFileNameForPowerSupplyDescription(DeviceDescription deviceDescription)
        {
            // With Phase 1, Voltage 24 and Current 10 this yields "PS-1AC-24DC-10A".
            var result = "PS-" + deviceDescription.Phase + "AC-" + deviceDescription.Voltage + "DC-" + deviceDescription.Current + "A";

            if (deviceDescription.PartNumber.Equals(PartNumberQuint1AC24DC20Plus))
            {
                result += "+";
            }

            return result;
        }

        private static string GenerateDefaultFileNameForDCConverterDescription(DeviceDescription deviceDescription)
        {
            // Removes the fixed prefix and splits on slashes, so a type "A/B/C/D/E" becomes
            // "A-B-C-DA-E". Fewer than five parts throws IndexOutOfRangeException.
            var deviceType = deviceDescription.Type.Trim().Replace("QUINT4-", string.Empty).Split('/');
            return deviceType[0] + "-" + deviceType[1] + "-" + deviceType[2] + "-" + deviceType[3] + "A-" + deviceType[4];
        }

        public static string GenerateDefaultFileNameFromDeviceMark(string deviceMark, int attempt = 0)
        {
            var defaultConfigFileName = deviceMark;

            if (attempt > 0)
            {
                defaultConfigFileName += "_" + Convert.ToString(attempt);
            }

            return defaultConfigFileName;
        }
    }
}
