/*
 * Tests of the hub's data sheet item, each running the download center as a separate process
 * through DownloadCenterServer and then checking the browser intents in Output or the snackbars
 * and dialogs on screen. The server has to start before the AppPhone, so that the phone takes the
 * server as its proxy when it starts. One test switches the UI culture to see which language is
 * asked for and restores it afterward. The others remove consent or network, or give the server a
 * data folder with no data sheets, or stop it, and check that no VIEW intent is sent.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Xunit;

namespace Quint4Configurator.Tests.Droid
{
    // The configuration hub's data sheet item, run from the start against the download-center replacement
    // (stubs/DownloadCenter), which the app reaches through the system proxy as with http_proxy.
    [Collection("Mvx")]
    public class DataSheetTests
    {
        [Fact]
        public void DataSheetOpensInThePhonesLanguageElseInEnglish()
        {
            var culture = CultureInfo.CurrentUICulture;
            // A German UI culture makes the app ask for the German data sheet first; the finally
            // block restores the old culture for later tests on this thread.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            try
            {
                // Started before the phone so the phone takes this server as its proxy.
                using (new DownloadCenterServer())
                using (var phone = new AppPhone())
                {
                    phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0", "menu menu_datasheet");
                    // The first device of the first tab has a German sheet, so the German file is
                    // opened.
                    Assert.Contains("VIEW data=http://dwl.example/files/datasheets/2904600/de.pdf -> phone.browser", phone.Output.ToString());

                    // 1046800 has its data sheet in English alone.
                    phone.Do("back", "tap new_configuration_button", "select tabsNewConfiguration 1", "item recyclerview 0", "menu menu_datasheet");
                    Assert.Contains("VIEW data=http://dwl.example/files/datasheets/1046800/en.pdf -> phone.browser", phone.Output.ToString());
                }
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void WithoutConsentOrNetworkASnackbarLeadsToPrivacyOrSettings()
        {
            using (var phone = new AppPhone())
            {
                // No server runs in this test: unchecking consent has to stop the request before
                // any download.
                phone.Do("tap eula_accept_button", "menu home", "menu privacy_menu_item", "tap privacy_accept_switch", "back");
                var screen = phone.Do("tap new_configuration_button", "item recyclerview 0", "menu menu_datasheet");
                Assert.Contains("snackbar \"Downloading data sheets needs your consent in the privacy policy.\" action \"Change\"", screen);
                // The snackbar's action opens the privacy screen with the switch.
                Assert.Contains("privacy_accept_switch", phone.Do("snackbar"));

                // Consent is given again, but with the network off the item offers the system
                // settings.
                screen = phone.Do("tap privacy_accept_switch", "back", "network off", "menu menu_datasheet");
                Assert.Contains("snackbar \"No internet connection.\" action \"Settings\"", screen);
                phone.Do("snackbar");
                Assert.Contains("android.settings.SETTINGS -> phone.settings", phone.Output.ToString());
                // No browser intent was sent in either case.
                Assert.DoesNotContain("VIEW", phone.Output.ToString());
            }
        }

        [Fact]
        public void ServerDownOrNoDataSheetShowsTheErrorInADialog()
        {
            var data = Directory.CreateTempSubdirectory("q4-dwl-").FullName;
            try
            {
                // The new data folder holds only the download configuration, so the server finds
                // no data sheet for any device.
                File.Copy(Path.Combine(DownloadCenterServer.DataFolder, "downloads.config.json"), Path.Combine(data, "downloads.config.json"));
                using (var server = new DownloadCenterServer("--data", data))
                using (var phone = new AppPhone())
                {
                    phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0");
                    Assert.Contains("message \"No data sheet was found for this device.\"", phone.Do("menu menu_datasheet"));

                    // With the server stopped, the next request fails instead of finding nothing;
                    // the neutral button first closes the earlier dialog.
                    server.Dispose();
                    phone.Do("dialog neutral");
                    Assert.Contains("message \"The data sheet could not be requested. Please try again later.\"", phone.Do("menu menu_datasheet"));
                    Assert.DoesNotContain("VIEW", phone.Output.ToString());
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        // The download-center replacement in its own process on a free port. While it runs it is the system proxy
        // (HttpClient.DefaultProxy, which WebRequest.GetSystemWebProxy returns and http_proxy sets at a process's
        // start), so a phone started after it reaches it.
        private sealed class DownloadCenterServer : IDisposable
        {
            /// <summary>
            /// The server's assembly in the test output folder, run with dotnet.
            /// </summary>
            private static readonly string Program = Path.Combine(AppContext.BaseDirectory, "DownloadCenter.dll");
            private readonly Process process;
            /// <summary>
            /// Taken before the constructor replaces it, so Dispose can restore it.
            /// </summary>
            private readonly IWebProxy proxy = HttpClient.DefaultProxy;

            public DownloadCenterServer(params string[] arguments)
            {
                // Port 0 lets the system pick a free port; extra arguments such as "--data"
                // follow.
                var start = new ProcessStartInfo("dotnet", new[] { Program, "--port", "0" }.Concat(arguments)) { RedirectStandardOutput = true };
                process = Process.Start(start);
                // The server's first output line must announce its address; the part after
                // "listening on " becomes the proxy.
                var listening = process.StandardOutput.ReadLine();
                Assert.StartsWith("listening on ", listening);
                HttpClient.DefaultProxy = new WebProxy(listening.Substring("listening on ".Length));
            }

            // The server's own data folder, which it names in its assembly.
            public static string DataFolder => Assembly.LoadFrom(Program).GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "DataFolder").Value;

            // Stops the server; the app keeps the proxy it took at its start.
            public void Dispose()
            {
                // Restores the old proxy before stopping the server, then waits for the process to
                // end so the next test starts without it.
                HttpClient.DefaultProxy = proxy;
                process.Kill();
                process.WaitForExit();
            }
        }
    }
}
