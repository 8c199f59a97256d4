/*
 * Configures MvvmCross on Android for App. It extends the set of assemblies searched for view
 * types with support-library widgets, and the view presenter uses that same set. In
 * InitializeFirstChance it registers the app's services as IoC singletons before the base
 * initialization runs. The order of registration matters, because IoCConstruct resolves
 * constructor dependencies at the moment it is called.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4Configurator.Tools;
using Quint4ConfiguratorAppNative.Droid.Services;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore;
using Quint4ConfiguratorAppNativeCore.Services;
using Quint4ConfiguratorAppNativeCore.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using MvvmCross.ViewModels;
using MvvmCross;

#pragma warning disable
namespace Quint4ConfiguratorAppNative.Droid
{
    public class Setup : MvxAppCompatSetup<App>
    {
        protected override IMvxApplication CreateApp()
        {
            return base.CreateApp();
        }

        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                // Starts from the base assemblies and adds those holding the support widgets and
                // MvxRecyclerView, so layouts that name these types can be inflated and bound. A
                // new list is built on each access.
                var assemblies = new List<Assembly>(base.AndroidViewAssemblies)
                {
                    typeof(NavigationView).Assembly,
                    typeof(FloatingActionButton).Assembly,
                    typeof(Toolbar).Assembly,
                    typeof(DrawerLayout).Assembly,
                    typeof(ViewPager).Assembly,
                    typeof(MvxRecyclerView).Assembly,
                };
                return assemblies;
            }
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Passing the extended list lets the presenter find views defined in the added
            // assemblies as well.
            return new MvxAppCompatViewPresenter(AndroidViewAssemblies);
        }

        /// <summary>
        /// Each IoCConstruct call builds its object immediately, so anything its constructor needs
        /// must already be registered above it. Moving a registration below a type that depends on
        /// it makes resolution fail at startup.
        /// </summary>
        protected override void InitializeFirstChance()
        {
            //register singletons
            Mvx.IoCProvider.RegisterSingleton<IFileStorage>(new FileAccessServiceAndroid());

            Mvx.IoCProvider.RegisterSingleton<IAssetsService>(Mvx.IoCProvider.IoCConstruct<AssetsService>());

            Mvx.IoCProvider.RegisterSingleton<IFileHelper>(Mvx.IoCProvider.IoCConstruct<FileHelper>());

            //Magic of IoCConstruct: all needed dependencies are acquiered automatically via DependencyInjection
            Mvx.IoCProvider.RegisterSingleton<IDeviceDescriptionManager>(Mvx.IoCProvider.IoCConstruct<DeviceDescriptionManager>());

            Mvx.IoCProvider.RegisterSingleton<IConfigurationManager>(Mvx.IoCProvider.IoCConstruct<ConfigurationManager>());
            Mvx.IoCProvider.RegisterSingleton<INfcCommunication>(Mvx.IoCProvider.IoCConstruct<NfcCommunication>());

            Mvx.IoCProvider.RegisterSingleton<INetworkService>(new NetworkService());

            Mvx.IoCProvider.RegisterSingleton<IVibratorHelper>(Mvx.IoCProvider.IoCConstruct<VibratorHelper>());

            // A single shared HttpClient is built on the native message handler with the system
            // proxy and wrapped as IHttpClient, so every resolver gets the same connection pool
            // and proxy settings.
            Mvx.IoCProvider.RegisterSingleton<IHttpClient>(new HttpClientWrapper(new HttpClient(new ModernHttpClient.NativeMessageHandler { Proxy = WebRequest.GetSystemWebProxy() })));

            Mvx.IoCProvider.RegisterSingleton<IDownloadCenterService>(Mvx.IoCProvider.IoCConstruct<DownloadCenterService>());

            Mvx.IoCProvider.RegisterSingleton<IPowerSupplyCommunication>(Mvx.IoCProvider.IoCConstruct<PowerSupplyCommunication>());
            Mvx.IoCProvider.RegisterSingleton<IPowerSupplyConfigurator>(Mvx.IoCProvider.IoCConstruct<PowerSupplyConfigurator>());

            // AppViewModel is registered under its concrete type and built directly from the
            // already registered IPowerSupplyConfigurator, so it must stay below that
            // registration.
            Mvx.IoCProvider.RegisterSingleton(new AppViewModel(Mvx.IoCProvider.Resolve<IPowerSupplyConfigurator>()));

            // Base initialization runs only after all singletons above are in place.
            base.InitializeFirstChance();
        }       
    }
}

#pragma warning restore
