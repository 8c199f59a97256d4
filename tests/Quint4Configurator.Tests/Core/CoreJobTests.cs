using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using Quint4Configurator.Model;
using Quint4Configurator.Tests.Fakes;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Xunit;

namespace Quint4Configurator.Tests.Core
{
    [Collection("Mvx")]
    public class CoreJobTests
    {
        private readonly CorePhone phone = new CorePhone();

        [Fact]
        public async Task NewConfigurationFromTheCatalogueOpensTheHubWithThatDevice()
        {
            var configuration = await phone.NewConfiguration("2904601");

            Assert.True(configuration.ConfigurationLoaded);
            Assert.Equal("2904601", configuration.AppViewModel.DeviceData.PartNumber);
            Assert.Equal("24.00", configuration.AppViewModel.OutputVoltage.OutputVoltageNFC);
            Assert.Equal("PS-1AC-24DC-10A", configuration.GenerateProposedFileName());
            Assert.False(configuration.ThereAreUnsavedChanges);
            Assert.Equal("New Configuration", Analytics.TrackedEvents.Last().Key);
        }

        [Fact]
        public async Task SaveAsAsksBeforeOverwritingAnExistingName()
        {
            var configuration = await phone.NewConfiguration("2904601");
            var saved = 0;
            configuration.ConfigurationSaved += (sender, args) => saved++;
            phone.Answer<SaveAsConfigurationViewModel>(dialog =>
            {
                dialog.FileName = "Line1";
                dialog.AcceptCommand.Execute(null);
            });

            await configuration.SaveConfigurationAsync(true);
            var file = phone.Storage.Files.Values.Single();
            Assert.Empty(phone.Shown.OfType<SaveOverwriteAlertDialogViewModel>());

            configuration.AppViewModel.DeviceData.DeviceMark = "PUMP7";
            phone.Answer<SaveOverwriteAlertDialogViewModel>(dialog => dialog.CancelAsync());
            await configuration.SaveConfigurationAsync(true);
            Assert.Equal(file, phone.Storage.Files.Values.Single());
            Assert.True(configuration.ThereAreUnsavedChanges);

            phone.Answer<SaveOverwriteAlertDialogViewModel>(dialog => dialog.ConfirmAsync());
            await configuration.SaveConfigurationAsync(true);
            Assert.NotEqual(file, phone.Storage.Files.Values.Single());
            Assert.False(configuration.ThereAreUnsavedChanges);
            Assert.Equal("Line1", configuration.FileName);
            Assert.Equal(2, phone.Shown.OfType<SaveOverwriteAlertDialogViewModel>().Count());
            Assert.Equal(2, saved);
        }

        [Fact]
        public async Task OpenLoadsASavedConfiguration()
        {
            var configuration = await phone.NewConfiguration("2904600");
            configuration.AppViewModel.DeviceData.DeviceMark = "PUMP7";
            configuration.SaveConfiguration("Pumps");
            await phone.NewConfiguration("2904601");

            (await phone.Home()).OpenConfigurationCommand.Execute(null);
            var list = phone.Last<OpenConfigurationViewModel>();
            list.ExistingConfigurationSelected.Execute(list.ExistingConfigurations.Single());
            var opened = phone.Last<ConfigurationViewModel>();
            opened.LoadConfiguration();

            Assert.True(opened.ConfigurationLoaded);
            Assert.Equal("Pumps", opened.FileName);
            Assert.Equal("2904600", opened.AppViewModel.DeviceData.PartNumber);
            Assert.Equal("PUMP7", opened.AppViewModel.DeviceData.DeviceMark);
            Assert.False(opened.ThereAreUnsavedChanges);
            Assert.Single(phone.Storage.Files);
        }

