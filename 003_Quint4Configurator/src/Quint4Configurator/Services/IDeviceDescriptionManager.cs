/*
 * Lists device descriptions, all of them or filtered into AC/DC power supplies and DC/DC
 * converters, and finds one by part number.
 */
using System.Collections.Generic;
using Quint4Configurator.Model;

namespace Quint4Configurator.Services
{
    public interface IDeviceDescriptionManager
    {
        IList<DeviceDescription> GetAllDeviceDescriptions();

        IList<DeviceDescription> GetACDCPowerSupplyDescriptions();

        IList<DeviceDescription> GetDCDCConverterDescriptions();

        DeviceDescription GetDeviceDescription(string partNumber);
    }
}
