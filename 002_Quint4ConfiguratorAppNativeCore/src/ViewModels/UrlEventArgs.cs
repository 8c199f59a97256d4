/*
 * Event data carrying a URL and a result code: OK or one of three failure kinds.
 */
using System;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class UrlEventArgs : EventArgs
    {
        public ResultType ResponseType { get; set; }
        public string Url { get; set; }

        public enum ResultType
        {
            OK,
            ServerNotFound,
            UrlNotFound,
            GenericError
        }
    }
}
