/*
 * Asynchronous HTTP requests that turn a given URI into a DownloadCenter or a ProductInformation
 * object.
 */
using System;
using System.Threading.Tasks;
using Quint4Configurator.Model;

namespace Quint4Configurator.Services
{
    /// <summary>
    /// Access to the http communications: Download cneter, requests...
    /// </summary>
    public interface IHttpClient
    {

        Task<DownloadCenter> GetDownloadCenter(Uri request);

        Task<ProductInformation> GetProductInformation(Uri request);

    }

}
