/*
 * Thin wrapper around a SignalingDigitalViewModel for the OUT13_14 signaling type, passing Init,
 * SaveInitialParameters and RestoreInitialParameters straight through. ErrorExists is not stored
 * here; it maps onto the shared AppViewModel's ErrorExist flag, so other pages using the same
 * instance see the same value.
 */
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class OutputThirteenViewModel : BaseViewModel
    {
        private AppViewModel appViewModel;

        public bool IsModelEditable { get; set; }

        public bool ErrorExists
        {
            get { return appViewModel.ErrorExist; }
            set { appViewModel.ErrorExist = value; }
        }

        public OutputThirteenViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;
            // The factory is asked for the OUT13_14 model, which is tied to the same AppViewModel
            // passed in here.
            SignalingViewModel = new SignalingDigitalViewModel(appViewModel, SignalizationDigitalModel
                .FactorySignalingDigitalModel.GetSignalizationModel(SignalizationDigitalModel
                .FactorySignalingDigitalModel.SignalingDigitalType.OUT13_14, appViewModel), navigationService);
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
