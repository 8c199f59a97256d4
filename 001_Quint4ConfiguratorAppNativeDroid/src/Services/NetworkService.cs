/*
 * Reports whether the device has a connected active network, and opens URLs in whatever app
 * handles them.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.App;
using Quint4ConfiguratorAppNativeCore.Services;

namespace Quint4ConfiguratorAppNative.Droid.Services
{
    class NetworkService : INetworkService
    {
        public bool IsDeviceConnected()
        {
            var connectivityManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            // ActiveNetworkInfo is null when there is no default network, which counts as
            // disconnected.
            return (activeConnection != null) && activeConnection.IsConnected;
        }

        public static void LaunchUrl(Android.App.Activity activity, String url)
        {
            Android.Net.Uri webpage = Android.Net.Uri.Parse(url);
            // An ActionView intent with the parsed URI lets the system choose the handling app.
            Intent intent = new Intent(Intent.ActionView, webpage);
            activity.StartActivity(intent);
        }
    }
}
