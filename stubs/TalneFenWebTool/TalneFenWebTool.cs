// Stand-in for the TalneFen web dimensioning tool, a server that can't be had here. It listens on
// localhost under TalneFen/: CAD2015.aspx?session=<id> takes the project XML posted to it and
// dimensions each unit for the ductwork it was sent with (design airflow = the ductwork's, design
// pressure = the ductwork's pressure drop rounded up to the next 50 Pa); the result is left as
// Tempfiles/<id>.xml until Logout.aspx?session=<id> ends the session.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Stubs.TalneFenWebTool
{
    public class TalneFenWebTool : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _results = new ConcurrentDictionary<string, string>();

        /// <summary>Listens on the given address, or on a free localhost port when none is given.</summary>
        public TalneFenWebTool(string baseAddress = null)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BaseAddress = baseAddress ?? "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/TalneFen/";
            probe.Stop();
            _listener.Prefixes.Add(BaseAddress);
            _listener.Start();
            Task.Run(Serve);
        }

        /// <summary>The address the plug-in's web tool setting points at.</summary>
        public string BaseAddress { get; }

        /// <summary>Sessions that have not logged out.</summary>
        public int OpenSessions => _results.Count;

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception ex) { Write(context, 500, ex.Message); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string page = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.IndexOf("/TalneFen/") + 10);
            string session = context.Request.QueryString["session"];
            string result;
            if (page == "CAD2015.aspx" && context.Request.HttpMethod == "POST" && !string.IsNullOrEmpty(session))
            {
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    _results[session] = Dimension(XDocument.Parse(reader.ReadToEnd())).ToString();
                Write(context, 200, "dimensioned");
            }
            else if (page.StartsWith("Tempfiles/") && _results.TryGetValue(Path.GetFileNameWithoutExtension(page), out result))
                Write(context, 200, result);
            else if (page == "Logout.aspx" && session != null)
            {
                _results.TryRemove(session, out result);
                Write(context, 200, "logged out");
            }
            else
                Write(context, 404, "not found");
        }

        private static XDocument Dimension(XDocument project)
        {
            foreach (XElement unit in project.Root.Element("Ahus").Elements())
            {
                unit.Element("DesignValues").ReplaceNodes(unit.Element("Ductworks")?.Elements().Select(d => new XElement(d.Name,
                    d.Element("SystemType"), d.Element("AirFlow"),
                    new XElement("PressureDrop", Math.Ceiling((double)d.Element("PressureDrop") / 50) * 50))));
            }
            return project;
        }

        private static void Write(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose() => _listener.Close();
    }
}
