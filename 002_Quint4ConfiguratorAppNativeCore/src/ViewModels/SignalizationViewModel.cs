/*
 * Groups the view models of three outputs under one screen, creating each with the shared
 * AppViewModel and navigation service. Init and RestoreInitialParameters are passed on to all
 * three.
 */
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class SignalizationViewModel : BaseViewModel
    {
        private AppViewModel appViewModel;

        public OutputOneViewModel outputOneViewModel { get; private set; }
        public OutputTwoViewModel outputTwoViewModel { get; private set; }
        public OutputThirteenViewModel outputThirteenViewModel { get; private set; }

        public SignalizationViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) :
            base(navigationService)
        {
            this.appViewModel = appViewModel;
            outputOneViewModel = new OutputOneViewModel(appViewModel, navigationService);
            outputTwoViewModel = new OutputTwoViewModel(appViewModel, navigationService);
            outputThirteenViewModel = new OutputThirteenViewModel(appViewModel, navigationService);
        }

        /// <summary>
        /// This flag is not passed to the child view models; each has its own.
        /// </summary>
        public bool IsModelEditable { get; set; }

        public bool ErrorExists { get => appViewModel.ErrorExist; set => appViewModel.ErrorExist = value; }

        public void Init()
        {
            // The snapshot is taken before each child's Init runs, so anything Init writes comes
            // after it and a later restore returns to the state from before Init.
            SaveInitialParameters();
            InitViewModels();
        }

        void SaveInitialParameters()
        {
            outputOneViewModel.SaveInitialParameters();
            outputTwoViewModel.SaveInitialParameters();
            outputThirteenViewModel.SaveInitialParameters();
        }

        void InitViewModels()
        {
            outputOneViewModel.Init();
            outputTwoViewModel.Init();
            outputThirteenViewModel.Init();
        }

        public void RestoreInitialParameters()
        {
            // Each child rolls back to the snapshot taken in Init.
            outputOneViewModel.RestoreInitialParameters();
            outputTwoViewModel.RestoreInitialParameters();
            outputThirteenViewModel.RestoreInitialParameters();
        }
    }
}
