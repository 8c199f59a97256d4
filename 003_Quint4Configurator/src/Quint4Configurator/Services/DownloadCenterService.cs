/*
 * Finds a data sheet download path in two HTTP steps. It first fetches the download-center
 * descriptor, which must carry a metadata URL and a first download server. It then queries the
 * metadata URL with the app and product ids, keeps the assets in the data-sheet category and picks
 * one by language. The result is the first server's address joined to the chosen asset's server
 * path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Quint4Configurator.Model;

namespace Quint4Configurator.Services
{
    public class DownloadCenterService : IDownloadCenterService
    {
        /// <summary>
        /// Category value an asset must carry, compared exactly, to count as a data sheet.
        /// </summary>
        private const string DataSheetCategoryId = "dtsheet";
        /// <summary>
        /// Fallback language tried when no asset matches the requested one.
        /// </summary>
        private const string DefaultLanguage = "en";

        private const string UriConstantParam = "?function=meta";
        private const string ProductIdParamName = "product_id=";
        private const string AppIdParamName = "from=";

        private IHttpClient client;

        public DownloadCenterService(IHttpClient client)
        {
            this.client = client;
        }

        public async Task<DownloadCenter> GetDownloadServer(Uri downloadCenterUri)
        {
            try
            {
                DownloadCenter downloadCenter = await client.GetDownloadCenter(downloadCenterUri);
                // Both the metadata URL and the first server are required. A null ServerList would
                // throw here and would also end up wrapped below.
                if (string.IsNullOrWhiteSpace(downloadCenter.MetaUrl) || string.IsNullOrWhiteSpace(downloadCenter.ServerList.DwlServer1))
                {
                    throw new ServerNotFoundException("Server not found");
                }

                return downloadCenter;
            }
            catch (Exception exception)
            {
                // Every failure, including the exception thrown just above and HTTP errors,
                // surfaces as ServerNotFoundException with the cause kept as the inner exception.
                throw new ServerNotFoundException("Server not found", exception);
            }
        }

        public async Task<string> GetDataSheetPath(Uri downloadCenterUri, string appId, string productId, string language)
        {
            DownloadCenter downloadServer = await GetDownloadServer(downloadCenterUri);

            // The parameters are concatenated directly onto MetaUrl without escaping.
            var uri = new Uri(downloadServer.MetaUrl + GenerateUriParams(appId, productId));

            // Errors from this second request are not wrapped and reach the caller unchanged.
            var productInformation = await client.GetProductInformation(uri);
            var dataSheetFiles = GetDataSheetFilesList(productInformation.AssetList);
            var assetFile = GetAssetFile(dataSheetFiles, language);
            return downloadServer.ServerList.DwlServer1 + assetFile.AssetServerPath;
        }

        /// <summary>
        /// With appId "app" and productId "42" this returns
        /// "?function=meta&amp;from=app&amp;product_id=42". A blank value for either one throws
        /// ArgumentException instead.
        /// </summary>
        private string GenerateUriParams(string appId, string productId)
        {
            var uriParams = UriConstantParam;

            if (!string.IsNullOrWhiteSpace(appId))
            {
                uriParams += "&";
                uriParams += AppIdParamName;
                uriParams += appId;
            }
            else
            {
                throw new ArgumentException("appId");
            }

            if (!string.IsNullOrWhiteSpace(productId))
            {
                uriParams += "&";
                uriParams += ProductIdParamName;
                uriParams += productId;
            }
            else
            {
                throw new ArgumentException("productId");
            }

            return uriParams;
        }

        private List<AssetFile> GetDataSheetFilesList(List<AssetFile> assetsList)
        {
            var dataSheetFilesList = new List<AssetFile>();

            foreach (AssetFile file in assetsList)
            {
                if (file.AssetCategory == DataSheetCategoryId)
                {
                    dataSheetFilesList.Add(file);
                }
            }

            return dataSheetFilesList;
        }

        private AssetFile GetAssetFile(List<AssetFile> assetsList, string language)
        {
            AssetFile assetFile = null;

            // Uses an exact, case-sensitive language match, and the first matching asset wins.
            if (assetsList.Count > 0)
            {
                foreach (AssetFile file in assetsList)
                {
                    if (file.Language == language)
                    {
                        assetFile = file;
                        break;
                    }
                }
            }

            if (assetFile == null)
            {
                // A second pass looks for English, so a missing translation still returns a sheet.
                language = DefaultLanguage;
                foreach (AssetFile file in assetsList)
                {
                    if (file.Language == language)
                    {
                        assetFile = file;
                        break;
                    }
                }
            }

            if (assetFile == null)
            {
                // Raised when neither the requested language nor the default is found, including
                // when there are no data sheets at all.
                throw new System.IO.FileNotFoundException();
            }

            return assetFile;
        }
    }
}
