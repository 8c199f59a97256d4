/*
 * Bootstraps the MvvmCross application: Initialize fills the IoC container with the file and
 * configuration services and the page view models, then sets MenuViewModel as the first screen.
 * Registration runs first so these types can be resolved when the start view model is later built.
 */
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using Quint4Configurator.Services;
using Quint4Configurator.Tools;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNativeCore
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            RegisterAppComponentsOnMvxIoCProvider();
            RegisterAppStart<MenuViewModel>();
        }

        private static void RegisterAppComponentsOnMvxIoCProvider()
        {
            // These two services are constructed right away, and IoCConstruct injects their
            // constructor dependencies; the same instance is then returned to every resolver.
            Mvx.IoCProvider.RegisterSingleton<IFileHelper>(Mvx.IoCProvider.IoCConstruct<FileHelper>());
            Mvx.IoCProvider.RegisterSingleton<IConfigurationManager>(Mvx.IoCProvider.IoCConstruct<ConfigurationManager>());
            // The view models are registered through factories, so each is built on first resolve
            // and that one instance is then shared by everyone who asks for it.
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<CharacteristicViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<DeviceDataViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<SignalizationViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<OutputVoltageViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<ControlInputViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<ConfigurationViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<OutputOneViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<OutputTwoViewModel>());
            Mvx.IoCProvider.RegisterSingleton(() => Mvx.IoCProvider.IoCConstruct<OutputThirteenViewModel>());
        }
    }
}
