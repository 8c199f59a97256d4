/*
 * Exercises the saving and loading of a configurator's parameters. It covers the XML round trip
 * between configurators of two different parts, refusal of an unknown parameter name,
 * culture-independent parsing of an order key, and the ConfigurationManager's file operations
 * against in-memory storage. Each configurator starts from a catalogue part's factory
 * configuration.
 */
using System.Collections.Generic;
using System.Globalization;
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using Quint4Configurator.Services;
using Quint4Configurator.Tests.Fakes;
using Quint4Configurator.Tools;
using Xunit;

namespace Quint4Configurator.Tests.Model
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Loads the factory configuration of partNumber, so each test starts from known catalogue
        /// values.
        /// </summary>
        private static PowerSupplyConfigurator Configurator(string partNumber)
        {
            var configurator = new PowerSupplyConfigurator(new PowerSupplyCommunication(new FakeTag()));
            new ConfigurationManager(new FileHelper(null)).LoadDeviceConfiguration(partNumber, configurator);
            return configurator;
        }

        [Fact]
        public void DeserializeRestoresWhatSerializeWrote()
        {
            var source = Configurator("2904601");
            source.SetIntValue(Parameters.Cu_DeviceMark_01, 'A');
            var xml = source.Serialize();
            // The target starts as a different part, so the assertions show that Deserialize
            // replaces the part number and not only parameter values.
            var target = Configurator("2904600");

            target.Deserialize(xml);

            Assert.Equal("2904601", target.PartNumber);
            Assert.Equal('A', target.GetIntValue(Parameters.Cu_DeviceMark_01));
            // Equal hashes show that every hashed value came across, not only the one parameter
            // checked above.
            Assert.Equal(source.CalculateDataHash(), target.CalculateDataHash());
            Assert.DoesNotContain("Checksum", xml);
        }

        [Fact]
        public void DeserializeRefusesAnUnknownParameter()
        {
            var configurator = Configurator("2904601");

            // A single unknown name fails the whole document with the localized unknown-parameter
            // message.
            var error = Assert.Throws<PowerSupplyConfigurationException>(() => configurator.Deserialize(
                "<Parameters><Parameter><Parameter_Name>NoSuchParameter</Parameter_Name><Parameter_Value>1</Parameter_Value></Parameter></Parameters>"));

            Assert.Equal(PCLRes.TXS_UnknownParameter, error.Message);
        }

        [Fact]
        public void OrderKeyValuesReadTheSameUnderACommaDecimalCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // Under de-DE the comma is the decimal separator, so culture-bound parsing of "24.5"
            // would misread it; the finally block restores the culture for later tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The order key is slash-separated; 24.5 appears only as the second field and 1.5
                // only as the sixteenth.
                var article = new Article(new Article.Info(), "2907867/24.5 V/N/N/D/UH/21.6/N/0/N/0/UI/N/N/N/1.5/100");

                Assert.Equal(24.5, article.V_OUT);
                Assert.Equal(1.5, article.FM_CURR);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ManagerSavesListsLoadsRenamesDeletesAndUndoes()
        {
            var storage = new MemoryStorage();
            var manager = new ConfigurationManager(new FileHelper(storage));
            var configurator = Configurator("2904601");
            configurator.SetIntValue(Parameters.Cu_DeviceMark_01, 'A');
            // This file is not a configuration, and the list check below shows that it is left
            // out.
            storage.Files["notes.txt"] = "";

            manager.SaveConfiguration("first", configurator);
            Assert.Equal(new[] { "first" }, manager.GetAllConfigurations());

            manager.RenameConfiguration("first", "second");
            Assert.False(manager.ExistsConfiguration("first"));
            var loaded = Configurator("2904600");
            manager.LoadExistingConfiguration("second", loaded);
            // Equal serializations show that the rename kept the content intact and that loading
            // replaced the 2904600 starting values.
            Assert.Equal(configurator.Serialize(), loaded.Serialize());

            manager.DeleteConfigurations(new List<string> { "second" });
            Assert.Empty(manager.GetAllConfigurations());
            // Undo after a delete brings the configuration back under the same name.
            Assert.True(manager.UndoDeleteConfigurations());
            Assert.True(manager.ExistsConfiguration("second"));
        }

        [Fact]
        public void ManagerReportsAMissingConfiguration()
        {
            var manager = new ConfigurationManager(new FileHelper(new MemoryStorage()));

            // Loading a name that storage lacks throws, carrying the localized not-found message.
            var error = Assert.Throws<PowerSupplyConfigurationException>(() => manager.LoadExistingConfiguration("none", Configurator("2904601")));

            Assert.Equal(PCLRes.TXS_ConfigurationNotFound, error.Message);
        }
    }
}
