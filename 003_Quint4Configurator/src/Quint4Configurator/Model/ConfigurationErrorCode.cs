/*
 * Error codes carried by configuration exceptions, such as UnknownParameter from Deserialize.
 */
namespace Quint4Configurator.Model
{
    public enum ConfigurationErrorCode
    {
        ConfigurationNotFound,
        UnknownParameter,
        ErrorMessage
    };
}
