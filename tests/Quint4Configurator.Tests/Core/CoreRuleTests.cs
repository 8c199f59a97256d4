using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using MvvmCross;
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using Quint4Configurator.Tests.Fakes;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Quint4ConfiguratorPcl.ViewModel;
using Xunit;
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;

namespace Quint4Configurator.Tests.Core
{
    [Collection("Mvx")]
    public class CoreRuleTests
    {
        private readonly CorePhone phone = new CorePhone();

        [Fact]
        public async Task ImportedFileIsLoadedThenRemoved()
        {
            var configuration = await phone.NewConfiguration("2904600");
            configuration.AppViewModel.DeviceData.DeviceMark = "PUMP7";
            configuration.SaveConfiguration("Received");
            await phone.NewConfiguration("2904601");

            Mvx.IoCProvider.IoCConstruct<MainViewModel>().ShowImportedConfiguration("Received");
            var imported = phone.Last<ConfigurationViewModel>();
            imported.LoadConfiguration();

            Assert.Equal("2904600", imported.AppViewModel.DeviceData.PartNumber);
            Assert.Equal("PUMP7", imported.AppViewModel.DeviceData.DeviceMark);
            Assert.Empty(phone.Storage.Files);
        }

        [Fact]
        public async Task TheRemoteInputModeFollowsTheLoadedConfiguration()
        {
            var configuration = await phone.NewConfiguration("2904600");
            configuration.AppViewModel.ControlInput.OnPSUGNDOff = false;
            configuration.AppViewModel.ControlInput.OnPSUGNDOn = true;
            configuration.SaveConfiguration("OnIfClosed");
            await phone.NewConfiguration("2904600");

            Mvx.IoCProvider.IoCConstruct<MainViewModel>().ShowImportedConfiguration("OnIfClosed");
            var loaded = phone.Last<ConfigurationViewModel>();
            loaded.LoadConfiguration();
            loaded.SaveConfiguration("Again");

            Assert.Equal(0, loaded.AppViewModel.Configurator.GetIntValue(Parameters.RemoteEdge));
        }

        [Fact]
        public async Task SaveAsDialogReplacesSlashesInTheProposedName()
        {
            var configuration = await phone.NewConfiguration("2904601");
            configuration.AppViewModel.DeviceData.DeviceMark = "LINE/1";
            SaveAsConfigurationViewModel shown = null;
            phone.Answer<SaveAsConfigurationViewModel>(dialog =>
            {
                shown = dialog;
                dialog.CancelCommand.Execute(null);
            });

            await configuration.SaveConfigurationAsync(true);

            Assert.Equal("LINE_1", shown.FileName);
            Assert.True(shown.AcceptEnabled);
            shown.FileName = "LINE/2";
            Assert.False(shown.AcceptEnabled);
            Assert.Empty(phone.Storage.Files);
        }

        [Fact]
        public async Task SignallingAddsAndRemovesTheSecondCondition()
        {
            var configuration = await phone.NewConfiguration("2904601");
            configuration.SignalizationDetailCommand.Execute(null);
            var out1 = phone.Last<SignalizationViewModel>().outputOneViewModel.SignalingViewModel;
            var signalisation = configuration.AppViewModel.Signalisation;
            out1.IsModelEditable = true;
            Assert.True(out1.IsAddPossible);

            out1.SelectedFirst = out1.ItemsConditionsFirst.Single(item => item.OutSelect == OutSelValue.Uout);
            out1.ValueFirst = "50";
            out1.SwapAdd();
            out1.SelectedSecond = out1.ItemsConditionsSecond.Single(item => item.OutSelect == OutSelValue.Temp);
            Assert.Equal(OutConnectValue.AND, signalisation.SelectedOut1Connection);
            configuration.SaveConfiguration("Signals");
            var tracked = Analytics.TrackedEvents.Last().Value;
            Assert.Equal("Output voltage", tracked["Out1:Signaloption1"]);
            Assert.Equal("Temperature OK", tracked["Out1:Signaloption2"]);

            out1.SwapAdd();
            Assert.True(out1.IsAddPossible);
            Assert.Equal(OutSelValue.None, signalisation.SelectedOut1Second);
            Assert.Equal(OutConnectValue.NONE, signalisation.SelectedOut1Connection);
        }

        [Fact]
        public async Task WriteRefusesAPasswordProtectedDevice()
        {
            var configuration = await phone.NewConfiguration("2904601");
            phone.Tag.Memory = FakeTag.Holding("2904601", device => device.SetIntValue(Parameters.Lock_Access, 1)).Memory;
            var writing = configuration.WriteNfcVM;

            writing.RegisterEventListeners();
            writing.EnableNfc();
            phone.Tag.Present();

            Assert.True(writing.ErrorsDetected);
            Assert.Equal(PCLRes.TXT_PasswordProtectedUseWindows, writing.StatusMessage);
            Assert.Empty(phone.Tag.WrittenBlocks);
        }

