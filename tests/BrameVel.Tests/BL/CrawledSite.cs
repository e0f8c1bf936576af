/*
 * A small site served on 127.0.0.1, crawled into a local project database as the program does;
 * the BL tests read the stored session and pages back and run their jobs on them. The project
 * database is process-wide state, so these tests share the DBBuilder tests' collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using Xunit;

namespace BrameVel.Tests.BL
{
    public sealed class CrawledSite : IDisposable
    {
        public const string EnglishText =
            "The weather was fine this morning, so we walked along the river to the old market. " +
            "People were selling fresh bread and cheese, and the children played near the fountain. " +
            "After lunch we visited the museum, which shows the history of the town and the lives of the workers who built the bridge. " +
            "In the evening we had dinner with our friends and talked about their new house and their garden.";

        public const string ItalianText =
            "Questa mattina il tempo era bello, così abbiamo camminato lungo il fiume fino al vecchio mercato. " +
            "La gente vendeva pane fresco e formaggio, e i bambini giocavano vicino alla fontana. " +
            "Dopo pranzo abbiamo visitato il museo, che racconta la storia della città e la vita degli operai.";

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bv-bl-" + Guid.NewGuid().ToString("N"));
        private readonly DBBuilder db = new DBBuilder();

        public Uri Root { get; private set; }
        public CrawlingSession Session { get; private set; }
        public List<CrawledPage> Pages { get; private set; }

        public CrawledSite()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = new Uri("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add(Root.ToString());
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            Directory.CreateDirectory(folder);
            DBBuilder.ProjectsPath = folder;
            DBBuilder.Storage = null;
            Assert.True(db.Init("bltest", false));
            var crawler = (SiteCrawler)IocContainer.GetSiteCrawler();
            crawler.DBBuilder = db;
            var p = CrawlingSessionParameters.CreateGeneric(Root);
            p.CrawlExternalLinks = false;
            p.UseCompression = false;
            crawler.CrawlSite(p);
            Assert.True(SpinWait.SpinUntil(() => DBBuilder.UnsavedItems == 0 && db.GetAllCrawlingSessions().Count == 1, TimeSpan.FromSeconds(30)));
            Session = db.GetAllCrawlingSessions().Single();
            Pages = db.GetCrawledPages(Session);
        }

        public CrawledPage Page(string path)
        {
            return Pages.Single(x => x.Path == path);
        }

        public void Dispose()
        {
            listener.Close();
            var pm = db.ProjectsManager;
            pm.ProjectName = "bltest";
            pm.Delete();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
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
                        "<h1>Home</h1><p>" + EnglishText + "</p>" +
                        "<a href=\"/it\">italiano</a> <a href=\"/dup\">dup</a> <a href=\"/missing\">m</a> <a href=\"/private\">p</a> <a href=\"/moved\">moved</a> <a href=\"/UPPER.html?a=&b=1\">u</a> " +
                        "<img src=\"/logo.png\" alt=\"logo\" width=\"2\" height=\"2\"> <img src=\"/missing.png\">");
                case "/it":
                    return Html("<title>Casa</title>" +
                                "<link rel=\"alternate\" hreflang=\"it\" href=\"" + Root + "it\">" +
                                "<link rel=\"alternate\" hreflang=\"en\" href=\"" + Root + "\">",
                        "<h1>Casa</h1><p>" + ItalianText + "</p><a href=\"/\">home</a>");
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
}
