/*
 * End-to-end tests of the first start, home, drawer, information and feedback screens, each
 * driving the app through its own AppPhone with text commands such as tap, menu, back and type.
 * Each check reads either the screen text that Do or Restart returns or the Output log, which
 * gathers the intents the app hands to viewers, browsers and share targets and is kept across
 * restarts. Restart reuses the same data folder, so accepted terms and the privacy choice must
 * survive it. Some tests edit files in that folder between commands to force a state, such as an
 * older stored version or a file blocking the exports folder.
 */
using System.IO;
using System.Linq;
using HockeyApp.Android;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Xunit;

namespace Quint4Configurator.Tests.Droid
{
    // The jobs of the first start, home, drawer and information screens, run from the start as a user runs them.
    [Collection("Mvx")]
    public class AppJobTests
    {
        /// <summary>
        /// A view id of the home screen, used as the sign that the app has reached home.
        /// </summary>
        private const string Home = "new_configuration_button";

        [Fact]
        public void FirstStartAsksTheEulaUntilAcceptedAndAgainAfterAnUpdate()
        {
            using (var phone = new AppPhone())
            {
                // Opening the agreement and privacy documents leaves the EULA screen showing,
                // since only acceptance moves on.
                Assert.Contains("eula_accept_button", phone.Do("tap eula_button", "tap privacy_button"));
                Assert.Contains("exports/licence_agreement.pdf type=application/pdf -> phone.viewer", phone.Output.ToString());
                Assert.Contains("exports/privacy_policy.pdf type=application/pdf -> phone.viewer", phone.Output.ToString());
                Assert.Contains(Home, phone.Do("tap eula_accept_button"));
                // The acceptance is stored, so a new start goes straight to home.
                Assert.Contains(Home, phone.Restart());

                // An older version code stored than the manifest's: the app was updated.
                var preferences = Directory.GetFiles(Path.Combine(phone.DataFolder, "shared_prefs")).Single();
                // Needs exactly one preferences file (Single throws otherwise) and the stored code
                // written in this attribute form; lowering it from 1 to 0 makes the manifest's
                // code newer.
                File.WriteAllText(preferences, File.ReadAllText(preferences).Replace("\"AppVersionCode\" value=\"1\"", "\"AppVersionCode\" value=\"0\""));
                Assert.Contains("eula_accept_button", phone.Restart());
                // Closing the EULA instead of accepting it ends the app, so that message is all
                // the screen returns.
                Assert.Equal("The app is closed.\n", phone.Do("tap eula_close_button"));
            }
        }

        [Fact]
        public void HomeDrawerAndBackOpenWhatTheyName()
        {
            using (var phone = new AppPhone())
            {
                var home = phone.Do("tap eula_accept_button");
                Assert.Contains("read_nfc_button", home);
                Assert.Contains("open_configuration_button", home);
                // Each pair is the menu id prefix and the toolbar title expected, so ("about",
                // "About") taps about_menu_item and looks for the About toolbar.
                var items = new[]
                {
                    ("manageconfigurations", "Manage configurations"), ("about", "About"), ("company", "About us"),
                    ("privacy", "Privacy policy"), ("legal", "Legal"),
                };
                foreach (var (item, title) in items)
                {
                    Assert.Contains($"Toolbar toolbar \"{title}\"", phone.Do($"menu {item}_menu_item"));
                    Assert.Contains(Home, phone.Do("back"));
                }

                // The info menu of About opens the company legal text, and back returns to About.
                Assert.Contains("company_legal_text", phone.Do("menu about_menu_item", "menu menu_info"));
                Assert.Contains("textViewVersion", phone.Do("back"));
                // "menu home" opens the drawer; the first back closes it, and a back on home then
                // ends the app.
                Assert.Contains("navigation_view", phone.Do("back", "menu home"));
                Assert.DoesNotContain("navigation_view", phone.Do("back"));
                Assert.Equal("The app is closed.\n", phone.Do("back"));
            }
        }

