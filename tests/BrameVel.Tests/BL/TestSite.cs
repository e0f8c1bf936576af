/*
 * The small site that the tests crawl, served on 127.0.0.1 from a free port: a home page with an
 * Italian twin (hreflang both ways), a page sharing the home title, an upper-case file name with a
 * canonical elsewhere, a redirect loop, a 404 page and image, a robots.txt Disallow and an image.
 * A test that needs other pages hands its own responder to the constructor; each request is
 * answered on a pool thread, so a page that waits holds no other.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BrameVel.Tests.BL
{
    public sealed class TestSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Action<HttpListenerContext> respond;

        public Uri Root { get; private set; }

        /// <summary>The site's own pages.</summary>
        public TestSite()
        {
            respond = ServePage;
            Start();
        }

        /// <summary>A site whose requests the responder answers; it writes and closes the response.</summary>
        public TestSite(Action<HttpListenerContext> respond)
        {
            this.respond = respond;
            Start();
        }

        private void Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = new Uri("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add(Root.ToString());
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static string Html(string head, string body)
        {
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\">" + head + "</head><body>" + body + "</body></html>";
        }

        private string Respond(string path, HttpListenerResponse response, ref string type, ref byte[] bytes)
        {
            switch (path)
            {
                case "/robots.txt":
                    type = "text/plain";
                    return "User-agent: *\nDisallow: /private\n";
                case "/":
                    return Html("<title>Home</title><meta name=\"description\" content=\"Our home page\">" +
                                "<link rel=\"alternate\" hreflang=\"en\" href=\"" + Root + "\">" +
                                "<link rel=\"alternate\" hreflang=\"it\" href=\"" + Root + "it\">",
                        "<h1>Home</h1><p>" + CrawledSite.EnglishText + "</p>" +
                        "<a href=\"/it\">italiano</a> <a href=\"/dup\">dup</a> <a href=\"/missing\">m</a> <a href=\"/private\">p</a> <a href=\"/moved\">moved</a> <a href=\"/UPPER.html?a=&b=1\">u</a> " +
                        "<img src=\"/logo.png\" alt=\"logo\" width=\"2\" height=\"2\"> <img src=\"/missing.png\">");
                case "/it":
                    return Html("<title>Casa</title>" +
                                "<link rel=\"alternate\" hreflang=\"it\" href=\"" + Root + "it\">" +
                                "<link rel=\"alternate\" hreflang=\"en\" href=\"" + Root + "\">",
                        "<h1>Casa</h1><p>" + CrawledSite.ItalianText + "</p><a href=\"/\">home</a>");
                case "/dup":
                    return Html("<title>Home</title>", "<h1>Copy</h1><h1>Second</h1><p>Short text.</p><a href=\"/\">home</a>");
                case "/UPPER.html":
                    return Html("<title>Upper</title><link rel=\"canonical\" href=\"" + Root + "\">", "<p>Upper</p>");
                case "/moved":
                case "/back":
                    // a redirect loop: /moved -> /back -> /moved
                    response.StatusCode = path == "/moved" ? 302 : 301;
                    response.RedirectLocation = path == "/moved" ? "/back" : "/moved";
                    return "";
                case "/logo.png":
                    type = "image/png";
                    bytes = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };
                    return null;
                case "/missing.png":
                    type = "image/png";
                    response.StatusCode = 404;
                    return "";
                default:
                    response.StatusCode = 404;
                    return Html("<title>Not found</title>", "not here");
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    // a client that went away must not end the test run; no connection is kept
                    // (Mono's listener drops one idle for 15 s, and a client reusing it then fails)
                    try { context.Response.KeepAlive = false; respond(context); }
                    catch (Exception) { }
                });
            }
        }

        private void ServePage(HttpListenerContext context)
        {
            var response = context.Response;
            string type = "text/html; charset=utf-8";
            byte[] bytes = null;
            string body = Respond(context.Request.Url.AbsolutePath, response, ref type, ref bytes);
            bytes = bytes ?? Encoding.UTF8.GetBytes(body ?? "");
            response.ContentType = type;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
