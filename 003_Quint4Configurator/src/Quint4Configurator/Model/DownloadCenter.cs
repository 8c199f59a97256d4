namespace Quint4Configurator.Model
{
    /// <summary>
    /// Describes the structure of the download CenterURL server list.
    /// </summary>
    public class DownloadCenter
    {
        /// <summary>
        /// Gets or sets the CenterURL.
        /// </summary>
        public string MetaUrl { get; set; }

        /// <summary>
        /// Gets or sets the CenterURL for https.
        /// </summary>
        public string MetaUrlHttps { get; set; }

        /// <summary>
        /// Gets or sets the ServerList.
        /// </summary>
        public ServerItems ServerList { get; set; }

        /// <summary>
        /// Gets or sets the https ServerList.
        /// </summary>
        public ServerItems serverListHttps { get; set; }
    }

    /// <summary>
    /// Describes the list of download servers.
    /// </summary>
    public class ServerItems
    {
        /// <summary>
        /// Gets or sets the first server URL.
        /// </summary>
        public string DwlServer1 { get; set; }

        /// <summary>
        /// Gets or sets the second server URL.
        /// </summary>
        public string DwlServer2 { get; set; }

        /// <summary>
        /// Gets or sets the third server URL.
        /// </summary>
        public string DwlServer3 { get; set; }
    }
}
