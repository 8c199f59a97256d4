// Replacement of MvvmCross written for this project: the app, which registers its services and its start view model.
using System;
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public interface IMvxAppStart
    {
        Task<bool> Start();
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(new MvxAppStart(typeof(TViewModel)));
        }

        private class MvxAppStart : IMvxAppStart
        {
            private readonly Type viewModelType;

            public MvxAppStart(Type viewModelType)
            {
                this.viewModelType = viewModelType;
            }

            public Task<bool> Start()
            {
                // In this stub, starting only navigates to the registered view model; MvvmCross's
                // own app start also runs the application's startup first.
                return Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(viewModelType);
            }
        }
    }
}
