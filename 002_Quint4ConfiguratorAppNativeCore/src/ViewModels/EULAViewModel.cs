/*
 * End-user licence agreement screen. Accepting sets AcceptedEula, which raises both a property
 * change and EulaAcceptanceChanged, and then navigates to the home page. The reject command
 * performs no action.
 */
using System;
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class EULAViewModel : BaseViewModel
    {
        #region Fields

        private bool acceptedEula;

        #endregion

        #region Properties

        public MvvmCross.Commands.IMvxCommand EULAAcceptedCommand { get; private set; }
        public MvvmCross.Commands.IMvxCommand EULARejectedCommand { get; private set; }

        /// <summary>
        /// Each assignment raises both notifications, even if the value is unchanged.
        /// </summary>
        public bool AcceptedEula
        {
            get
            {
                return acceptedEula;
            }
            set
            {
                acceptedEula = value;
                RaisePropertyChanged(() => AcceptedEula);
                OnEulaAcceptanceChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Events

        public event EventHandler EulaAcceptanceChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Construct a new user ViewModel.
        /// </summary>
        public EULAViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            EULAAcceptedCommand = new MvvmCross.Commands.MvxCommand(async () =>
            {
                AcceptedEula = true;
                await NavigationService.Navigate<HomeViewModel>();
            });

            // This command runs no action when executed.
            EULARejectedCommand = new MvvmCross.Commands.MvxCommand(() => { });
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// A public raiser that invokes EulaAcceptanceChanged only when there are subscribers.
        /// </summary>
        public void OnEulaAcceptanceChanged(EventArgs e)
        {
            if (EulaAcceptanceChanged != null)
            {
                EulaAcceptanceChanged(this, e);
            }
        }
        #endregion
    }
}
