using System;

using Quint4Configurator.Properties;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// The exception that is thrown when an NFC error occurs.
    /// </summary>
    public class NfcException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NfcException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public NfcException(string message)
            : base(message)
        {
            this.Status = NfcError.ErrorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NfcException"/> class.
        /// </summary>
        /// <param name="status">The status.</param>
        public NfcException(NfcError status)
        {
            this.Status = status;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NfcException"/> class.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public NfcException(NfcError status, Exception innerException)
            : base(string.Empty, innerException)
        {
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public NfcError Status { get; set; }

        /// <summary>
        /// Gets the error message that describes the current exception.
        /// </summary>
        /// <value>The error message string that describes the exception.</value>
        public override string Message
        {
            get
            {
                switch (this.Status)
                {
                    case NfcError.NfcNotSupported:
                        return PCLRes.TXT_ErrNfcNotSupported;
                    case NfcError.NfcDisabled:
                        return PCLRes.TXT_ErrNfcDisabled;
                    case NfcError.Timeout:
                        return PCLRes.TXS_ErrNfcTimeout;
                    case NfcError.NoQuint4Device:
                        return PCLRes.TXT_NoQuint4Device;
                    case NfcError.ChecksumError:
                        return PCLRes.TXT_ParametersChecksumError;
                    case NfcError.WrongDeviceType:
                        return PCLRes.TXT_WrongDeviceType;
                    case NfcError.PasswordProtected:
                        return PCLRes.TXT_PasswordProtected;
                    case NfcError.ErrorMessage:
                        return base.Message;
                    default:
                        return PCLRes.TXS_ErrNfcGeneral;
                }
            }
        }
    }
}
