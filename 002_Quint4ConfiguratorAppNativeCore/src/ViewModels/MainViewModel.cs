/*
 * Handles the app's top-level navigation: opening the menu followed by a first detail page,
 * opening an imported configuration, and going back to a view model whose type is found by name.
 * The unsaved-change check is delegated to the shared AppViewModel.
 */
using MvvmCross.Navigation;
using System.Reflection;
using System.Threading.Tasks;
using Quint4ConfiguratorAppNativeCore.Models;
using Quint4Configurator.Services;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class MainViewModel : BaseViewModel
    {
        AppViewModel appViewModel;

        public MainViewModel(AppViewModel appVM, IMvxNavigationService navigationService) : base(navigationService) {
            this.appViewModel = appVM;
        }

        /// <summary>
        /// Both navigations are awaited in turn, so the detail page is requested only after the
        /// menu navigation has finished.
        /// </summary>
        public async Task ShowTermsAndConditions()
        {
            await NavigationService.Navigate<MenuViewModel>();
            await NavigationService.Navigate<EULAViewModel>();
        }

        public async Task ShowMenuAndFirstDetail()
        {
            await NavigationService.Navigate<MenuViewModel>();
            await NavigationService.Navigate<HomeViewModel>();
        }

        /// <summary>
        /// Navigation is started but not awaited, so this method returns before the configuration
        /// page is shown.
        /// </summary>
        public void ShowImportedConfiguration(string configurationFileName)
        {
            ConfigurationInput config = new ConfigurationInput(ConfigurationType.IMPORTED_CONFIGURATION, configurationFileName);
            NavigationService.Navigate<ConfigurationViewModel, ConfigurationInput>(config);
        }

        public bool CurrentConfigurationHasUnsavedChanges()
        {
            return appViewModel.AreThereUnsavedChanges();
        }

        /// <summary>
        /// The tag must be the simple class name of a view model in this namespace and assembly, so
        /// "HomeViewModel" resolves to Quint4ConfiguratorAppNativeCore.ViewModels.HomeViewModel.
        /// Assembly.GetType returns null for any other name.
        /// </summary>
        public async Task ShowPreviousViewModel(string previousViewModelTag)
        {
            var assemblyInfo = typeof(MainViewModel).GetTypeInfo().Assembly;
            string targetNameSpace = typeof(MainViewModel).Namespace + "." + previousViewModelTag;
            var targetType = assemblyInfo.GetType(targetNameSpace);

            await NavigationService.Navigate(targetType);
        }
    }
}
