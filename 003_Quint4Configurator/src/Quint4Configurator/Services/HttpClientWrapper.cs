/*
 * Wraps an HttpClient so that callers can issue GET requests and read response bodies as typed
 * DownloadCenter or ProductInformation objects through an interface.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Quint4Configurator.Model;

namespace Quint4Configurator.Services
{
    public class HttpClientWrapper : IHttpClient
    {
        private readonly HttpClient client;

        public HttpClientWrapper(HttpClient client)
        {
            this.client = client;
        }

        public async Task<HttpResponseMessage> Get(Uri request)
        {
            if (request == null)
                throw new ArgumentException("request");

            return await client.GetAsync(request);
        }

        public async Task<DownloadCenter> GetDownloadCenter(Uri request)
        {
            HttpResponseMessage response = await Get(request);
            // A non-success status throws HttpRequestException before the body is read.
            response.EnsureSuccessStatusCode();
            // ReadAsAsync picks a formatter from the response content type to deserialize the
            // body.
            return await response.Content.ReadAsAsync<DownloadCenter>();
        }

        public async Task<ProductInformation> GetProductInformation(Uri request)
        {
            HttpResponseMessage response = await Get(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsAsync<ProductInformation>();
        }
    }
}
