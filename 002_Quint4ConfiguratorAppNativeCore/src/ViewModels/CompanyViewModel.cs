/*
 * Company-info screen view model; the target of BaseViewModel.GoToCompanyInfo, with no logic of
 * its own.
 */
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class CompanyViewModel : BaseViewModel
    {
        public CompanyViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {

        }
    }
}
