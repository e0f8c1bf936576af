/*
 * Gateway to the current project's database. Init opens the project through the projects manager
 * of the chosen storage: a new project gets its tables from the FluentNHibernate maps, an old one
 * is backed up and migrated (FluentMigrator, VersionMigration) only when an update is forced. The
 * NHibernate session factory and the project are shared by every instance, so `new DBBuilder()`
 * reads the project that the application loaded. StoreItem queues writes for one background
 * thread; UnsavedItems counts those not yet written.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using FluentMigrator;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Announcers;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Runner.Processors;
using FluentNHibernate.Cfg;
using log4net;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Tool.hbm2ddl;
using BrameVel.Core.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.DB.Migrations;
using BrameVel.Spider.DB.ProjectsManagers;

namespace BrameVel.Spider.DB
{
    public class DBBuilder
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DBBuilder));
        private static readonly object initLock = new object();
        private static readonly BlockingCollection<StorableItem> saveQueue = new BlockingCollection<StorableItem>();
        private static Thread saver;
        private static int unsavedItems;
        private static ISessionFactory sessionFactory;
        private static IProjectsManager projectsManager;
        private static DbAccessConfig storage;
        private static string projectsPath;

        public event EventHandler ProjectCreating;
        public event EventHandler ProjectCreated;
        public event EventHandler ProjectLoading;
        public event EventHandler ProjectLoaded;
        public event EventHandler ProjectUpdating;
        public event EventHandler ProjectUpdated;
        public event EventHandler ProjectBackingUp;
        public event EventHandler ProjectBackedUp;

        /// <summary>
        /// Where projects are kept (AppState.Storage); null means the local store. Setting it drops
        /// the projects manager, so the next use builds one for the new storage.
        /// </summary>
        public static DbAccessConfig Storage
        {
            get { return storage; }
            set { lock (initLock) { storage = value; projectsManager = null; } }
        }

        /// <summary>
        /// The local store's folder (AppState.CustomProjectPath); empty means GetDbProjectsPath().
        /// </summary>
        public static string ProjectsPath
        {
            get { return projectsPath; }
            set { lock (initLock) { projectsPath = value; projectsManager = null; } }
        }

        /// <summary>
        /// Items given to StoreItem and not written yet.
        /// </summary>
        public static int UnsavedItems
        {
            get { return unsavedItems; }
        }

        /// <summary>
        /// The user's data folder of the program; the help program's IPC folder lies in it too.
        /// </summary>
        public static string GetUserAppDataApplicationPath()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(Path.Combine(appData, Consts.ProducerDir), Consts.ApplicationDir);
        }

        public static string GetDbProjectsPath()
        {
            return Path.Combine(GetUserAppDataApplicationPath(), "Projects");
        }

        public IProjectsManager ProjectsManager
        {
            get
            {
                lock (initLock)
                {
                    if (projectsManager == null)
                    {
                        if (storage != null && storage.DbType == DbAccessType.DbServer)
                            projectsManager = new MySqlProjectsManager(storage.ServerConfig.AccessDescriptor);
                        else
                            projectsManager = new LocalStoreProjectsManager(string.IsNullOrWhiteSpace(projectsPath) ? GetDbProjectsPath() : projectsPath);
                    }
                    return projectsManager;
                }
            }
        }

        /// <summary>
        /// Opens the project, creating it when it does not exist. False, with nothing changed, when
        /// the project's schema is older than the program's and forceUpdate is false; with
        /// forceUpdate the project is backed up and migrated first. Writes still queued for the
        /// project loaded before are finished first.
        /// </summary>
        public bool Init(string prjName, bool forceUpdate)
        {
            while (UnsavedItems != 0)
                Thread.Sleep(50);
            lock (initLock)
            {
                IProjectsManager pm = ProjectsManager;
                string oldName = pm.ProjectName;
                pm.ProjectName = prjName;
                bool isNew = !pm.Exists();
                if (isNew)
                {
                    Raise(ProjectCreating);
                    pm.Create();
                }
                else if (!IsUpToDate(pm))
                {
                    if (!forceUpdate)
                    {
                        pm.ProjectName = oldName;
                        return false;
                    }
                    Raise(ProjectBackingUp);
                    pm.Backup();
                    Raise(ProjectBackedUp);
                    Raise(ProjectUpdating);
                    MigrateUp(pm);
                    Raise(ProjectUpdated);
                }

                Raise(ProjectLoading);
                var cfg = Fluently.Configure()
                    .Database(pm.GetNHibernateConfigurer())
                    .Mappings(m => m.FluentMappings.AddFromAssemblyOf<DBBuilder>())
                    .BuildConfiguration();
                if (isNew)
                {
                    new SchemaExport(cfg).Create(false, true);
                    MigrateUp(pm);
                    Raise(ProjectCreated);
                }
                if (sessionFactory != null)
                    sessionFactory.Dispose();
                sessionFactory = cfg.BuildSessionFactory();
                Raise(ProjectLoaded);
                return true;
            }
        }

        /// <summary>
        /// Queues the item for the background writer; its Stored event is raised once it is written.
        /// </summary>
        public void StoreItem(StorableItem item)
        {
            Interlocked.Increment(ref unsavedItems);
            lock (saveQueue)
            {
                if (saver == null)
                {
                    saver = new Thread(SaveLoop) { IsBackground = true, Name = "DBBuilder save queue" };
                    saver.Start();
                }
            }
            saveQueue.Add(item);
        }

        public List<CrawlingSession> GetAllCrawlingSessions()
        {
            using (ISession s = OpenSession())
                return s.Query<CrawlingSession>().OrderBy(x => x.Id).ToList();
        }

        /// <summary>
        /// All the session's pages, in the order they were stored.
        /// </summary>
        public List<CrawledPage> GetCrawledPages(CrawlingSession session)
        {
            using (ISession s = OpenSession())
                return s.Query<CrawledPage>().Where(p => p.Session.Id == session.Id).OrderBy(p => p.Id).ToList();
        }

        public List<CustomFilter> GetAllCustomFilters()
        {
            using (ISession s = OpenSession())
                return s.Query<CustomFilter>().OrderBy(x => x.Id).ToList();
        }

        public List<ExpressionsSet> GetAllExpressionsSets()
        {
            using (ISession s = OpenSession())
                return s.Query<ExpressionsSet>().OrderBy(x => x.Id).ToList();
        }

        public List<PageScreenshot> GetAllScreenshots()
        {
            using (ISession s = OpenSession())
                return s.Query<PageScreenshot>().OrderBy(x => x.Id).ToList();
        }

        /// <summary>
        /// The session's robots.txt pages, in the order they were stored.
        /// </summary>
        public List<CrawledPage> GetSessionBotPages(CrawlingSession session)
        {
            using (ISession s = OpenSession())
                return s.Query<CrawledPage>()
                    .Where(p => p.Session.Id == session.Id && p.PageType == EnumPageType.RobotsTxt)
                    .OrderBy(p => p.Id).ToList();
        }

        public CrawledPageContent FetchPageContent(int pageId)
        {
            using (ISession s = OpenSession())
                return s.Get<CrawledPageContent>(pageId);
        }

        /// <summary>
        /// At most top contents of the session's pages, from pageId upwards, keyed by page id.
        /// </summary>
        public Dictionary<int, CrawledPageContent> FetchPageContents(int pageId, int top, int sessionId)
        {
            using (ISession s = OpenSession())
                return s.Query<CrawledPageContent>()
                    .Where(c => c.Session_id == sessionId && c.Id >= pageId)
                    .OrderBy(c => c.Id).Take(top)
                    .ToDictionary(c => c.Id);
        }

        /// <summary>
        /// The latest screenshot of the page, or null.
        /// </summary>
        public PageScreenshot FetchScreenshot(Uri uri)
        {
            string authority = uri.GetLeftPart(UriPartial.Authority);
            string path = uri.PathAndQuery;
            using (ISession s = OpenSession())
                return s.Query<PageScreenshot>()
                    .Where(x => x.PageLocator.Path == path && x.PageLocator.DomainAuthority.Name == authority)
                    .OrderByDescending(x => x.FetchDate).ThenByDescending(x => x.Id)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Stores the bitmap as PNG under the page's domain, authority and path, adding those that
        /// are not stored yet, and returns the new record.
        /// </summary>
        public PageScreenshot StoreBitmap(Bitmap bitmap, Size size, Size htmlFullSize, Uri uri, TimeSpan fetchTime)
        {
            byte[] data;
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                data = ms.ToArray();
            }
            var shot = new PageScreenshot
            {
                FetchDate = DateTime.Now,
                FetchTime = fetchTime,
                BitmapData = data,
                ImgFormat = "PNG",
                NBytes = data.Length,
                ZoomPercentage = htmlFullSize.Width > 0 ? size.Width * 100 / htmlFullSize.Width : 100,
                OriginalWidth = htmlFullSize.Width,
                OriginalHeight = htmlFullSize.Height,
                ScreenshotWidth = size.Width,
                ScreenshotHeight = size.Height
            };
            string authority = uri.GetLeftPart(UriPartial.Authority);
            string path = uri.PathAndQuery;
            using (ISession s = OpenSession())
            using (ITransaction tx = s.BeginTransaction())
            {
                WebPageLocator locator = s.Query<WebPageLocator>()
                    .FirstOrDefault(l => l.Path == path && l.DomainAuthority.Name == authority);
                if (locator == null)
                {
                    WebDomainAuthority auth = s.Query<WebDomainAuthority>().FirstOrDefault(a => a.Name == authority);
                    if (auth == null)
                    {
                        string domainName = LinkHelper.GetDomainFromUri(uri);
                        WebDomain domain = s.Query<WebDomain>().FirstOrDefault(d => d.Name == domainName)
                            ?? new WebDomain { Name = domainName };
                        auth = new WebDomainAuthority { Name = authority };
                        domain.AddAuthority(auth);
                        s.SaveOrUpdate(domain);
                    }
                    locator = new WebPageLocator { Path = path };
                    auth.AddPageLocator(locator);
                    s.SaveOrUpdate(auth);
                }
                locator.AddPageScreenshot(shot);
                s.Save(shot);
                tx.Commit();
            }
            return shot;
        }

        private static ISession OpenSession()
        {
            ISessionFactory factory = sessionFactory;
            if (factory == null)
                throw new InvalidOperationException("No project is loaded: call DBBuilder.Init first.");
            return factory.OpenSession();
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private static IMigrationProcessor CreateProcessor(IProjectsManager pm)
        {
            return pm.GetMigrationProcessorFactory().Create(pm.GetConnectionStringForMigration(), new NullAnnouncer(), new ProcessorOptions());
        }

        /// <summary>
        /// True when every VersionMigration of this assembly is recorded in the VersionInfo table.
        /// </summary>
        private static bool IsUpToDate(IProjectsManager pm)
        {
            using (IMigrationProcessor processor = CreateProcessor(pm))
            {
                if (!processor.TableExists(null, "VersionInfo"))
                    return false;
                DataTable rows = processor.Read("SELECT Version FROM VersionInfo").Tables[0];
                var applied = new HashSet<long>(rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0], CultureInfo.InvariantCulture)));
                return typeof(DBBuilder).Assembly.GetTypes()
                    .SelectMany(t => t.GetCustomAttributes(typeof(VersionMigrationAttribute), false))
                    .All(a => applied.Contains(((MigrationAttribute)a).Version));
            }
        }

        private static void MigrateUp(IProjectsManager pm)
        {
            using (IMigrationProcessor processor = CreateProcessor(pm))
            {
                var context = new RunnerContext(new NullAnnouncer()) { Namespace = typeof(Migration_02_05_03).Namespace };
                new MigrationRunner(typeof(DBBuilder).Assembly, context, processor).MigrateUp(true);
            }
        }

        private static void SaveLoop()
        {
            foreach (StorableItem item in saveQueue.GetConsumingEnumerable())
            {
                try
                {
                    Store(item);
                    item.OnStored();
                }
                catch (Exception ex)
                {
                    log.Error("The item could not be stored: " + item.Entity, ex);
                }
                finally
                {
                    Interlocked.Decrement(ref unsavedItems);
                }
            }
        }

        /// <summary>
        /// Save writes a session with all its pages, or a single page, and each page's content held
        /// in CompressedContentTemp, which is dropped once written. UpdateFreeParams writes only
        /// what the user may change after the crawl: the session name. Deleting a session deletes
        /// its pages and their contents too.
        /// </summary>
        private static void Store(StorableItem item)
        {
            var written = new List<CrawledPage>();
            using (ISession s = OpenSession())
            using (ITransaction tx = s.BeginTransaction())
            {
                var session = item.Entity as CrawlingSession;
                var page = item.Entity as CrawledPage;
                switch (item.Op)
                {
                    case StorableItem.StoreOp.Save:
                        if (session != null)
                        {
                            s.SaveOrUpdate(session);
                            List<CrawledPage> pages = session.CrawledPages.ToList();
                            for (int i = 0; i < pages.Count; i++)
                            {
                                SavePage(s, pages[i], session, written);
                                // A large crawl is written in slices, so the unit of work stays small.
                                if (i % 500 == 499)
                                {
                                    s.Flush();
                                    s.Clear();
                                }
                            }
                        }
                        else if (page != null)
                            SavePage(s, page, page.Session, written);
                        else
                            s.SaveOrUpdate(item.Entity);
                        break;
                    case StorableItem.StoreOp.Update:
                        s.Update(item.Entity);
                        break;
                    case StorableItem.StoreOp.Delete:
                        if (session != null)
                        {
                            // Contents have no key to their session row, so they go by its id.
                            s.CreateQuery("delete CrawledPageContent where Session_id = :id").SetParameter("id", session.Id).ExecuteUpdate();
                            s.CreateQuery("delete CrawledPage where Session.Id = :id").SetParameter("id", session.Id).ExecuteUpdate();
                            s.CreateQuery("delete CrawlingSession where Id = :id").SetParameter("id", session.Id).ExecuteUpdate();
                        }
                        else
                            s.Delete(item.Entity);
                        break;
                    case StorableItem.StoreOp.UpdateFreeParams:
                        s.CreateQuery("update CrawlingSession set SessionName = :name where Id = :id")
                            .SetParameter("name", session.SessionName)
                            .SetParameter("id", session.Id)
                            .ExecuteUpdate();
                        break;
                }
                tx.Commit();
            }
            foreach (CrawledPage p in written)
            {
                p.CompressedContentTemp = null;
                p.CompressedContentStored = true;
            }
        }

        private static void SavePage(ISession s, CrawledPage page, CrawlingSession session, List<CrawledPage> written)
        {
            if (page.Session == null)
                page.Session = session;
            byte[] compressed = Compression.Compress(page.CompressedContentTemp);
            if (compressed != null)
                page.BytesCompressed = compressed.Length;
            bool isNew = page.Id == 0;
            s.SaveOrUpdate(page);
            if (compressed == null)
                return;
            var content = new CrawledPageContent { Id = page.Id, Session_id = page.Session.Id, CompressedContent = compressed };
            // The content's id is the page's, so only a page stored before may have one already.
            if (isNew)
                s.Save(content);
            else
                s.SaveOrUpdate(content);
            written.Add(page);
        }

        /// <summary>
        /// An entity (a crawling session, a page, or another mapped entity) with what to do with it.
        /// </summary>
        public class StorableItem
        {
            public enum StoreOp
            {
                Save,
                Update,
                UpdateFreeParams,
                Delete
            }

            public StorableItem(object entity, StoreOp op)
            {
                Entity = entity;
                Op = op;
            }

            internal object Entity { get; private set; }
            internal StoreOp Op { get; private set; }

            /// <summary>
            /// Raised on the writer thread once the item is written.
            /// </summary>
            public event EventHandler Stored;

            /// <summary>
            /// The crawling session stored, or the session of the page stored.
            /// </summary>
            public CrawlingSession Session
            {
                get
                {
                    var page = Entity as CrawledPage;
                    return page != null ? page.Session : Entity as CrawlingSession;
                }
            }

            internal void OnStored()
            {
                var handler = Stored;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }
    }
}
