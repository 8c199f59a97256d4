/*
 * Checks the part catalogue that the library builds from a FileHelper with no storage. It checks
 * which part numbers are listed for each device family and that an unknown number is refused. It
 * also checks that each factory configuration decodes through the main view model to its own part,
 * and how default configuration file names are formed.
 */
using System.Linq;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4Configurator.Tests.Fakes;
using Quint4Configurator.Tools;
using Quint4ConfiguratorPcl.ViewModel;
using Xunit;

namespace Quint4Configurator.Tests.Model
{
    public class CatalogueTests
    {
        private readonly DeviceDescriptionManager catalogue = new DeviceDescriptionManager(new FileHelper(null));

        [Fact]
        public void ListsPowerSuppliesAndConverters()
        {
            // Assert.Equal compares the sequences element by element, so the part numbers must
            // also come back in this order.
            Assert.Equal(new[] { "2904600", "2904601" }, catalogue.GetACDCPowerSupplyDescriptions().Select(d => d.PartNumber));
            Assert.Equal(new[] { "1046800" }, catalogue.GetDCDCConverterDescriptions().Select(d => d.PartNumber));
        }

        [Fact]
        public void RefusesAnUnknownPartNumber()
        {
            Assert.Throws<DeviceDescriptionException>(() => catalogue.GetDeviceDescription("1234567"));
        }

        [Theory]
        [InlineData("2904600")]
        [InlineData("2904601")]
        [InlineData("1046800")]
        public void FactoryConfigurationDecodesToItsOwnPart(string partNumber)
        {
            var configurator = new PowerSupplyConfigurator(new PowerSupplyCommunication(new FakeTag()));
            // The view model wraps the same configurator that the factory data is loaded into, so
            // the copy below reads that data.
            var main = new MainViewModelBase(configurator) { IsProjectLoaded = true };
            new ConfigurationManager(new FileHelper(null)).LoadDeviceConfiguration(partNumber, configurator);

            main.CopyFromModelToViewModel();

            // Any light other than red counts as a successful decode.
            Assert.NotEqual(TrafficLight.Red, main.TrafficLights);
            Assert.Equal(partNumber, main.DeviceData.PartNumber);
            Assert.Equal(catalogue.GetDeviceDescription(partNumber).Type, main.DeviceData.DeviceDescription);
        }

        [Theory]
        [InlineData("2904600", 0, "PS-1AC-24DC-5A")]
        [InlineData("2904601", 2, "PS-1AC-24DC-10A_2")]
        [InlineData("1046800", 0, "PS-24DC-24DC-5A-SC")]
        public void NamesAConfigurationAfterItsDevice(string partNumber, int attempt, string name)
        {
            // Example: 2904601 at attempt 2 gives its type name with "_2" appended, while attempt
            // 0 gives the bare type name.
            Assert.Equal(name, FileNameGenerator.GenerateDefaultFileNameFromDeviceDescription(catalogue.GetDeviceDescription(partNumber), attempt));
        }

        [Fact]
        public void NamesAConfigurationAfterTheDeviceMark()
        {
            // The same suffix rule applies to a device mark: attempt 1 appends "_1".
            Assert.Equal("Pump-3_1", FileNameGenerator.GenerateDefaultFileNameFromDeviceMark("Pump-3", 1));
        }
    }
}
