/*
 * Navigates to a view model chosen by type and opens the feedback page through a tracker service
 * resolved from the IoC container.
 */
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNative.Droid.Services;
using System;
using System.Threading.Tasks;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class MenuViewModel : BaseViewModel
    {
        private ITrackerService tracker;

        public MenuViewModel(IMvxNavigationService navigationService) :base(navigationService) 
        {
            // TryResolve does not throw when no ITrackerService is registered, so ShowFeedbackPage
            // depends on one having been resolved here.
            MvvmCross.Mvx.IoCProvider.TryResolve(out this.tracker);
        }

        public async Task ShowViewModelAndroid(Type viewModel)
        {
            await NavigationService.Navigate(viewModel);
        }

        public void ShowFeedbackPage()
        {
            tracker.ShowFeedbackPage();
        }
    }
}
