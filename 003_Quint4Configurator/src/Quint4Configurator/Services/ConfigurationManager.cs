/*
 * Manages named user configurations kept as files, and loads device descriptions shipped as
 * embedded resources, going through the injected file helper for every access. Names become file
 * names by appending a fixed extension, and listings strip it again, so callers only ever see bare
 * names. Each load and save first runs the matching ConfigurationValidator check. It then moves
 * XML text between the file helper and the power-supply configurator's Serialize and Deserialize.
 * Deletion and undo depend on the file helper keeping a backup of the last deleted batch.
 */
using System.Collections.Generic;
using System.Linq;
using Quint4Configurator.Model;
using Quint4Configurator.Tools;

namespace Quint4Configurator.Services
{
    public class ConfigurationManager : IConfigurationManager
    {
        IFileHelper fileHelper;

        #region Constructor

        public ConfigurationManager(IFileHelper fileHelper)
        {
            this.fileHelper = fileHelper;
        }
        #endregion

        #region IConfigurationManager Members
        /// <summary>
        /// Lists the storage files and returns only those carrying the configuration extension,
        /// with the extension removed.
        /// </summary>
        public IList<string> GetAllConfigurations()
        {
            return RemoveFileExtension(fileHelper.GetList(), FileHelperConstants.ConfigurationFileExtension);
        }

        /// <summary>
        /// Returns an empty list, never null, for null or empty input. With an extension of ".ext",
        /// "A.ext" yields "A" while "B.txt" is skipped.
        /// </summary>
        private static IList<string> RemoveFileExtension(IList<string> configurationFileNames, string fileExtension)
        {
            IList<string> result = new List<string>();
            if (configurationFileNames != null && configurationFileNames.Count > 0)
            {
                foreach (var configurationFileName in configurationFileNames)
                {
                    if (configurationFileName.EndsWith(fileExtension))
                    {
                        result.Add(configurationFileName.Substring(0, configurationFileName.Length - fileExtension.Length));
                    }
                }
            }
            return result;
        }

        public void LoadExistingConfiguration(string configurationName, IPowerSupplyConfigurator configurator)
        {
            ConfigurationValidator.ValidateLoadUserConfiguration(configurationName, configurator);

            // User configurations come from storage, and only a null result counts as missing.
            var xmlDocument = fileHelper.Load(Location.Storage, configurationName + FileHelperConstants.ConfigurationFileExtension);
            if (xmlDocument != null)
            {
                configurator.Deserialize(xmlDocument);
            }
            else
            {
                throw new PowerSupplyConfigurationException(ConfigurationErrorCode.ConfigurationNotFound);
            }
        }

        public void LoadDeviceConfiguration(string partNumber, IPowerSupplyConfigurator configurator)
        {
            ConfigurationValidator.ValidateLoadDeviceConfiguration(partNumber, configurator);

            // Device defaults are read from embedded resources, named by the part number plus the
            // device-description extension.
            var xmlDocument = fileHelper.Load(Location.Resources, partNumber + FileHelperConstants.DeviceDescriptionFileExtension);
            if (xmlDocument != null)
            {
                configurator.Deserialize(xmlDocument);
            }
            else
            {
                throw new PowerSupplyConfigurationException(ConfigurationErrorCode.ConfigurationNotFound);
            }
        }

        public void SaveConfiguration(string configurationName, IPowerSupplyConfigurator configurator)
        {
            ConfigurationValidator.ValidateSaveConfiguration(configurationName, configurator);

            string xmlDocument = configurator.Serialize();
            fileHelper.Save(configurationName + FileHelperConstants.ConfigurationFileExtension, xmlDocument);
        }

        public bool ExistsConfiguration(string configurationName)
        {
            ConfigurationValidator.ValidateExistsConfiguration(configurationName);

            // Matching is exact and case-sensitive against the bare names.
            var availableConfigurationNames = RemoveFileExtension(fileHelper.GetList(), FileHelperConstants.ConfigurationFileExtension);
            return availableConfigurationNames.Contains(configurationName);
        }

        public void DeleteConfigurations(IList<string> configurationNames)
        {
            // The extension is appended to every name. The file helper backs up the contents
            // before deleting, which is what makes UndoDeleteConfigurations possible.
            var filenames = configurationNames.Select(c => c + FileHelperConstants.ConfigurationFileExtension).ToList();
            if (!fileHelper.Delete(filenames))
            {
                throw new PowerSupplyConfigurationException("An error occurred while deleting the configurations");
            }
        }

        /// <summary>
        /// Restores only the batch from the most recent DeleteConfigurations call.
        /// </summary>
        public bool UndoDeleteConfigurations()
        {
            return fileHelper.UndoDelete();
        }

        public void RenameConfiguration(string oldName, string newName)
        {
            // Names are not validated here, and both get the extension before the rename.
            if (!fileHelper.Rename(oldName + FileHelperConstants.ConfigurationFileExtension, newName + FileHelperConstants.ConfigurationFileExtension))
            {
                throw new PowerSupplyConfigurationException("An error occurred while renaming the configurations");
            }
        }
        #endregion
    }
}
