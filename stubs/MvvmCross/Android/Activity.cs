// Replacement of MvvmCross (Android part) written for this project: the app-compat activity with its view model, and the drawer toggle.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    /// <summary>
    /// An activity with a view model: when it is created it makes sure the setup ran, then creates its view model
    /// through the container (unless one was given). The presenter shows fragments in the live activities.
    /// </summary>
    public class MvxAppCompatActivity : AppCompatActivity
    {
        internal static readonly List<MvxAppCompatActivity> Live = new List<MvxAppCompatActivity>();

        public MvxAppCompatActivity()
        {
        }

        protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxViewModel ViewModel { get; set; }

        internal virtual Type ViewModelType => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            MvxAndroidSetupSingleton.EnsureInitialized(null, GetType().Assembly);
            if (ViewModel == null && ViewModelType != null)
            {
                ViewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(ViewModelType);
            }

            Live.Add(this);
            base.OnCreate(savedInstanceState);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Live.Remove(this);
        }
    }

    public class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity where TViewModel : class, IMvxViewModel
    {
        public MvxAppCompatActivity()
        {
        }

        protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        internal override Type ViewModelType => typeof(TViewModel);
    }

    public class MvxActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public MvxActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }
    }
}
