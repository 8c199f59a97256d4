using System;
using System.Xml.Linq;

using Quint4Configurator.Constants;
using Quint4Configurator.Tools;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// Describes all properties of a device.
    /// </summary>
    public class DeviceDescription
    {
        /// <summary>
        /// Gets or sets the type of the device.
        /// </summary>
        /// <value>The device type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the variant of the device.
        /// </summary>
        /// <value>The device variant.</value>
        public string Variant { get; set; }

        /// <summary>
        /// Gets or sets the phase of the device.
        /// </summary>
        /// <value>The device phase.</value>

        public string Phase { get; set; }

        /// <summary>
        /// Gets or sets the voltage of the device.
        /// </summary>
        /// <value>The device voltage.</value>
        public string Voltage { get; set; }

        /// <summary>
        /// Gets or sets the current of the device.
        /// </summary>
        /// <value>The device current.</value>
        public string Current { get; set; }

        /// <summary>
        /// Gets or sets the part number.
        /// </summary>
        /// <value>The part number.</value>
        public string PartNumber { get; set; }

        public static DeviceDescription Deserialize(string serialization)
        {
            if (string.IsNullOrEmpty(serialization))
            {
                throw new ArgumentException("serialization");
            }

            var doc = XmlUtils.CreateXmlDocument(serialization);

            if (doc.Root.Name.LocalName.Equals(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_ROOT))
            {
                // Now we compare entries in the description file
                XElement rootElement = doc.Root;
                var description = new DeviceDescription();

                // First the Onboard Type and Variant
                description.Type = XmlUtils.FindXmlElementValue(rootElement.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_TYPE));
                description.Variant = XmlUtils.FindXmlElementValue(rootElement.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_VARIANT));
                description.PartNumber = XmlUtils.FindXmlElementValue(rootElement.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_PARTNUMBER));

                var characteristics = rootElement.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_CHARACTERISTICS);
                if (characteristics != null)
                {
                    description.Phase = XmlUtils.FindXmlElementValue(characteristics.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_PHASE));
                    description.Voltage = XmlUtils.FindXmlElementValue(characteristics.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_VOLTAGE));
                    description.Current = XmlUtils.FindXmlElementValue(characteristics.Element(XmlDeviceDescriptionConstants.DD_INDEX_DEVICE_CURRENT));
                }

                return description;
            }

            throw new DeviceDescriptionException(DeviceDescriptionErrorCode.NotValidDescription);
        }
    }
}
