/*
 * Start page offering three commands that open the new-configuration, open-configuration and
 * NFC-read pages. Each command navigates without passing a parameter.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class HomeViewModel : BaseViewModel
    {
        #region Properties

        public IMvxCommand ReadNfcCommand { get; private set; }
        public IMvxCommand NewConfigurationCommand { get; private set; }
        public IMvxCommand OpenConfigurationCommand { get; private set; }

        #endregion

        #region Contructors

        /// <summary>
        /// Construct a new user ViewModel.
        /// </summary>
        public HomeViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            // Each command is asynchronous and awaits its navigation inside the command action.
            NewConfigurationCommand = new MvxCommand(async () =>
            {
                await NavigationService.Navigate<NewConfigurationHostViewModel>();
            });

            OpenConfigurationCommand = new MvxCommand(async () =>
            {
                await NavigationService.Navigate<OpenConfigurationViewModel>();
            });

            ReadNfcCommand = new MvxCommand( async () =>
            {
                await NavigationService.Navigate<ReadNfcViewModel>();
            });
        }
        #endregion
    }
}
