/*
 * Failure kinds for NFC operations, from connection problems to checksum, device type, password
 * and timeout errors.
 */
namespace Quint4Configurator.Model
{
    public enum NfcError
    {
        GeneralError,
        FormatError,
        UsbConnectionFailed,
        TagConnectionFailed,
        ReadFailedWriteCanceled,
        IndexOutOfRange,
        NfcNotSupported,
        NoQuint4Device,
        NfcDisabled,
        ChecksumError,
        WrongDeviceType,
        PasswordProtected,
        Timeout,
        ErrorMessage
    }
}
