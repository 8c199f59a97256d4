/*
 * Element names for reading the device description index XML: a root, one Device element per
 * entry, and its child fields.
 */
namespace Quint4Configurator.Constants
{
    public static class XmlDeviceDescriptionConstants
    {
        public const string DD_INDEX_ROOT = "Device_Descriptions";
        public const string DD_INDEX_DEVICE_ROOT = "Device";
        public const string DD_INDEX_DEVICE_TYPE = "Type";
        public const string DD_INDEX_DEVICE_VARIANT = "Variant";
        public const string DD_INDEX_DEVICE_CHARACTERISTICS = "Characteristics";
        public const string DD_INDEX_DEVICE_PHASE = "Phase";
        public const string DD_INDEX_DEVICE_VOLTAGE = "Voltage";
        public const string DD_INDEX_DEVICE_CURRENT = "Current";
        /// <summary>
        /// The part number is read from an element named Description_File.
        /// </summary>
        public const string DD_INDEX_DEVICE_PARTNUMBER = "Description_File";
    }
}
