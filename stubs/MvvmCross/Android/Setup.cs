// Replacement of MvvmCross (Android part) written for this project: the setup that starts the app's core on the phone, once per application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using MvvmCross.Base;
using MvvmCross.Core;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// The core's start sequence (platform services in InitializeFirstChance, then the navigation service over the
    /// presenter, then App.Initialize), with the phone's main thread as the UI thread and the Android presenter.
    /// </summary>
    public abstract class MvxAndroidSetup : MvxSetup
    {
        /// <summary>The assemblies whose fragments and activities the presenter looks through: the app's own.</summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { GetType().Assembly };

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAppCompatViewPresenter(AndroidViewAssemblies);

        protected override void InitializeFirstChance()
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
            base.InitializeFirstChance();
        }

        protected override IMvxViewPresenter CreatePresenter()
        {
            var presenter = CreateViewPresenter();
            Mvx.IoCProvider.RegisterSingleton(presenter);
            return presenter;
        }
    }

    /// <summary>Runs a setup once for the running application (the phone's Application.Context).</summary>
    public static class MvxAndroidSetupSingleton
    {
        private static readonly object Sync = new object();
        private static object initializedFor;

        /// <summary>Runs the setup unless it ran for this application; without a type, the setup class of the given assembly.</summary>
        public static void EnsureInitialized(Type setupType, Assembly appAssembly)
        {
            lock (Sync)
            {
                var application = global::Android.App.Application.Context;
                if (initializedFor != null && initializedFor == application)
                {
                    return;
                }

                setupType ??= appAssembly.GetTypes().FirstOrDefault(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract)
                    ?? throw new InvalidOperationException("No setup class in " + appAssembly.GetName().Name);
                MvxAppCompatActivity.Live.Clear();
                ((MvxSetup)Activator.CreateInstance(setupType)).Initialize();
                initializedFor = application;
            }
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    using MvvmCross.Platforms.Android.Core;

    public abstract class MvxAppCompatSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication
    {
        protected override IMvxApplication CreateApp() => Mvx.IoCProvider.IoCConstruct<TApplication>();
    }

    /// <summary>The application class that runs the setup when the application starts, before any activity.</summary>
    public class MvxAppCompatApplication<TMvxAndroidSetup, TApplication> : global::Android.App.Application
        where TMvxAndroidSetup : MvxAppCompatSetup<TApplication>
        where TApplication : class, IMvxApplication
    {
        public MvxAppCompatApplication()
        {
        }

        public MvxAppCompatApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            MvxAndroidSetupSingleton.EnsureInitialized(typeof(TMvxAndroidSetup), typeof(TMvxAndroidSetup).Assembly);
        }
    }
}
