/*
 * Common base for the app's view models. It holds a busy flag for the UI and the navigation
 * service used to open the company page.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Quint4Configurator.Tools;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class BaseViewModel : MvxViewModel
    {
        private bool taskInProgress;

        public bool TaskInProgress
        {
            get { return taskInProgress; }
            // Raises PropertyChanged on every set, even when the value is unchanged.
            set
            {
                taskInProgress = value;
                RaisePropertyChanged(() => TaskInProgress);
            }
        }

        private IMvxNavigationService navigationService;
        public IMvxNavigationService NavigationService
        {
            get
            {

                // A missing service is logged at debug level and null is returned, so callers must
                // check for it, as GoToCompanyInfo does.
                if (navigationService == null)
                    Logger.Write("NavigationService is not initialized. Returning null.", Logger.LogLevel.Debug);
                return navigationService;
            }
            private set { navigationService = value; }
        }

        /// <summary>
        /// Builds the view model without navigation.
        /// </summary>
        public BaseViewModel() : this(null)
        {
        }

        protected BaseViewModel(IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
            InitializeCommonProperties();
        }

        protected void InitializeCommonProperties()
        {
            TaskInProgress = false;
        }

        /// <summary>
        /// Does nothing when no navigation service was supplied.
        /// </summary>
        public async Task GoToCompanyInfo()
        {
            if (NavigationService != null)
            {
                await NavigationService.Navigate<CompanyViewModel>();
            }
        }
    }
}
