/*
 * About-screen view model; it adds nothing beyond passing navigation to BaseViewModel.
 */
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
