/*
 * Holds whether the privacy policy has been accepted and announces each assignment both as a bound
 * property change and through PrivacyPolicyAcceptanceChanged.
 */
using MvvmCross.Navigation;
using System;
using System.Linq.Expressions;
using Quint4Configurator.Tools;
using MvvmCross.Base;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class PrivacyViewModel : BaseViewModel
    {
        bool isPolicyAccepted;     

        public bool IsPolicyAccepted
        {
            get { return isPolicyAccepted; }
            set
            {
                // Both notifications fire on every assignment, even when the value does not
                // change, and the property change comes before the event.
                isPolicyAccepted = value;
                RaisePropertyChanged(() => IsPolicyAccepted);
                OnPrivacyPolicyAcceptanceChanged(EventArgs.Empty);
            }
        }

        
        public PrivacyViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        private void OnPrivacyPolicyAcceptanceChanged(EventArgs e)
        {
            if (PrivacyPolicyAcceptanceChanged != null)
            {
                PrivacyPolicyAcceptanceChanged(this, e);
            }
        }

        public event EventHandler PrivacyPolicyAcceptanceChanged;
    }
}
