using System.Linq;
using System.Threading.Tasks;
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using Quint4ConfiguratorPcl.ViewModel;
using Xunit;
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;

namespace Quint4Configurator.Tests.Core
{
    [Collection("Mvx")]
    public class ViewModelRuleTests
    {
        private readonly CorePhone phone = new CorePhone();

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
