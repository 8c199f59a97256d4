/*
 * Carries a configuration type and an optional identifier, both fixed at construction; the
 * identifier becomes an empty string when omitted.
 */
using Quint4Configurator.Services;

namespace Quint4ConfiguratorAppNativeCore.Models
{
    public class ConfigurationInput
    {
        public ConfigurationType LoadType { get; private set; }
        public string ConfigurationId { get; private set; }

        public ConfigurationInput(ConfigurationType type, string configurationId = "")
        {
            LoadType = type;
            ConfigurationId = configurationId;
        }
    }
}
