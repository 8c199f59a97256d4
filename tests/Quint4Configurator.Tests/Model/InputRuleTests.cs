/*
 * Checks the main view model's input validators, each of which returns validity and fills an out
 * message. Decimal, whole-number and runtime values are checked against a range given as strings,
 * and a device mark is checked against its character rule.
 */
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using Quint4Configurator.Tests.Fakes;
using Quint4ConfiguratorPcl.ViewModel;
using Xunit;

namespace Quint4Configurator.Tests.Model
{
    public class InputRuleTests
    {
        /// <summary>
        /// A single view model with IsProjectLoaded set serves every case; no part data is loaded
        /// into it.
        /// </summary>
        private readonly MainViewModelBase main = new MainViewModelBase(
            new PowerSupplyConfigurator(new PowerSupplyCommunication(new FakeTag()))) { IsProjectLoaded = true };

        /// <summary>
        /// Each row gives the input, the expected validity and the expected message; a valid input
        /// leaves an empty message, and each kind of failure has its own text.
        /// </summary>
        public static TheoryData<string, bool, string> DoubleCases = new TheoryData<string, bool, string>
        {
            { "5", true, "" },
            { "15", false, "'15' has to be in the range 0 - 12" },
            { "1-2", false, "'1-2' has to be a number" },
            { "", false, PCLRes.TXS_ValueEmpty },
            { "1a", false, "The value must not contain 'a'" },
        };

        [Theory]
        [MemberData(nameof(DoubleCases))]
        public void ChecksADecimalInput(string input, bool valid, string message)
        {
            // The bounds "0" and "12" are passed as text; "1-2" fails as not a number, not as out
            // of range.
            Assert.Equal(valid, main.ValidateDoubleValue(out var text, input, out _, "0", "12"));
            Assert.Equal(message, text);
        }

        [Fact]
        public void ReportsTheRangeOfWholeNumberAndRuntimeInputs()
        {
            Assert.False(main.ValidateIntValue(out var whole, "15", "0", "12"));
            Assert.False(main.ValidateRuntime(out var runtime, "15", out _, "0", "12"));
            Assert.Equal("'15' has to be in the range 0 - 12", whole);
            // The whole-number and runtime checks word a range failure identically.
            Assert.Equal(whole, runtime);
        }

        [Theory]
        [InlineData("Pump 3", false)]
        [InlineData("Pump-3", true)]
        public void ChecksADeviceMark(string mark, bool valid)
        {
            // A space is refused, while a hyphen is allowed.
            Assert.Equal(valid, main.ValidateDeviceMark(out _, mark));
        }
    }
}
