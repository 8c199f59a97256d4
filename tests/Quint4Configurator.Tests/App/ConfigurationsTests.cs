/*
 * End-to-end tests of creating, saving, opening, leaving, sharing, managing and importing
 * configurations, checking both the screens and the .psq4 files in the data folder's files
 * directory. ConfigurationFile gives the path a saved name maps to, and the Save helper builds a
 * saved configuration through the screens with a 26.5 V output voltage for later tests to open,
 * copy, move or rename. Tests copy, move or delete these files directly to reach states such as a
 * duplicate name, a missing file or a blocked path. Analytics.TrackedEvents is counted before an
 * action so that exactly one new event can be checked.
 */
using System.IO;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Xunit;

namespace Quint4Configurator.Tests.Droid
{
    // The configuration jobs (new, save, open, leave, share, manage, import), run from the start as a user runs them.
    [Collection("Mvx")]
    public class ConfigurationsTests
    {
        /// <summary>
        /// A view id of the home screen, used as the sign that the app is back home.
        /// </summary>
        private const string Home = "new_configuration_button";

        [Fact]
        public void NewConfigurationOpensTheDevicesFactoryConfigurationWithAProposedName()
        {
            using (var phone = new AppPhone())
            {
                // The first tab of the new-configuration screen lists both of these part numbers.
                var acdc = phone.Do("tap eula_accept_button", "tap new_configuration_button");
                Assert.Contains("device_part_number \"2904600\"", acdc);
                Assert.Contains("device_part_number \"2904601\"", acdc);
                Assert.Contains("device_part_number \"1046800\"", phone.Do("select tabsNewConfiguration 1"));
                // Opens the first device of the second tab in the hub.
                var hub = phone.Do("item recyclerview 0");
                Assert.Contains("device_data_summary \"QUINT4-PS/24DC/24DC/5/SC\"", hub);
                Assert.Contains("output_voltage_summary \"Uout: = 24.0 V", hub);
                // Save-as proposes a name taken from the device, here PS-24DC-24DC-5A-SC.
                Assert.Contains("save_as_file_name \"PS-24DC-24DC-5A-SC\"", phone.Do("menu menu_save_as"));
            }
        }

