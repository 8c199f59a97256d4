using System;

using Quint4Configurator.Properties;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// The exception that is thrown if an error during loading or saving of the XML description file occurred.
    /// </summary>
    public class DeviceDescriptionException : Exception
    {
        private DeviceDescriptionErrorCode errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDescriptionException"/> class.
        /// </summary>
        public DeviceDescriptionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDescriptionException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public DeviceDescriptionException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDescriptionException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public DeviceDescriptionException(string message, Exception innerException)
            : base(message, innerException)
        {
            errorCode = DeviceDescriptionErrorCode.ErrorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDescriptionException"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public DeviceDescriptionException(DeviceDescriptionErrorCode errorCode)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Gets the error message that describes the current exception.
        /// </summary>
        /// <value>The error message string that describes the exception.</value>
        public override string Message
        {
            get
            {
                switch (errorCode)
                {
                    case DeviceDescriptionErrorCode.DeviceDescriptionNotFound:
                        return PCLRes.TXT_DeviceNotFound;
                    case DeviceDescriptionErrorCode.NotValidDescription:
                        return PCLRes.TXT_DeviceInvalid;
                    case DeviceDescriptionErrorCode.ErrorMessage:
                        return base.Message;
                    default:
                        return PCLRes.TXS_ErrNfcGeneral;
                }
            }
        }
    }
}
