// Test helper: starts the app's core as the platform's setup does (its registrations, the navigation
// service over this recording presenter, then App.Initialize), with in-memory storage, a fake tag and
// quiet phone services. Dialogs are answered through the presenter when they are shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4Configurator.Tests.Fakes;
using Quint4Configurator.Tools;
using Quint4ConfiguratorAppNativeCore;
using Quint4ConfiguratorAppNativeCore.Services;
using Quint4ConfiguratorAppNativeCore.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Xunit;

namespace Quint4Configurator.Tests.Core
{
    // The core keeps its container and the analytics stand-in in static state.
    [CollectionDefinition("Mvx", DisableParallelization = true)]
    public class MvxCollection
    {
    }

    public class CorePhone : MvxSetup, IMvxViewPresenter, INetworkService, IVibratorHelper, IAssetsService
    {
        public readonly MemoryStorage Storage = new MemoryStorage();
        public readonly FakeTag Tag = new FakeTag();
        // Every view model shown, in order.
        public readonly List<IMvxViewModel> Shown = new List<IMvxViewModel>();
        private readonly Dictionary<Type, Action<IMvxViewModel>> answers = new Dictionary<Type, Action<IMvxViewModel>>();

        public CorePhone()
        {
            Initialize();
        }

        public T Last<T>() where T : IMvxViewModel
        {
            return Shown.OfType<T>().Last();
        }

        public void Answer<T>(Action<T> answer) where T : IMvxViewModel
        {
            answers[typeof(T)] = viewModel => answer((T)viewModel);
        }

        // The app start, then what the main activity shows: the menu and the home page.
        public async Task<HomeViewModel> Home()
        {
            await Mvx.IoCProvider.Resolve<IMvxAppStart>().Start();
            await Mvx.IoCProvider.IoCConstruct<MainViewModel>().ShowMenuAndFirstDetail();
            return Last<HomeViewModel>();
        }

        // Home, new configuration, the device picked from the catalogue, then the hub loads it as its view appears.
        public async Task<ConfigurationViewModel> NewConfiguration(string partNumber)
        {
            (await Home()).NewConfigurationCommand.Execute(null);
            var host = Last<NewConfigurationHostViewModel>();
            var list = new[] { host.newConfigurationACDCPowerSupplyViewModel, host.newConfigurationDCDCConvertersViewModel }
                .First(page => page.DeviceDescriptions.Any(d => d.PartNumber == partNumber));
            list.DeviceSelectedCommand.Execute(list.DeviceDescriptions.Single(d => d.PartNumber == partNumber));
            var configuration = Last<ConfigurationViewModel>();
            configuration.LoadConfiguration();
            return configuration;
        }

        protected override void InitializeFirstChance()
        {
            Mvx.IoCProvider.RegisterSingleton<IFileStorage>(Storage);
            Mvx.IoCProvider.RegisterSingleton<IAssetsService>(this);
            Mvx.IoCProvider.RegisterSingleton<IFileHelper>(Mvx.IoCProvider.IoCConstruct<FileHelper>());
            Mvx.IoCProvider.RegisterSingleton<IDeviceDescriptionManager>(Mvx.IoCProvider.IoCConstruct<DeviceDescriptionManager>());
            Mvx.IoCProvider.RegisterSingleton<IConfigurationManager>(Mvx.IoCProvider.IoCConstruct<ConfigurationManager>());
            Mvx.IoCProvider.RegisterSingleton<INfcCommunication>(Tag);
            Mvx.IoCProvider.RegisterSingleton<INetworkService>(this);
            Mvx.IoCProvider.RegisterSingleton<IVibratorHelper>(this);
            Mvx.IoCProvider.RegisterSingleton<IHttpClient>(new HttpClientWrapper(new HttpClient()));
            Mvx.IoCProvider.RegisterSingleton<IDownloadCenterService>(Mvx.IoCProvider.IoCConstruct<DownloadCenterService>());
            Mvx.IoCProvider.RegisterSingleton<IPowerSupplyCommunication>(Mvx.IoCProvider.IoCConstruct<PowerSupplyCommunication>());
            Mvx.IoCProvider.RegisterSingleton<IPowerSupplyConfigurator>(Mvx.IoCProvider.IoCConstruct<PowerSupplyConfigurator>());
            Mvx.IoCProvider.RegisterSingleton(new AppViewModel(Mvx.IoCProvider.Resolve<IPowerSupplyConfigurator>()));
            Mvx.IoCProvider.RegisterSingleton<IAnalytics>(new Analytics(new AnalyticsEngineFacade()));
        }

        protected override IMvxApplication CreateApp()
        {
            return new App();
        }

        protected override IMvxViewPresenter CreatePresenter()
        {
            return this;
        }

        bool IMvxViewPresenter.Show(MvxViewModelRequest request)
        {
            Shown.Add(request.ViewModelInstance);
            if (answers.TryGetValue(request.ViewModelType, out var answer))
            {
                answer(request.ViewModelInstance);
            }
            return true;
        }

        bool IMvxViewPresenter.Close(IMvxViewModel viewModel)
        {
            return Shown.Contains(viewModel);
        }

        bool INetworkService.IsDeviceConnected()
        {
            return false;
        }

        void IVibratorHelper.ErrorVibration()
        {
        }

        void IVibratorHelper.SucessVibration()
        {
        }

        void IAssetsService.Export(string assetName, string exportedName)
        {
        }
    }
}