        [Fact]
        public async Task ManageRenamesAndDeletesWithUndo()
        {
            var configuration = await phone.NewConfiguration("2904601");
            configuration.SaveConfiguration("First");
            configuration.SaveConfiguration("Second");
            await phone.Last<MenuViewModel>().ShowViewModelAndroid(typeof(ManageConfigurationsViewModel));
            var manage = phone.Last<ManageConfigurationsViewModel>();
            phone.Answer<EditConfigurationNameViewModel>(dialog =>
            {
                dialog.EditedFileName = "Third";
                dialog.RenameFile();
            });

            manage.UserConfigurations.Single(item => item.Name == "First").EditClick.Execute(null);
            await manage.ShowEditDialog();
            Assert.Equal(new[] { "Second", "Third" }, manage.UserConfigurations.Select(item => item.Name).OrderBy(name => name));

            manage.UserConfigurations.Single(item => item.Name == "Third").IsSelected = true;
            manage.DeleteSelectedConfigurations();
            Assert.Equal(new[] { "Second" }, manage.UserConfigurations.Select(item => item.Name));

            Assert.True(manage.UndoDelete());
            Assert.Equal(new[] { "Second", "Third" }, manage.UserConfigurations.Select(item => item.Name).OrderBy(name => name));
        }

        [Fact]
        public async Task ReadingADeviceOpensTheHubWithWhatItHolds()
        {
            (await phone.Home()).ReadNfcCommand.Execute(null);
            var reading = phone.Last<ReadNfcViewModel>();
            reading.RegisterEvents();
            reading.EnableNfc();
            phone.Tag.Memory = FakeTag.Holding("2904600", device => device.SetIntValue(Parameters.Cu_DeviceMark_01, 'P')).Memory;
            phone.Tag.Present();

            var configuration = phone.Last<ConfigurationViewModel>();
            configuration.LoadConfiguration();
            Assert.True(configuration.IsNfcConfiguration);
            Assert.Equal("2904600", configuration.AppViewModel.DeviceData.PartNumber);
            Assert.Equal("P", configuration.AppViewModel.DeviceData.DeviceMark);
            Assert.Equal("Read NFC", Analytics.TrackedEvents.Last().Key);
        }

        [Fact]
        public async Task RestoreReportsWhetherTheFactorySettingsCameBack()
        {
            foreach (var (outputVoltage, restored) in new[] { (2, true), (4, false) })
            {
                (await phone.Home()).ReadNfcCommand.Execute(null);
                var reading = phone.Last<ReadNfcViewModel>();
                reading.RegisterEvents();
                reading.EnableNfc();
                // 4 reads as the 48 V part 2904610, which the catalogue here lacks.
                phone.Tag.Memory = FakeTag.Holding("2904600", device => device.SetIntValue(Parameters.OutputVoltage, outputVoltage)).Memory;
                phone.Tag.Present();
                reading.UnregisterEvents();
                var configuration = phone.Last<ConfigurationViewModel>();
                configuration.LoadConfiguration();

                configuration.AppViewModel.IsFactorySet = false;
                configuration.RestoreToDefaultDeviceConfiguration();
                Assert.Equal(restored, configuration.AppViewModel.IsFactorySet);
            }
        }

        [Fact]
        public async Task WritingPutsTheConfigurationOnTheDevice()
        {
            var configuration = await phone.NewConfiguration("2904601");
            configuration.AppViewModel.DeviceData.DeviceMark = "PUMP7";
            phone.Tag.Memory = FakeTag.Holding("2904601").Memory;
            var writing = configuration.WriteNfcVM;
            var written = false;
            writing.WritingCompletedSuccessfully += (sender, args) => written = true;

            writing.RegisterEventListeners();
            writing.EnableNfc();
            phone.Tag.Present();

            Assert.True(written);
            Assert.Equal("Write NFC", Analytics.TrackedEvents.Last().Key);
            var tag = new FakeTag { Memory = phone.Tag.Memory };
            var device = new PowerSupplyConfigurator(new PowerSupplyCommunication(tag));
            device.ReadNfc();
            tag.Present();
            Assert.Equal('P', device.GetIntValue(Parameters.Cu_DeviceMark_01));
            Assert.Equal('7', device.GetIntValue(Parameters.Cu_DeviceMark_05));
        }
    }
}
