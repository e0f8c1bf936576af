/*
 * The loopback HTTP server that hosts every stand-in: it takes each request, hands it to the first
 * service that answers its path, writes the reply and logs one line per request received. Port 0
 * picks a free port.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace BrameVel.ServiceStandIns
{
    /// <summary>
    /// A request as the stand-ins read it: method, unescaped path, query, headers and body text.
    /// </summary>
    public class StandInRequest
    {
        public string Method;
        public string Path;
        public NameValueCollection Query;
        public NameValueCollection Headers;
        public string Body;

        public string ContentType
        {
            get { return Headers["Content-Type"] ?? ""; }
        }
    }

    /// <summary>
    /// A reply: status, content type, body and the extra headers (e.g. Location).
    /// </summary>
    public class StandInReply
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=UTF-8";
        public string Body = "";
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        public static StandInReply Json(int status, string json)
        {
            return new StandInReply { Status = status, Body = json };
        }
    }

    /// <summary>
    /// One stand-in service: returns null for a request that is not its own.
    /// </summary>
    public interface IStandInService
    {
        StandInReply Answer(StandInRequest request);
    }

    public class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<IStandInService> services = new List<IStandInService>();
        private readonly List<string> received = new List<string>();

        /// <summary>
        /// Raised with each line logged, from the thread that served the request.
        /// </summary>
        public event Action<string> Logged;

        public StandInServer(int port, IEnumerable<string> sites)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = new Uri("http://127.0.0.1:" + port + "/");
            List<string> siteList = sites.ToList();
            GoogleApis google = new GoogleApis(this, siteList);
            services.Add(new AppService(this));
            services.Add(new BingWebmaster(this, siteList));
            services.Add(new Moz(this));
            services.Add(google);
            services.Add(new GoogleDrive(google));

            listener.Prefixes.Add(Address.ToString());
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public Uri Address { get; private set; }

        /// <summary>
        /// The lines logged so far, oldest first.
        /// </summary>
        public IList<string> Received
        {
            get { lock (received) return received.ToList(); }
        }

        public void Log(string service, string what)
        {
            string line = DateTime.UtcNow.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " " + service + " " + what;
            lock (received)
                received.Add(line);
            Action<string> handler = Logged;
            if (handler != null)
                handler(line);
        }

        /// <summary>
        /// Gives the request to the services in turn; 404 when none knows its path.
        /// </summary>
        public StandInReply Dispatch(StandInRequest request)
        {
            foreach (IStandInService service in services)
            {
                StandInReply reply = service.Answer(request);
                if (reply != null)
                    return reply;
            }
            Log("-", "unknown " + request.Method + " " + request.Path);
            return StandInReply.Json(404, "{\"error\":{\"code\":404,\"message\":\"Not found\"}}");
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                // The listener was closed.
                return;
            }

            StandInReply reply;
            try
            {
                string body;
                Stream input = context.Request.InputStream;
                // Google's client libraries send their request bodies gzipped.
                if (string.Equals(context.Request.Headers["Content-Encoding"], "gzip", StringComparison.OrdinalIgnoreCase))
                    input = new GZipStream(input, CompressionMode.Decompress);
                using (StreamReader reader = new StreamReader(input, Encoding.UTF8))
                    body = reader.ReadToEnd();
                // The raw path keeps escaped slashes, so a site address in a path segment stays one.
                string rawPath = context.Request.RawUrl.Split('?')[0];
                reply = Dispatch(new StandInRequest
                {
                    Method = context.Request.HttpMethod,
                    Path = rawPath,
                    Query = context.Request.QueryString,
                    Headers = context.Request.Headers,
                    Body = body
                });
            }
            catch (Exception ex)
            {
                Log("-", "error " + ex.Message);
                reply = new StandInReply { Status = 500, ContentType = "text/plain", Body = ex.Message };
            }

            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.StatusCode = reply.Status;
                // No connection is kept: Mono's listener drops one idle for 15 s, and a client that
                // reuses it then fails its request.
                context.Response.KeepAlive = false;
                context.Response.ContentType = reply.ContentType;
                foreach (KeyValuePair<string, string> header in reply.Headers)
                    context.Response.Headers[header.Key] = header.Value;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        /// <summary>
        /// Splits a path into its segments, each one unescaped.
        /// </summary>
        public static string[] Segments(string path)
        {
            return path.Trim('/').Split('/').Select(HttpUtility.UrlDecode).ToArray();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
