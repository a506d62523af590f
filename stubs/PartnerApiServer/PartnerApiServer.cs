// Stand-in for the partner API server (the cloud service behind IPartnerApiClient), which can't
// be had here. It listens on localhost, loads products, manufacturers and files from a JSON data
// file and answers the product, variant, manufacturer and attachment routes from that data.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.PartnerApiServer
{
    /// <summary>
    /// Routes each request on its count of unescaped path segments and on the second segment,
    /// whatever the first one is. The routes give a single product or manufacturer by Id, a
    /// product's variants by ParentId, all manufacturers, or an attachment matched on manufacturer,
    /// Id and file name. Lists are cut by the pagingFrom and pagingSize query values. Unknown
    /// routes and missing items get 404, and any exception while answering gets 500.
    /// </summary>
    public class PartnerApiServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly JObject _data;

        public PartnerApiServer(string dataFile = null)
        {
            _data = JObject.Parse(File.ReadAllText(dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "partner-data.json")));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BaseAddress = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _listener.Prefixes.Add(BaseAddress);
            _listener.Start();
            Task.Run(Serve);
        }

        public string BaseAddress { get; }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception ex) { Write(context, 500, Encoding.UTF8.GetBytes(ex.Message), "text/plain"); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var products = (JArray)_data["Products"];
            JToken result = null;
            byte[] file = null;

            if (path.Length == 3 && path[1] == "products")
                result = products.FirstOrDefault(p => (string)p["Id"] == path[2]);
            else if (path.Length == 3 && path[1] == "variants")
                result = Page(context, products.Where(p => (string)p["ParentId"] == path[2]).Select(p => new JObject(
                    new JProperty("Id", p["Id"]), new JProperty("DalneNexCode", p["DalneNexCode"]),
                    new JProperty("DetailsUrl", BaseAddress + "api/products/" + p["Id"]))));
            else if (path.Length == 2 && path[1] == "manufacturers")
                result = Page(context, _data["Manufacturers"]);
            else if (path.Length == 3 && path[1] == "manufacturers")
            {
                var manufacturer = _data["Manufacturers"].FirstOrDefault(m => (string)m["Id"] == path[2]);
                if (manufacturer != null)
                {
                    result = manufacturer.DeepClone();
                    result["Products"] = Page(context, products.Where(p => (string)p["ManufacturerId"] == path[2]));
                }
            }
            else if (path.Length == 5 && path[1] == "attachment")
            {
                var entry = _data["Files"].FirstOrDefault(f => (string)f["ManufacturerId"] == path[2] && (string)f["Id"] == path[3] && (string)f["FileName"] == path[4]);
                if (entry != null)
                    file = Encoding.UTF8.GetBytes((string)entry["Content"]);
            }

            if (file != null)
                Write(context, 200, file, "application/octet-stream");
            else if (result != null)
                Write(context, 200, Encoding.UTF8.GetBytes(result.ToString(Formatting.None)), "application/json");
            else
                Write(context, 404, Encoding.UTF8.GetBytes("Not found: " + context.Request.Url.AbsolutePath), "text/plain");
        }

        private static JArray Page(HttpListenerContext context, System.Collections.Generic.IEnumerable<JToken> items)
        {
            int.TryParse(context.Request.QueryString["pagingFrom"], out int from);
            var size = int.TryParse(context.Request.QueryString["pagingSize"], out int s) ? s : int.MaxValue;
            return new JArray(items.Skip(from).Take(size));
        }

        private static void Write(HttpListenerContext context, int status, byte[] body, string contentType)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose() => _listener.Close();
    }
}
