using System;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// The various variants of the device description.
    /// </summary>
    public class DeviceDescriptionVariant
    {
        /// <summary>
        /// Describes the various kinds of device description variants.
        /// </summary>
        public enum DeviceVariant
        {
            /// <summary>
            /// No device.
            /// </summary>
            None,

            /// <summary>
            /// AC/DC power supply.
            /// </summary>
            ACDCPowerSupply,

            /// <summary>
            /// DC/DC convertor.
            /// </summary>
            DCDCConverter
        }

        /// <summary>
        /// Indicates whether the specified variant of the device description describes an AC/DC power supply.
        /// </summary>
        public const string ACDCPowerSupplyVariant = "ACDC";

        /// <summary>
        /// Indicates whether the specified variant of the device description describes a DC/DC converter.
        /// </summary>
        public const string DCDCConverterVariant = "DCDC";

        /// <summary>
        /// Gets the device variant as enumerated type out of the specified device description.
        /// </summary>
        /// <param name="description">The device description instance.</param>
        /// <returns>The device variant.</returns>
        public static DeviceVariant GetDeviceVariant(DeviceDescription description)
        {
            DeviceVariant deviceVariant = DeviceVariant.None;
            if (string.Compare(description.Variant, ACDCPowerSupplyVariant, StringComparison.OrdinalIgnoreCase) == 0)
            {
                deviceVariant = DeviceVariant.ACDCPowerSupply;
            }
            else if (string.Compare(description.Variant, DCDCConverterVariant, StringComparison.OrdinalIgnoreCase) == 0)
            {
                deviceVariant = DeviceVariant.DCDCConverter;
            }
            return deviceVariant;
        }
    }
}
