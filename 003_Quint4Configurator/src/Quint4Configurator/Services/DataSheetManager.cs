/*
 * Resolves the download URL of a product data sheet through the download-center service, using a
 * fixed index address and the application id given at construction, and remembers the last URL
 * found.
 */
using System;
using System.Threading.Tasks;

namespace Quint4Configurator.Services
{
    public class DataSheetManager : IDataSheetManager
    {
        #region Private Members

        private const string DownloadCenterUri = "http://dwl.example/assets/downloads/downloads.config.json";
        string appId;

        IDownloadCenterService downloadCenter;

        #endregion

        #region Public Members

        /// <summary>
        /// Set only after a lookup completes, so a failed call leaves the previous value.
        /// </summary>
        public string LastDataSheetUrl { get; private set; }

        #endregion

        #region Constructor

        public DataSheetManager(string appId, IDownloadCenterService downloadCenter)
        {
            this.appId = appId;
            this.downloadCenter = downloadCenter;
        }

        #endregion

        public async Task<string> GetDataSheet(string productId, string language)
        {
            // Whitespace-only ids are rejected too, before any network access.
            if (string.IsNullOrWhiteSpace(productId))
            {
                throw new ArgumentNullException("Empty or null productId");
            }

            LastDataSheetUrl = await downloadCenter.GetDataSheetPath(new Uri(DownloadCenterUri), appId, productId, language);
            return LastDataSheetUrl;
        }
    }
}
