/*
 * Error codes for failing to find or validate a device description.
 */
namespace Quint4Configurator.Model
{
    public enum DeviceDescriptionErrorCode
    {
        DeviceDescriptionNotFound,
        NotValidDescription,
        ErrorMessage
    };
}
