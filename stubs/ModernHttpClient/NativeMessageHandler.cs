// Replacement of the ModernHttpClient library written for this project: the app's HTTP handler is .NET's HttpClientHandler (Proxy included).
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
