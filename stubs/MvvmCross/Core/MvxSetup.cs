// Replacement of MvvmCross written for this project: the start sequence that a platform setup runs.
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Core
{
    public abstract class MvxSetup
    {
        public void Initialize()
        {
            MvxIoCProvider.Initialize();
            InitializeFirstChance();
            Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(CreatePresenter()));
            CreateApp().Initialize();
        }

        protected virtual void InitializeFirstChance()
        {
        }

        protected abstract IMvxApplication CreateApp();

        protected abstract IMvxViewPresenter CreatePresenter();
    }
}
