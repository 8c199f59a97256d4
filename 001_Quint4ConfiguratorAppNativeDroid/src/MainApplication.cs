/*
 * Android application class that boots MvvmCross with Setup and the core App, then registers
 * itself with CrossCurrentActivity so the plugin can follow which activity is current.
 */
using System;
using Android.App;
using Android.Runtime;
using MvvmCross.Droid.Support.V7.AppCompat;
using Plugin.CurrentActivity;
using Quint4ConfiguratorAppNativeCore;

namespace Quint4ConfiguratorAppNative.Droid
{
    [Application(Name = "quint4configuratorappnative.droid.MainApplication")]
    public class MainApplication : MvxAppCompatApplication<Setup, App>
    {
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            CrossCurrentActivity.Current.Init(this);
        }
    }
}
