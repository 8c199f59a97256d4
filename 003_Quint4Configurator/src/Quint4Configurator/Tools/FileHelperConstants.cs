/*
 * File extensions that tell saved configurations apart from device description files.
 */
namespace Quint4Configurator.Tools
{
    public static class FileHelperConstants
    {
        public const string ConfigurationFileExtension = ".psq4";
        public const string DeviceDescriptionFileExtension = ".new";
    }
}
