/*
 * Asynchronously fetches download server details, and a data sheet path keyed by app, product and
 * language, from a download center URI.
 */
using System.Threading.Tasks;
using Quint4Configurator.Model;
using System;

namespace Quint4Configurator.Services
{
	public interface IDownloadCenterService
	{

		Task<DownloadCenter> GetDownloadServer (Uri downloadCenterUri);

		Task<string> GetDataSheetPath (Uri downloadCenterUri, string appId, string productId, string language);

	}
}
