// Stand-in of the analytics service written for this project: starting it records the app key and services.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }

        public static Type[] Services { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Services = services;
        }
    }
}
