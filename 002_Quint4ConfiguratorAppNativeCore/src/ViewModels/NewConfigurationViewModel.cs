/*
 * Lists the device descriptions of one device type and turns a tap on an entry into a
 * DeviceSelected event that carries that device's part number. The list is fetched once, in the
 * constructor, and the owner subscribes to DeviceSelected to act on the choice.
 * DeviceSelectedEventArgs holds only the part number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Quint4Configurator.Services;
using Quint4ConfiguratorAppNative.Droid.Services;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class NewConfigurationViewModel : BaseViewModel
    {
        IList<Quint4Configurator.Model.DeviceDescription> _deviceDescriptions;

        public event EventHandler<DeviceSelectedEventArgs> DeviceSelected;

        public IList<Quint4Configurator.Model.DeviceDescription> DeviceDescriptions
        {
            get{ return _deviceDescriptions; }
            set
            {
                _deviceDescriptions = value;
                RaisePropertyChanged(() => DeviceDescriptions);
            }
        }

        public NewConfigurationViewModel(
            IDeviceDescriptionManager deviceDescriptionManager, DeviceType type, IMvxNavigationService navigationService) : base(navigationService)
        {
            // The list is loaded only at construction, and this class does not refresh it
            // afterwards.
            DeviceDescriptions = GetDeviceDescriptions(deviceDescriptionManager, type);
        }

        /// <summary>
        /// Returns filtered device descriptions
        /// </summary>
        private static IList<Quint4Configurator.Model.DeviceDescription> GetDeviceDescriptions(IDeviceDescriptionManager deviceDescriptionManager, DeviceType type)
        {
            IList<Quint4Configurator.Model.DeviceDescription> result;
            // Any value other than the two specific types, All included, falls back to every
            // description. For example, DeviceType.DCDCConverter (2) selects
            // GetDCDCConverterDescriptions, while All (0) selects GetAllDeviceDescriptions.
            if (type == DeviceType.ACDCPowerSupply)
            {
                result = deviceDescriptionManager.GetACDCPowerSupplyDescriptions();
            }
            else if (type == DeviceType.DCDCConverter)
            {
                result = deviceDescriptionManager.GetDCDCConverterDescriptions();
            }
            else
            {
                result = deviceDescriptionManager.GetAllDeviceDescriptions();
            }

            return result;
        }

        /// <summary>
        /// Selects which manager query GetDeviceDescriptions runs, and All is also the fallback for
        /// any undefined value.
        /// </summary>
        public enum DeviceType
        {
            All = 0,

            ACDCPowerSupply = 1,

            DCDCConverter = 2
        }

        /// <summary>
        /// A new command is built on each read of this property. Its parameter is the tapped
        /// description, and only that description's PartNumber is passed on to DeviceSelected
        /// subscribers.
        /// </summary>
        public virtual ICommand DeviceSelectedCommand
        {
            get
            {
                return new MvxCommand<Quint4Configurator.Model.DeviceDescription>(deviceDescription => DeviceSelected?.Invoke(
                    this, new DeviceSelectedEventArgs(deviceDescription.PartNumber)));
            }
        }
    }

    public class DeviceSelectedEventArgs
    {
        public DeviceSelectedEventArgs(string partNumber)
        {
            PartNumber = partNumber;
        }

        public string PartNumber { get; private set; }
    }
}