        [Fact]
        public async Task CharacteristicModeCommandsSwitchTheModeAndARestoreWithoutDelayKeepsIt()
        {
            var characteristic = (await phone.NewConfiguration("2904600")).AppViewModel.Characteristic;
            characteristic.UICharCommand.Execute(null);
            characteristic.FuseCommand.Execute(null);
            Assert.Equal(PCLRes.TXS_Fusemode, characteristic.LimitationTypeSelected);
            characteristic.HiccupCommand.Execute(null);
            Assert.Equal(PCLRes.TXS_Hiccup, characteristic.LimitationTypeSelected);

            var delay = characteristic.DelayTime;
            characteristic.RestoreViewState(new Dictionary<string, object>());
            Assert.Equal(delay, characteristic.DelayTime);
        }

        [Fact]
        public async Task DeviceDataSummaryListsTheDateCode()
        {
            var deviceData = (await phone.NewConfiguration("2904600")).AppViewModel.DeviceData;
            deviceData.DateCodeYear = "23";
            deviceData.DateCodeWeek = "14";

            Assert.Contains(PCLRes.TXS_Datecode + " : 2314", deviceData.Summary);
        }

        [Fact]
        public async Task AMinimumVoltageOutOfRangeIsNotStored()
        {
            var configuration = await phone.NewConfiguration("2904600");
            var outputVoltage = configuration.AppViewModel.OutputVoltage;
            var minimum = outputVoltage.OutputVoltageMin;

            Assert.Throws<ArgumentException>(() => outputVoltage.OutputVoltageMin = "40");
            Assert.Equal(minimum, outputVoltage.OutputVoltageMin);
        }

        [Fact]
        public void SignallingWithoutTheMainViewModelKeepsItsOwnVinChoice()
        {
            var signalisation = new SignalisationViewModel();
            signalisation.AlternativeVinSignalisation = true;
            signalisation.Is3AC_OK_Possible = false;

            var inputVoltage = signalisation.OutSelectionListFirst.Single(item => item.OutSelect == OutSelValue.Uin);
            Assert.NotEqual(PCLRes.TXS_UInOK, inputVoltage.OutText);
        }

        [Fact]
        public async Task TheSummaryListsTheLastFirstConditionOfEachOutput()
        {
            var signalisation = (await phone.NewConfiguration("2904600")).AppViewModel.Signalisation;
            signalisation.Out2Analog = false;
            signalisation.SelectedOut1First = OutSelValue.UoutOVP;
            signalisation.SelectedOut2First = OutSelValue.UoutOVP;
            signalisation.SelectedOut3First = OutSelValue.UoutOVP;

            Assert.Equal(3, signalisation.Summary.Count(line => line == "UoutOVP"));
        }

        [Fact]
        public async Task OnlyThePlusVariantLimitsTheOutputVoltageOfADcInput()
        {
            var main = (await phone.NewConfiguration("1046800")).AppViewModel;

            main.Configurator.SetIntValue(Parameters.Variants, 1);
            main.CopyFromModelToViewModel();
            main.EvalOutputVoltageView();
            Assert.Equal(28.1.ToString("#.00"), main.OutputVoltage.OutputVoltageNFCMax);
            Assert.Equal(28.1, main.GetOutputVoltageMax() / 1000, 2);

            main.Configurator.SetIntValue(Parameters.Variants, 8);
            main.CopyFromModelToViewModel();
            main.EvalOutputVoltageView();
            Assert.NotEqual(28.1.ToString("#.00"), main.OutputVoltage.OutputVoltageNFCMax);
            Assert.NotEqual(28.1, main.GetOutputVoltageMax() / 1000, 2);
        }

        [Theory]
        [InlineData("UL")]
        [InlineData("IL")]
        [InlineData("PL")]
        public async Task AnOrderKeyWithALowRelayConditionCombinesIt(string relay)
        {
            var main = (await phone.NewConfiguration("2904600")).AppViewModel;

            main.ResetDataKMAT("2907866", "/24/N/N/D/UH/80/UH/80/" + relay + "/50/U/N/N/N/0/0");

            Assert.True(main.Configurator.GetBoolValue(Parameters.Out2_Total));
            Assert.True(main.Configurator.GetBoolValue(Parameters.Out2_CombiEnable));
        }
    }
}
