/*
 * Wraps a SignalingDigitalViewModel set up for the OUT1 signaling type and forwards Init,
 * SaveInitialParameters and RestoreInitialParameters to it unchanged. ErrorExists reads and writes
 * the shared AppViewModel's ErrorExist, so a value set here is seen by every view model that
 * shares that instance.
 */
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class OutputOneViewModel : BaseViewModel
    {
        private AppViewModel appViewModel;

        public bool IsModelEditable { get; set; }

        public bool ErrorExists
        {
            get { return appViewModel.ErrorExist; }
            set { appViewModel.ErrorExist = value; }
        }

        public OutputOneViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;
            // The factory builds the OUT1 signaling model from the shared AppViewModel, and the
            // child view model works on that model.
            SignalingViewModel = new SignalingDigitalViewModel(appViewModel, SignalizationDigitalModel
                .FactorySignalingDigitalModel.GetSignalizationModel(SignalizationDigitalModel
                .FactorySignalingDigitalModel.SignalingDigitalType.OUT1, appViewModel), navigationService);
        }

        public SignalingDigitalViewModel SignalingViewModel;
        public void Init()
        {
            SignalingViewModel.Init();
        }

        public void SaveInitialParameters()
        {
            SignalingViewModel.SaveInitialParameters();
        }
        public void RestoreInitialParameters()
        {
            SignalingViewModel.RestoreInitialParameters();
        }
    }
}
