// Test helper: the app started on the stand-in phone with a fresh data folder, driven by the start's commands
// (example/Program.cs). App tests run in the "Mvx" collection: the app keeps its container and the stand-ins
// of the analytics and tracking services in static state, as the core tests do.
using System;
using System.IO;
using System.Threading;
using Android.Host;

namespace Quint4Configurator.Tests.Droid
{
    public sealed class AppPhone : IDisposable
    {
        public readonly StringWriter Output = new StringWriter();
        private readonly string data = Path.Combine(Path.GetTempPath(), "q4-app-" + Guid.NewGuid().ToString("N"));

        static AppPhone()
        {
            // The test runner keeps pool threads blocked; the app's background work must not queue behind them.
            ThreadPool.SetMinThreads(16, 16);
        }

        public AppPhone()
        {
            Start();
        }

        public Phone Phone { get; private set; }

        public string DataFolder => data;

        // Runs the commands, one a line as the start takes them, and returns the screen after the last.
        public string Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Example.Program.Run(Phone, command);
            }

            return Phone.Screen();
        }

        // Ends the app and starts it again on the same data.
        public string Restart()
        {
            Phone.Dispose();
            Start();
            return Phone.Screen();
        }

        public void Dispose()
        {
            Phone.Dispose();
            Directory.Delete(data, true);
        }

        private void Start()
        {
            var app = typeof(Quint4ConfiguratorAppNative.Droid.Setup).Assembly;
            Phone = new Phone(app, Path.GetDirectoryName(app.Location), data) { Output = Output };
            Phone.Start();
        }
    }
}
