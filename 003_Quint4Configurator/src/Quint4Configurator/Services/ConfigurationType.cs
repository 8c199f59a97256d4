/*
 * Categories of configuration: device, user, NFC-read, no-load and imported.
 */
namespace Quint4Configurator.Services
{
    public enum ConfigurationType
    {
        DEVICE_CONFIGURATION,
        USER_CONFIGURATION,
        READ_NFC_CONFIGURATION,
        NO_LOAD_CONFIGURATION,
        IMPORTED_CONFIGURATION
    }
}