        [Fact]
        public void InformationScreensShowTheirContentAndRememberThePrivacyChoice()
        {
            using (var phone = new AppPhone())
            {
                var about = phone.Do("tap eula_accept_button", "menu about_menu_item");
                Assert.Contains("textViewVersion \"Version 1.0\"", about);
                Assert.Contains("textViewQUINT4ConfiguratorLink \"Product page: https://www.example.com/configurator\"", about);
                Assert.Contains("textViewQUINT4ConfiguratorNFCApp \"App page: https://www.example.com/configurator-app\"", about);
                // A tap on either address opens it in the browser.
                phone.Do("tap textViewQUINT4ConfiguratorLink", "tap textViewQUINT4ConfiguratorNFCApp");
                // The Output log is read after both taps, so both links must have reached the
                // browser.
                Assert.Contains("VIEW data=https://www.example.com/configurator -> phone.browser", phone.Output.ToString());
                Assert.Contains("VIEW data=https://www.example.com/configurator-app -> phone.browser", phone.Output.ToString());
                Assert.Contains("company_legal_text \"Power Supply Configurator", phone.Do("back", "menu company_menu_item"));
                var privacy = phone.Do("back", "menu privacy_menu_item");
                Assert.Contains("WebView webview \"Privacy policy", privacy);
                // On a fresh data folder the consent switch starts checked.
                Assert.Contains("privacy_accept_switch \"I agree that the app contacts the download server for data sheets.\" checked", privacy);
                phone.Do("tap privacy_accept_switch");
                phone.Restart();
                // Unchecking is saved, so it stays unchecked after the restart.
                Assert.Contains("\" unchecked", phone.Do("menu privacy_menu_item"));

                phone.Do("back", "menu legal_menu_item", "tap legal_terms_button", "tap legal_licence_button");
                Assert.Contains("exports/eula.pdf type=application/pdf -> phone.viewer", phone.Output.ToString());
                Assert.Contains("exports/licence.pdf type=application/pdf -> phone.viewer", phone.Output.ToString());

                // A file where the exports folder belongs: the document can't be exported.
                Directory.Delete(Path.Combine(phone.DataFolder, "files", "exports"), true);
                // An empty file where the exports folder belongs makes the export fail, and the
                // app shows a toast instead of opening a viewer.
                File.WriteAllText(Path.Combine(phone.DataFolder, "files", "exports"), string.Empty);
                Assert.Contains("toast \"No app was found to open the document.\"", phone.Do("tap legal_terms_button"));
            }
        }

        [Fact]
        public void FeedbackOpensTheFormAndTrackingIsSetUpAtStart()
        {
            using (var phone = new AppPhone())
            {
                // Both ids are checked before any command, so tracking must be set up during
                // start.
                Assert.NotNull(CrashManager.AppId);
                Assert.NotNull(UpdateManager.AppId);
                phone.Do("tap eula_accept_button", "menu feedback_menu_item");
                Assert.Contains("intent android.intent.action.SEND type=text/plain android.intent.extra.SUBJECT=Feedback -> phone.share", phone.Output.ToString());
            }
        }

        [Fact]
        public void AnalyticsStartsWithTheAssetsAppIdAndRecordsEvents()
        {
            using (var phone = new AppPhone())
            {
                Assert.Equal(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Quint4ConfiguratorAppNative.Droid.Setup).Assembly.Location), "Assets", "AnalyticsAppId.txt")).Trim(), AppCenter.AppSecret);
                Assert.True(Analytics.Enabled);
                // Counting first leaves only the events of these commands, and Single then
                // requires exactly one.
                var before = Analytics.TrackedEvents.Count;
                phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0");
                Assert.Equal("New Configuration", Analytics.TrackedEvents.Skip(before).Single().Key);
            }
        }
    }
}
