// Replacement of the download-center server, written for this project: answers the app's requests from its data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace DownloadCenter
{
    /// <summary>
    /// HTTP/1.1 server on 127.0.0.1. The app uses it as its HTTP proxy, so a request names the whole URL
    /// (absolute form); a direct request (path and Host header) is taken too. It serves:
    /// the download-center configuration (data/downloads.config.json), the product information of MetaUrl
    /// (built from data/datasheets/PRODUCT/LANGUAGE.EXT) and the files below DwlServer1 (from data/).
    /// </summary>
    internal static class Program
    {
        private const string ConfigPath = "/assets/downloads/downloads.config.json";
        private const string ConfigFile = "downloads.config.json";
        private const string DataSheetFolder = "datasheets";
        private const string DataSheetCategoryId = "dtsheet";

        private static string dataFolder;

        private static async Task<int> Main(string[] args)
        {
            int port = 8099;
            dataFolder = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .First(a => a.Key == "DataFolder").Value;

            for (int i = 0; i < args.Length; i += 2)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataFolder = args[i + 1];
                }
                else
                {
                    Console.Error.WriteLine("usage: DownloadCenter [--port PORT] [--data DIR]");
                    return 2;
                }
            }

            dataFolder = Path.TrimEndingDirectorySeparator(Path.GetFullPath(dataFolder));
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);

            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        }

        private static async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = await reader.ReadLineAsync();
                    string host = null;
                    string line;
                    while (!string.IsNullOrEmpty(line = await reader.ReadLineAsync()))
                    {
                        if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                        {
                            host = line.Substring(5).Trim();
                        }
                    }

                    Response response;
                    try
                    {
                        response = Answer(requestLine, host);
                    }
                    catch (Exception exception)
                    {
                        response = Response.Text("500 Internal Server Error", exception.Message);
                    }

                    Console.WriteLine(requestLine + " -> " + response.Status);
                    string head = "HTTP/1.1 " + response.Status + "\r\nContent-Type: " + response.ContentType
                        + "\r\nContent-Length: " + response.Body.Length + "\r\nConnection: close\r\n\r\n";
                    await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
                    await stream.WriteAsync(response.Body);
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        private static Response Answer(string requestLine, string host)
        {
            string[] parts = (requestLine ?? "").Split(' ');
            if (parts.Length != 3 || !parts[2].StartsWith("HTTP/"))
            {
                return Response.Text("400 Bad Request", "bad request line");
            }

            if (parts[0] != "GET")
            {
                return Response.Text("405 Method Not Allowed", "only GET is served");
            }

            Uri url;
            string target = parts[1].StartsWith("/") && host != null ? "http://" + host + parts[1] : parts[1];
            if (!Uri.TryCreate(target, UriKind.Absolute, out url) || url.Scheme != Uri.UriSchemeHttp)
            {
                return Response.Text("400 Bad Request", "no http URL");
            }

            if (url.AbsolutePath == ConfigPath)
            {
                return Response.File(Path.Combine(dataFolder, ConfigFile));
            }

            JsonElement config;
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllBytes(Path.Combine(dataFolder, ConfigFile))))
            {
                config = document.RootElement.Clone();
            }

            string metaUrl = config.GetProperty("MetaUrl").GetString();
            string dwlServer1 = config.GetProperty("ServerList").GetProperty("DwlServer1").GetString();
            if (url.AbsolutePath == new Uri(metaUrl).AbsolutePath)
            {
                return Meta(url.Query, dwlServer1);
            }

            string filesPath = new Uri(dwlServer1).AbsolutePath;
            if (url.AbsolutePath.StartsWith(filesPath))
            {
                string file = Path.GetFullPath(Path.Combine(dataFolder, Uri.UnescapeDataString(url.AbsolutePath.Substring(filesPath.Length))));
                if (file.StartsWith(dataFolder + Path.DirectorySeparatorChar))
                {
                    return Response.File(file);
                }
            }

            return Response.Text("404 Not Found", "not found");
        }

        /// <summary>
        /// ?function=meta&amp;from=APP&amp;product_id=PRODUCT: the product's assets, one data sheet a file of
        /// data/datasheets/PRODUCT, its language the file name; an unknown product has none.
        /// </summary>
        private static Response Meta(string query, string dwlServer1)
        {
            var parameters = new Dictionary<string, string>();
            foreach (string pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameValue = pair.Split('=', 2);
                parameters[Uri.UnescapeDataString(nameValue[0])] = nameValue.Length > 1 ? Uri.UnescapeDataString(nameValue[1]) : "";
            }

            string function, from, productId;
            if (!parameters.TryGetValue("function", out function) || function != "meta"
                || !parameters.TryGetValue("from", out from) || from.Trim() == ""
                || !parameters.TryGetValue("product_id", out productId) || productId.Trim() == "")
            {
                return Response.Text("400 Bad Request", "function=meta, from and product_id are required");
            }

            string dataSheets = Path.Combine(dataFolder, DataSheetFolder);
            string folder = Path.GetFullPath(Path.Combine(dataSheets, productId));
            var assets = new List<object>();
            if (Path.GetDirectoryName(folder) == dataSheets && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
                {
                    assets.Add(new
                    {
                        AssetServerPath = Uri.EscapeDataString(DataSheetFolder) + "/" + Uri.EscapeDataString(productId) + "/" + Uri.EscapeDataString(Path.GetFileName(file)),
                        AssetCategory = DataSheetCategoryId,
                        Language = Path.GetFileNameWithoutExtension(file)
                    });
                }
            }

            return new Response("200 OK", "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(new { AssetList = assets }));
        }

        private class Response
        {
            public Response(string status, string contentType, byte[] body)
            {
                Status = status;
                ContentType = contentType;
                Body = body;
            }

            public string Status { get; }

            public string ContentType { get; }

            public byte[] Body { get; }

            public static Response Text(string status, string text)
            {
                return new Response(status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text + "\n"));
            }

            public static Response File(string path)
            {
                if (!System.IO.File.Exists(path))
                {
                    return Text("404 Not Found", "not found");
                }

                string contentType;
                switch (Path.GetExtension(path).ToLowerInvariant())
                {
                    case ".json":
                        contentType = "application/json; charset=utf-8";
                        break;
                    case ".pdf":
                        contentType = "application/pdf";
                        break;
                    default:
                        contentType = "text/plain; charset=utf-8";
                        break;
                }

                return new Response("200 OK", contentType, System.IO.File.ReadAllBytes(path));
            }
        }
    }
}