        [Fact]
        public void SaveAsChecksTheNameAndAsksBeforeOverwritingAndSaveKeepsTheName()
        {
            using (var phone = new AppPhone())
            {
                // Save on a configuration that was never saved opens the save-as form with the
                // proposed name.
                Assert.Contains("save_as_file_name \"PS-1AC-24DC-5A\"", phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0", "menu menu_save"));
                // A name with a slash is refused: the button turns grey and disabled.
                Assert.Contains("saveButton \"Save\" color=#9E9E9E disabled", phone.Do("type save_as_file_name a/b"));
                Assert.Contains("configuration_file_name \"first\"", phone.Do("type save_as_file_name first", "tap saveButton"));
                var factory = File.ReadAllText(ConfigurationFile(phone, "first"));
                var before = Analytics.TrackedEvents.Count;
                // Once the configuration has a name, Save writes it directly, with no dialog and
                // one "Save Configuration" event.
                var saved = phone.Do("tap output_voltage_button", "type OutputVoltage 26.5", "back", "menu menu_save");
                Assert.DoesNotContain("dialog Dialog", saved);
                Assert.Contains("toast \"The configuration was saved.\"", saved);
                Assert.Equal("Save Configuration", Analytics.TrackedEvents.Skip(before).Single().Key);
                var written = File.ReadAllText(ConfigurationFile(phone, "first"));
                // The changed voltage must reach the file, so its text differs from the factory
                // save.
                Assert.NotEqual(factory, written);
                Assert.Contains(Home, phone.Do("back"));

                phone.Do("tap new_configuration_button", "item recyclerview 1", "menu menu_save_as", "type save_as_file_name first");
                // Saving another configuration under an existing name asks before overwriting.
                Assert.Contains("message \"A configuration with this name already exists. Overwrite it?\"", phone.Do("tap saveButton"));
                // Declining keeps the configuration unnamed and leaves the file as it was.
                Assert.Contains("configuration_file_name \"\"", phone.Do("dialog negative"));
                Assert.Equal(written, File.ReadAllText(ConfigurationFile(phone, "first")));
                Assert.Contains("configuration_file_name \"first\"", phone.Do("menu menu_save_as", "type save_as_file_name first", "tap saveButton", "dialog positive"));
                // Accepting overwrites the file with the second device's part number.
                Assert.Contains("PartNumber=\"2904601\"", File.ReadAllText(ConfigurationFile(phone, "first")));
            }
        }

        [Fact]
        public void OpenListsTheSavedConfigurationsAndOpensOneWithItsValues()
        {
            using (var phone = new AppPhone())
            {
                // With no saved files the list shows its empty text.
                Assert.Contains("no_configurations_text \"There are no saved configurations.\"", phone.Do("tap eula_accept_button", "tap open_configuration_button"));
                phone.Do("back");
                Save(phone, "v");
                // The restart proves the list is read back from the files.
                phone.Restart();
                Assert.Contains("configuration_name \"v\"", phone.Do("tap open_configuration_button"));
                var before = Analytics.TrackedEvents.Count;
                // Opening a listed entry loads its stored voltage and records one "Open
                // Configuration" event.
                var hub = phone.Do("item recyclerview 0");
                Assert.Contains("configuration_file_name \"v\"", hub);
                Assert.Contains("output_voltage_summary \"Uout: = 26.5 V", hub);
                Assert.Equal("Open Configuration", Analytics.TrackedEvents.Skip(before).Single().Key);
            }
        }

        [Fact]
        public void LeavingWithUnsavedChangesWarnsAndTheSnackbarLeavesAnyway()
        {
            using (var phone = new AppPhone())
            {
                // After a change, back from the voltage screen returns to the hub, still unsaved.
                phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0", "tap output_voltage_button", "type OutputVoltage 26.5", "back");
                var warned = phone.Do("back");
                Assert.Contains("configuration_file_name", warned);
                // Back from the hub with unsaved changes stays on the hub and warns instead of
                // leaving.
                Assert.Contains("snackbar \"There are unsaved changes.\" action \"Continue\"", warned);
                // The snackbar's action leaves without saving.
                Assert.Contains(Home, phone.Do("snackbar"));
            }
        }

        [Fact]
        public void ShareWritesTheConfigurationToExportsAndHandsItToAChooser()
        {
            using (var phone = new AppPhone())
            {
                phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0", "menu menu_share");
                // Share writes the file to files/exports under the proposed name and hands its
                // content URI to a chooser.
                Assert.Contains("intent chooser \"Share configuration\": android.intent.action.SEND type=message/rfc822 android.intent.extra.STREAM=content://quint4configuratorappnative.droid.fileprovider/exports/PS-1AC-24DC-5A.psq4 -> phone.share", phone.Output.ToString());
                Assert.StartsWith("<Parameters PartNumber=\"2904600\">", File.ReadAllText(Path.Combine(phone.DataFolder, "files", "exports", "PS-1AC-24DC-5A.psq4")));
            }
        }

        [Fact]
        public void ManageDeletesWithUndoAndRenamesThroughItsDialog()
        {
            using (var phone = new AppPhone())
            {
                phone.Do("tap eula_accept_button");
                Save(phone, "v");
                // The copies give three entries, v, w and x, with the same content.
                File.Copy(ConfigurationFile(phone, "v"), ConfigurationFile(phone, "w"));
                File.Copy(ConfigurationFile(phone, "v"), ConfigurationFile(phone, "x"));
                // Selects entries 0 and 2 of the list before deleting.
                phone.Do("menu home", "menu manageconfigurations_menu_item", "item configurations_list_view 0 configuration_selected", "item configurations_list_view 2 configuration_selected");
                var deleted = phone.Do("menu action_delete");
                Assert.Contains("configurations_list_view 1 items", deleted);
                Assert.Contains("snackbar \"Configuration deleted.\" action \"Undo\"", deleted);
                Assert.False(File.Exists(ConfigurationFile(phone, "x")));
                // Undo brings all three back, and x with the content it had.
                Assert.Contains("configurations_list_view 3 items", phone.Do("snackbar"));
                Assert.Equal(File.ReadAllText(ConfigurationFile(phone, "v")), File.ReadAllText(ConfigurationFile(phone, "x")));

                phone.Do("item configurations_list_view 0 configuration_rename", "type edit_configuration_name a/b");
                // A rename with a slash is refused with a toast and leaves the file in place.
                Assert.Contains("toast \"The name contains characters that are not allowed.\"", phone.Do("dialog positive"));
                Assert.True(File.Exists(ConfigurationFile(phone, "v")));
                phone.Do("item configurations_list_view 0 configuration_rename", "type edit_configuration_name w");
                // Renaming to an existing name asks before overwriting; accepting replaces w and
                // removes v, leaving two entries.
                Assert.Contains("message \"A configuration with this name already exists. Overwrite it?\"", phone.Do("dialog positive"));
                Assert.Contains("configurations_list_view 2 items", phone.Do("dialog positive"));
                Assert.False(File.Exists(ConfigurationFile(phone, "v")));
                var renamed = phone.Do("item configurations_list_view 1 configuration_rename", "type edit_configuration_name y", "dialog positive");
                Assert.Contains("configuration_name \"y\"", renamed);
                Assert.True(File.Exists(ConfigurationFile(phone, "y")));

                // A configuration removed meanwhile can't be renamed: the dialog says so.
                File.Delete(ConfigurationFile(phone, "y"));
                // The entry for y is still listed but its file is gone, so the rename fails with a
                // toast.
                phone.Do("item configurations_list_view 1 configuration_rename", "type edit_configuration_name z");
                Assert.Contains("toast \"The configuration could not be renamed.\"", phone.Do("dialog positive"));
                // The first positive answers the rename form and raises the overwrite question;
                // the next one confirms it.
                phone.Do("item configurations_list_view 1 configuration_rename", "type edit_configuration_name w", "dialog positive");
                Assert.Contains("toast \"The configuration could not be renamed.\"", phone.Do("dialog positive"));
                // The failed rename leaves the existing w untouched.
                Assert.True(File.Exists(ConfigurationFile(phone, "w")));
            }
        }

        [Fact]
        public void ImportOpensTheFileAndAsksBeforeReplacingAnOpenConfiguration()
        {
            using (var phone = new AppPhone())
            {
                phone.Do("tap eula_accept_button");
                Save(phone, "imp");
                var file = Path.Combine(phone.DataFolder, "imp.psq4");
                // Moving the saved file out of the files folder makes it a file to import.
                File.Move(ConfigurationFile(phone, "imp"), file);
                // The open command imports the file: the hub takes its name from the file name and
                // shows its values.
                var imported = phone.Do($"open {file}");
                Assert.Contains("configuration_file_name \"imp\"", imported);
                Assert.Contains("output_voltage_summary \"Uout: = 26.5 V", imported);

                phone.Restart();
                phone.Do("tap new_configuration_button", "item recyclerview 1");
                // With a configuration already open, an import asks first.
                Assert.Contains("message \"A configuration is open. Open the imported configuration instead?\"", phone.Do($"open {file}"));
                Assert.True(File.Exists(ConfigurationFile(phone, "imp")));
                var kept = phone.Do("dialog negative");
                Assert.Contains("device_data_summary \"QUINT4-PS/1AC/24DC/10\"", kept);
                // Declining keeps the open configuration and leaves no .psq4 copy in the files
                // folder.
                Assert.Empty(Directory.GetFiles(Path.Combine(phone.DataFolder, "files"), "*.psq4"));
                phone.Do($"open {file}");
                var replaced = phone.Do("dialog positive");
                Assert.Contains("configuration_file_name \"imp\"", replaced);
                Assert.Contains("output_voltage_summary \"Uout: = 26.5 V", replaced);

                // A folder stands where the copy belongs: the file can't be imported.
                phone.Restart();
                // A folder named like the copy's file blocks it, so the import fails with a toast.
                Directory.CreateDirectory(ConfigurationFile(phone, "imp"));
                Assert.Contains("toast \"The configuration file could not be imported.\"", phone.Do($"open {file}"));
            }
        }

        private static string ConfigurationFile(AppPhone phone, string name) => Path.Combine(phone.DataFolder, "files", name + ".psq4");

        // A new configuration with the output voltage set to 26.5 V, saved under the name; back at Home.
        private static void Save(AppPhone phone, string name)
        {
            // Ends with back, so the caller is at home with the file saved.
            phone.Do("tap new_configuration_button", "item recyclerview 0", "tap output_voltage_button", "type OutputVoltage 26.5", "back",
                "menu menu_save", $"type save_as_file_name {name}", "tap saveButton", "back");
        }
    }
}
