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
    /// <summary>
    /// An xUnit class fixture: each test class that takes it gets one instance, built before its
    /// first test and disposed after its last. The constructor serves the site, crawls it into a
    /// fresh project and blocks until the crawl is stored. Every test then reads the same Session
    /// and Pages.
    /// </summary>
    public sealed class CrawledSite : IDisposable
    {
        /// <summary>
        /// Four sentences, each ending in a full stop, with no other sentence-ending marks.
        /// </summary>
        public const string EnglishText =
            "The weather was fine this morning, so we walked along the river to the old market. " +
            "People were selling fresh bread and cheese, and the children played near the fountain. " +
            "After lunch we visited the museum, which shows the history of the town and the lives of the workers who built the bridge. " +
            "In the evening we had dinner with our friends and talked about their new house and their garden.";

        /// <summary>
        /// Three sentences of Italian prose, each ending in a full stop.
        /// </summary>
        public const string ItalianText =
            "Questa mattina il tempo era bello, così abbiamo camminato lungo il fiume fino al vecchio mercato. " +
            "La gente vendeva pane fresco e formaggio, e i bambini giocavano vicino alla fontana. " +
            "Dopo pranzo abbiamo visitato il museo, che racconta la storia della città e la vita degli operai.";

        private readonly TestSite site = new TestSite();
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) gives each fixture its own temp folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bv-bl-" + Guid.NewGuid().ToString("N"));
        private readonly DBBuilder db = new DBBuilder();

        public Uri Root { get; private set; }
        public CrawlingSession Session { get; private set; }
        public List<CrawledPage> Pages { get; private set; }

        public CrawledSite()
        {
            Root = site.Root;

            Directory.CreateDirectory(folder);
            // These are static, so they change every DBBuilder in the process. They are set before
            // Init, and the shared test collection keeps other classes from running in between.
            DBBuilder.ProjectsPath = folder;
            DBBuilder.Storage = null;
            // The project name "bltest" must match the one Dispose deletes.
            Assert.True(db.Init("bltest", false));
            // The cast is needed to reach the DBBuilder property, so the crawl writes into this
            // fixture's project rather than another.
            var crawler = (SiteCrawler)IocContainer.GetSiteCrawler();
            crawler.DBBuilder = db;
            var p = CrawlingSessionParameters.CreateGeneric(Root);
            p.CrawlExternalLinks = false;
            p.UseCompression = false;
            crawler.CrawlSite(p);
            // Polls until the static unsaved-item count reaches zero and exactly one session
            // exists. If 180 seconds pass first, the assertion throws and the fixture, and so each
            // test of the class, fails.
            Assert.True(SpinWait.SpinUntil(() => DBBuilder.UnsavedItems == 0 && db.GetAllCrawlingSessions().Count == 1, TimeSpan.FromSeconds(180)));
            Session = db.GetAllCrawlingSessions().Single();
            Pages = db.GetCrawledPages(Session);
        }

        /// <summary>
        /// Single throws when no page, or more than one page, has this exact path; == compares
        /// ordinally and case-sensitively.
        /// </summary>
        public CrawledPage Page(string path)
        {
            return Pages.Single(x => x.Path == path);
        }

        /// <summary>
        /// The site is stopped first, then the project named in the constructor is deleted, then
        /// the temp folder is removed recursively.
        /// </summary>
        public void Dispose()
        {
            site.Dispose();
            var pm = db.ProjectsManager;
            pm.ProjectName = "bltest";
            pm.Delete();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
