using System;

using Quint4Configurator.Properties;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// The exception that is thrown when a configuration error in the power supply occurred.
    /// </summary>
    public class PowerSupplyConfigurationException : Exception
    {
        private ConfigurationErrorCode errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyConfigurationException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PowerSupplyConfigurationException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyConfigurationException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PowerSupplyConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
            errorCode = ConfigurationErrorCode.ErrorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyConfigurationException"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public PowerSupplyConfigurationException(ConfigurationErrorCode errorCode)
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
                    case ConfigurationErrorCode.ConfigurationNotFound:
                        return PCLRes.TXS_ConfigurationNotFound;
                    case ConfigurationErrorCode.UnknownParameter:
                        return PCLRes.TXS_UnknownParameter;
                    case ConfigurationErrorCode.ErrorMessage:
                        return base.Message;
                    default:
                        return PCLRes.TXS_ErrNfcGeneral;
                }
            }
        }
    }
}
