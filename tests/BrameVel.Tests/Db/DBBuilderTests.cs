/*
 * The project database on both storages, the local SQLite file and MariaDB on loopback (login from
 * BRAMEVEL_TEST_MYSQL_SERVER, _USER and _PASSWORD, by default the one .ci/run makes): a project is
 * created, a crawl session with its pages and contents is stored, read back and deleted, and the
 * project is renamed and deleted; a project at the older schema is refused without an update and
 * migrated, after a backup, with one. Custom filters and screenshots are stored and read back, and
 * project names are checked by the rules of each storage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB.ProjectNames;
using BrameVel.Spider.DB.ProjectsManagers;
using FluentNHibernate.Cfg;
using NHibernate;
using Xunit;

namespace BrameVel.Tests.Db
{
    /// <summary>
    /// UseStorage sets static DBBuilder properties, so tests that share them must not run in
    /// parallel. The collection prevents that.
    /// </summary>
    [Collection("DBBuilder")]
    public class DBBuilderTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and name
        /// prefix.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "bv-db-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// "bvtest_" plus eight hex digits. Dispose deletes every project whose name starts with
        /// this prefix.
        /// </summary>
        readonly string prefix = "bvtest_" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly DBBuilder db = new DBBuilder();

        /// <summary>
        /// "local" leaves Storage null, which the tests use for the SQLite file under folder. Any
        /// other value selects a MySQL server, from the environment variables or the defaults.
        /// </summary>
        void UseStorage(string storage)
        {
            Directory.CreateDirectory(folder);
            DBBuilder.ProjectsPath = folder;
            DBBuilder.Storage = storage == "local" ? null : new DbAccessConfig
            {
                DbType = DbAccessType.DbServer,
                ServerConfig = new DbAccessServerConfig
                {
                    ServerType = DbAccessServer.MySql,
                    AccessDescriptor = new DbAccessDescriptor
                    {
                        Server = Environment.GetEnvironmentVariable("BRAMEVEL_TEST_MYSQL_SERVER") ?? "127.0.0.1",
                        UserName = Environment.GetEnvironmentVariable("BRAMEVEL_TEST_MYSQL_USER") ?? "bramevel_test",
                        Password = Environment.GetEnvironmentVariable("BRAMEVEL_TEST_MYSQL_PASSWORD") ?? "bramevel_test"
                    }
                }
            };
        }

        /// <summary>
        /// On the storage the test last selected, this deletes each listed project that starts with
        /// the prefix, plus one named exactly the prefix, and then removes the folder.
        /// </summary>
        public void Dispose()
        {
            IProjectsManager pm = db.ProjectsManager;
            foreach (string name in pm.GetProjects().Select(p => p.Name).Where(n => n.StartsWith(prefix)).Concat(new[] { prefix }))
            {
                pm.ProjectName = name;
                pm.Delete();
            }
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// Bytes and ContentLength both hold the UTF-8 length. Because the page is added to the
        /// session's collection, saving the session also saves the page.
        /// </summary>
        static CrawledPage NewPage(CrawlingSession session, string path, EnumPageType type, string content)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(content);
            var page = new CrawledPage
            {
                Session = session,
                Path = path,
                StatusCode = HttpStatusCode.OK,
                ContentType = "text/plain",
                CharacterSet = "utf-8",
                FetchDate = DateTime.Now,
                PageType = type,
                Bytes = bytes.Length,
                ContentLength = bytes.Length,
                CompressedContentTemp = bytes
            };
            session.CrawledPages.Add(page);
            return page;
        }

        /// <summary>
        /// The Stored handler is attached before StoreItem, so an early completion is not missed.
        /// The method then waits up to 180 seconds for the item and for the unsaved count to drop
        /// to zero.
        /// </summary>
        void StoreAndWait(object entity, DBBuilder.StorableItem.StoreOp op)
        {
            var item = new DBBuilder.StorableItem(entity, op);
            var stored = new ManualResetEventSlim();
            item.Stored += (s, e) => stored.Set();
            db.StoreItem(item);
            Assert.True(stored.Wait(TimeSpan.FromSeconds(180)), "the item was not stored");
            SpinWait.SpinUntil(() => DBBuilder.UnsavedItems == 0, TimeSpan.FromSeconds(180));
        }

        [Theory]
        [InlineData("local")]
        [InlineData("mysql")]
        public void Project_StoresSessionPagesAndContents_ThenIsRenamedAndDeleted(string storage)
        {
            UseStorage(storage);
            var events = new List<string>();
            db.ProjectCreated += (s, e) => events.Add("created");
            db.ProjectLoaded += (s, e) => events.Add("loaded");

            // Opening a project name that does not yet exist raises created and then loaded, in
            // that order.
            Assert.True(db.Init(prefix, false));
            Assert.Equal(new[] { "created", "loaded" }, events);

            var session = new CrawlingSession
            {
                StartDate = DateTime.Now,
                BaseUri = "http://site.test/",
                Domain = "site.test",
                SessionName = "first",
                MaxThreads = 1
            };
            CrawledPage robots = NewPage(session, "/robots.txt", EnumPageType.RobotsTxt, "User-agent: *\nDisallow: /private/");
            CrawledPage home = NewPage(session, "/", EnumPageType.Page, "<html><title>Home</title></html>");
            StoreAndWait(session, DBBuilder.StorableItem.StoreOp.Save);
            // Once stored, the page's temporary content buffer has been cleared.
            Assert.Null(home.CompressedContentTemp);

            session.SessionName = "renamed";
            // A second store with UpdateFreeParams carries the new session name.
            StoreAndWait(session, DBBuilder.StorableItem.StoreOp.UpdateFreeParams);

            CrawlingSession read = Assert.Single(db.GetAllCrawlingSessions());
            Assert.Equal("renamed", read.SessionName);
            // Pages are read back in the order they were added to the session.
            Assert.Equal(new[] { "/robots.txt", "/" }, db.GetCrawledPages(read).Select(p => p.Path));
            // Of the two pages, only robots.txt comes back as a bot page, with its text intact.
            CrawledPage bot = Assert.Single(db.GetSessionBotPages(read));
            Assert.Equal("/robots.txt", bot.Path);
            Assert.Equal("User-agent: *\nDisallow: /private/", bot.GetContentText());
            // Called with the robots page's id, 10 and the session id, it returns the contents of
            // both pages keyed by page id.
            Dictionary<int, CrawledPageContent> contents = db.FetchPageContents(robots.Id, 10, read.Id);
            Assert.Equal(new[] { robots.Id, home.Id }, contents.Keys.OrderBy(k => k));
            Assert.Equal("<html><title>Home</title></html>", Encoding.UTF8.GetString(contents[home.Id].GetUncompressedBytes()));

            IProjectsManager pm = db.ProjectsManager;
            // The new name keeps the prefix, so Dispose still finds the project if a later
            // assertion fails.
            Assert.True(pm.Rename(prefix + "b"));
            Assert.Contains(pm.GetProjects(), p => p.Name == prefix + "b");
            // The project is reopened under its new name to check that the session moved with it.
            Assert.True(db.Init(prefix + "b", false));
            read = Assert.Single(db.GetAllCrawlingSessions());
            Assert.Equal("renamed", read.SessionName);
            StoreAndWait(read, DBBuilder.StorableItem.StoreOp.Delete);
            Assert.Empty(db.GetAllCrawlingSessions());
            // Deleting the session also removes its page contents.
            Assert.Empty(db.FetchPageContents(0, 10, read.Id));
            Assert.True(pm.Delete());
            Assert.False(pm.Exists());
            Assert.DoesNotContain(pm.GetProjects(), p => p.Name.StartsWith(prefix));
        }

        [Theory]
        [InlineData("local")]
        [InlineData("mysql")]
        public void CustomFilter_IsStoredWithItsLongRows_AndDeleted(string storage)
        {
            UseStorage(storage);
            Assert.True(db.Init(prefix, false));
            // Description is an empty string rather than null.
            var filter = new CustomFilter { Name = "titles", Description = string.Empty, IsAnd = true };
            // The 3000-character value is the long row, and it must come back at full length on
            // both storages.
            filter.ExpressionList.Add(new ExpressionRow
            {
                Property = QuerableProperty.Title, Operator = ExpressionOperator.Contains, Value = new string('v', 3000), CustomFilter = filter
            });

            StoreAndWait(filter, DBBuilder.StorableItem.StoreOp.Save);
            CustomFilter read = Assert.Single(db.GetAllCustomFilters());
            Assert.Equal(3000, Assert.Single(read.ExpressionList).Value.Length);

            StoreAndWait(read, DBBuilder.StorableItem.StoreOp.Delete);
            Assert.Empty(db.GetAllCustomFilters());
        }

        [Fact]
        public void Screenshots_AreStoredUnderTheirPage_AndTheLatestIsFetched()
        {
            UseStorage("local");
            Assert.True(db.Init(prefix, false));
            // The test project does not reference System.Drawing: bitmaps and sizes are made by name.
            const string drawing = ", System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
            // The full assembly-qualified names let Type.GetType load the types without a
            // compile-time reference.
            Type bitmap = Type.GetType("System.Drawing.Bitmap" + drawing), size = Type.GetType("System.Drawing.Size" + drawing);
            var page = new Uri("http://site.test/a?b=1");
            // A width w gives a w×10 bitmap, a w×10 size and a 2w×20 size for the given page and a
            // one-second time span.
            Func<int, PageScreenshot> shoot = width => (PageScreenshot)typeof(DBBuilder).GetMethod("StoreBitmap").Invoke(db, new[]
            {
                Activator.CreateInstance(bitmap, width, 10), Activator.CreateInstance(size, width, 10),
                Activator.CreateInstance(size, 2 * width, 20), page, TimeSpan.FromSeconds(1)
            });

            shoot(4);
            PageScreenshot latest = shoot(8);

            PageScreenshot fetched = db.FetchScreenshot(page);
            Assert.Equal(latest.Id, fetched.Id);
            // For w = 8: a screenshot width of 8, an original width of 16, a zoom of 8/16 = 50
            // percent. The path keeps the query, and the authority holds the scheme and host.
            Assert.Equal(new object[] { 8, 16, 50, "/a?b=1", "http://site.test" },
                new object[] { fetched.ScreenshotWidth, fetched.OriginalWidth, fetched.ZoomPercentage, fetched.Path, fetched.Authority });
            // The stored data begins with the PNG signature, so the bitmap is saved as PNG.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, fetched.BitmapData.Take(4));
            Assert.Equal(2, db.GetAllScreenshots().Count);
            // The same path without the query has no screenshot, so the lookup returns null.
            Assert.Null(db.FetchScreenshot(new Uri("http://site.test/a")));
        }

        [Fact]
        public void ProjectNames_AreCheckedByTheRulesOfEachStorage()
        {
            // Local names are checked as file names: parentheses and spaces are allowed, but a
            // slash, a trailing dot and the device name lpt1 are refused, and 101 characters is
            // too long.
            IProjectsManager local = new LocalStoreProjectsManager(folder);
            Assert.Equal(NameValidationResult.Valid, local.ValidateName("My site (2)"));
            Assert.Equal(NameValidationResult.Blank, local.ValidateName("  "));
            Assert.Equal(NameValidationResult.InvalidChars, local.ValidateName("a/b"));
            Assert.Equal(NameValidationResult.InvalidChars, local.ValidateName("site."));
            Assert.Equal(NameValidationResult.ReservedWord, local.ValidateName("lpt1"));
            Assert.Equal(NameValidationResult.TooLong, local.ValidateName(new string('a', 101)));

            // Server names follow different rules: the name that was valid locally is refused,
            // MySQL is reserved, and 65 characters is too long.
            IProjectsManager server = new MySqlProjectsManager(new DbAccessDescriptor());
            Assert.Equal(NameValidationResult.InvalidChars, server.ValidateName("My site (2)"));
            Assert.Equal(NameValidationResult.ReservedWord, server.ValidateName("MySQL"));
            Assert.Equal(NameValidationResult.TooLong, server.ValidateName(new string('a', 65)));
        }

        /// <summary>
        /// The older schema is this one less what migration 2.5.3.0 adds.
        /// </summary>
        [Theory]
        [InlineData("local")]
        [InlineData("mysql")]
        public void OldProject_IsRefusedWithoutUpdate_AndMigratedAfterBackupWithIt(string storage)
        {
            UseStorage(storage);
            Assert.True(db.Init(prefix, false));
            IProjectsManager pm = db.ProjectsManager;
            // A raw NHibernate session on the project's database is used to roll the schema back
            // by SQL.
            using (ISessionFactory factory = Fluently.Configure().Database(pm.GetNHibernateConfigurer()).BuildSessionFactory())
            using (ISession s = factory.OpenSession())
            {
                // Both columns are dropped, and the VersionInfo row for version 2050300 is
                // deleted, so the project reads as the older schema.
                s.CreateSQLQuery("ALTER TABLE CrawledPage DROP COLUMN UrlInspection").ExecuteUpdate();
                s.CreateSQLQuery("ALTER TABLE CrawledPage DROP COLUMN IndexingAPI").ExecuteUpdate();
                s.CreateSQLQuery("DELETE FROM VersionInfo WHERE Version = 2050300").ExecuteUpdate();
            }
            var events = new List<string>();
            db.ProjectBackedUp += (s, e) => events.Add("backedup");
            db.ProjectUpdated += (s, e) => events.Add("updated");

            // Without permission to update, Init refuses the project and raises no event.
            Assert.False(db.Init(prefix, false));
            Assert.Empty(events);

            // With permission to update, the backup comes before the update.
            Assert.True(db.Init(prefix, true));
            Assert.Equal(new[] { "backedup", "updated" }, events);
            // The backup's name contains the prefix and an underscore. It is a project on the
            // server, or a .bak file in the folder for local storage.
            Assert.Contains(pm.GetProjects().Select(p => p.Name).Concat(Directory.GetFiles(folder, "*.bak")), n => n.Contains(prefix + "_"));
            var session = new CrawlingSession { StartDate = DateTime.Now, BaseUri = "http://site.test/", Domain = "site.test", MaxThreads = 1 };
            CrawledPage robots = NewPage(session, "/robots.txt", EnumPageType.RobotsTxt, "User-agent: *");
            StoreAndWait(session, DBBuilder.StorableItem.StoreOp.Save);
            // A 2000-character value in a column the migration restored shows that the migrated
            // table takes it again.
            robots.UrlInspection = new string('j', 2000);
            StoreAndWait(robots, DBBuilder.StorableItem.StoreOp.Update);
            Assert.Equal(robots.UrlInspection, Assert.Single(db.GetSessionBotPages(session)).UrlInspection);
        }
    }
}
