/*
 * Hosts two device lists, one for AC/DC power supplies and one for DC/DC converters, each a
 * NewConfigurationViewModel built from the same description manager. Picking a device in either
 * list raises DeviceSelected. Both lists are handled the same way: the part number is used to open
 * a device configuration on the configuration page.
 */
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.Models;
using System.Threading.Tasks;
using Quint4Configurator.Services;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class NewConfigurationHostViewModel : BaseViewModel
    {
        private readonly AppViewModel appViewModel;

        public NewConfigurationViewModel newConfigurationACDCPowerSupplyViewModel { get; private set; }
        public NewConfigurationViewModel newConfigurationDCDCConvertersViewModel { get; private set; }

        public NewConfigurationHostViewModel(
            AppViewModel appViewModel,
            IDeviceDescriptionManager deviceDescriptionManager,
            IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;

            newConfigurationACDCPowerSupplyViewModel = new NewConfigurationViewModel(
                deviceDescriptionManager, NewConfigurationViewModel.DeviceType.ACDCPowerSupply, navigationService);
            // The handler is an async lambda, so raising the event returns as soon as the
            // navigation starts.
            newConfigurationACDCPowerSupplyViewModel.DeviceSelected += async (s, a) => await LoadNewConfiguration(a.PartNumber);

            newConfigurationDCDCConvertersViewModel = new NewConfigurationViewModel(
                deviceDescriptionManager, NewConfigurationViewModel.DeviceType.DCDCConverter, navigationService);
            newConfigurationDCDCConvertersViewModel.DeviceSelected += async (s, a) => await LoadNewConfiguration(a.PartNumber);
        }

        private async Task LoadNewConfiguration(string partNumber)
        {
            // DEVICE_CONFIGURATION sets this input apart from the IMPORTED_CONFIGURATION and
            // USER_CONFIGURATION inputs built by the other view models, and it carries a part
            // number instead of a file name.
            ConfigurationInput config = new ConfigurationInput(ConfigurationType.DEVICE_CONFIGURATION, partNumber);            
            await NavigationService.Navigate<ConfigurationViewModel, ConfigurationInput>(config);
        }
    }
}
