/*
 * Exception raised when the download-center descriptor cannot be fetched or lacks the needed
 * server data.
 */
using System;

namespace Quint4Configurator.Services
{
    public class ServerNotFoundException : Exception
    {
        /// <summary>
        /// Private, so every instance carries a message.
        /// </summary>
        private ServerNotFoundException()
        {
        }

        public ServerNotFoundException(string message) : base(message)
        {

        }

        public ServerNotFoundException(string message, Exception inner) : base(message, inner)
        {

        }
    }
}
