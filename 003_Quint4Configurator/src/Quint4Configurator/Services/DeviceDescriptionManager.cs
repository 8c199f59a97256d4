/*
 * Reads the device index from the embedded resources, parses it as XML and turns each child
 * element of its root into a DeviceDescription. Every public query re-reads and re-parses the
 * whole index, then filters the result in memory by exact part number or by variant. A missing
 * index resource gives an empty string from the file helper, which XmlUtils rejects with an
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Quint4Configurator.Model;
using Quint4Configurator.Tools;

namespace Quint4Configurator.Services
{
    public class DeviceDescriptionManager : IDeviceDescriptionManager
    {
        /// <summary>
        /// Resource lookup matches this name as a suffix after a dot, so the resource's namespace
        /// prefix is not needed here.
        /// </summary>
        private static readonly string DEVICE_INDEX_FILENAME = "Device_index.xml";
        IFileHelper fileHelper;

        #region Constructor

        public DeviceDescriptionManager(IFileHelper fileHelper)
        {
            this.fileHelper = fileHelper;
        }
        #endregion

        #region IDeviceDescriptionManager Members
        /// <summary>
        /// Gets alll device descriptions
        /// </summary>
        public IList<DeviceDescription> GetAllDeviceDescriptions()
        {
            var document = XmlUtils.CreateXmlDocument(fileHelper.Load(Location.Resources, DEVICE_INDEX_FILENAME));
            return Deserialize(document.Root.Elements());
        }

        static List<DeviceDescription> Deserialize(IEnumerable<XElement> xmlDevices)
        {
            var devicesDescriptions = new List<DeviceDescription>();
            foreach (XElement xmlDevice in xmlDevices)
            {
                // Each element is serialized without formatting and passed to
                // DeviceDescription.Deserialize as a standalone XML string.
                var deviceDescription = DeviceDescription.Deserialize(xmlDevice.ToString(SaveOptions.DisableFormatting));
                devicesDescriptions.Add(deviceDescription);
            }
            return devicesDescriptions;
        }

        /// <summary>
        /// Get Device Description from Part Number
        /// </summary>
        public DeviceDescription GetDeviceDescription(string partNumber)
        {
            if (string.IsNullOrEmpty(partNumber))
            {
                throw new ArgumentException("The input parameter cannot be null.", "partNumber");
            }

            // The comparison is ordinal and case-sensitive. SingleOrDefault throws
            // InvalidOperationException if two entries share the part number.
            var deviceDescription = GetAllDeviceDescriptions().SingleOrDefault(d => String.Equals(d.PartNumber, partNumber));
            if (deviceDescription != null)
            {
                return deviceDescription;
            }

            throw new DeviceDescriptionException(DeviceDescriptionErrorCode.DeviceDescriptionNotFound);
        }

        /// <summary>
        /// Gets the list with the ACDC Power Supply descriptions avaiable
        /// </summary>
        /// <returns>List of ACDC power supply device description.</returns>
        public IList<DeviceDescription> GetACDCPowerSupplyDescriptions()
        {
            // Variant matching ignores case, unlike the part-number lookup.
            return GetAllDeviceDescriptions().Where(d => string.Compare(d.Variant, DeviceDescriptionVariant.ACDCPowerSupplyVariant, StringComparison.OrdinalIgnoreCase) == 0).ToList();
        }

        /// <summary>
        /// Gets the list with the DCDC converter descriptions
        /// </summary>
        /// <returns>A list with the DCDC Converter device descriptions</returns>
        public IList<DeviceDescription> GetDCDCConverterDescriptions()
        {
            // Same filter as the AC/DC query, applied against the DC/DC variant constant.
            return GetAllDeviceDescriptions().Where(d => string.Compare(d.Variant, DeviceDescriptionVariant.DCDCConverterVariant, StringComparison.OrdinalIgnoreCase) == 0).ToList();
        }

        #endregion
    }
}
