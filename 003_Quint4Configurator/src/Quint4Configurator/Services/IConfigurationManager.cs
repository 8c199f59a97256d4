/*
 * Manages named configurations and loads one into an IPowerSupplyConfigurator, either by part
 * number or by saved name.
 */
using System.Collections.Generic;
using Quint4Configurator.Model;

namespace Quint4Configurator.Services 
{
    public interface IConfigurationManager 
    {
        void LoadDeviceConfiguration(string partNumber, IPowerSupplyConfigurator configurator);

        void LoadExistingConfiguration(string configurationName, IPowerSupplyConfigurator configurator);

        void SaveConfiguration(string configurationName, IPowerSupplyConfigurator configurator);

        void DeleteConfigurations(IList<string> configurationNames);

        IList<string> GetAllConfigurations();

        /// <summary>
        /// Reports through a bool whether the last deletion could be reverted.
        /// </summary>
        bool UndoDeleteConfigurations();

        bool ExistsConfiguration(string configurationName);

        void RenameConfiguration(string oldName, string newName);

    }
}
