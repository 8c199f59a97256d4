using Android.App;
using Android.Content;
using Android.OS;
using Quint4ConfiguratorAppNative.Droid.Activities;

namespace Quint4ConfiguratorAppNative.Droid.Receivers
{
    /// <summary>
    /// Receives a configuration file that another app opens with this one: MainActivity imports it when it resumes.
    /// </summary>
    [Activity(Label = "@string/application_name", Theme = "@style/AppTheme", NoHistory = true, Exported = true, Name = "quint4configuratorappnative.droid.receivers.ImportActivity")]
    public class ImportActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainActivityStatus.ImportIntent = Intent;
            StartActivity(new Intent(this, typeof(MainActivity)));
            Finish();
        }
    }
}
