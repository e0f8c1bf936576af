/*
 * The crawl engine. CrawlSite takes the settings and seeds a queue with the start URL, or with the
 * URLs of a sitemap, of the sitemaps robots.txt names, or of a list. It then runs MaxThreads
 * workers until the queue runs dry, the URL limit is reached or Stop is called, and returns. Each
 * worker takes a URL, checks it against robots.txt and the user's disallow paths, waits for the
 * crawl delay, fetches and parses it with a SiteDataGatherer and queues the links found one level
 * deeper. Every result, redirect hops and URLs left unexplored included, becomes a CrawledPage of
 * the CrawlingSession and is announced through FetchedList. At the end the session is handed to
 * DBBuilder and Completed carries the summary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using BrameVel.Spider.DataStructures;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;

namespace BrameVel.Spider
{
    /// <summary>
    /// Runs one crawl per CrawlSite call, sharing its queue, visited keys, counters and session
    /// among MaxThreads worker threads. Counters are changed with Interlocked, and the dequeue
    /// decision and the crawl-delay slot are taken under sync.
    /// </summary>
    public class SiteCrawler : ISiteCrawler
    {
        private readonly ITimeProvider timeProvider;
        /// <summary>
        /// Guards busyWorkers, the limit test that comes before each dequeue, and nextRequestTime,
        /// so that workers reserve queue items and request slots one at a time.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Starts set. Pause resets it so that every worker blocks at the top of its loop. Resume
        /// and Stop set it again.
        /// </summary>
        private readonly ManualResetEvent running = new ManualResetEvent(true);
        /// <summary>
        /// Set only by Stop. A worker waiting out the crawl delay waits on it, so a stop cuts a
        /// long delay short instead of letting the worker sleep through it.
        /// </summary>
        private readonly ManualResetEvent stopSignal = new ManualResetEvent(false);
        private readonly Stopwatch stopwatch = new Stopwatch();
        private CrawlingSessionParameters crawlParams;
        private QueueFastContains queue;
        /// <summary>
        /// Keys, from GetUriKey with authority, of every URL claimed or already read: pages,
        /// redirect hops, robots.txt files and sitemaps. Process claims a key with TryAdd, so each
        /// key is fetched at most once even when it was queued twice.
        /// </summary>
        private ConcurrentDictionary<string, string> visitedUrls;
        /// <summary>
        /// Not read here; it is handed to every worker's gatherer.
        /// </summary>
        private ConcurrentDictionary<string, string> visitingUrls;
        /// <summary>
        /// Starts empty with a case-insensitive comparer. The AdmHosts setter replaces the whole
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> admHosts = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        private DBBuilder dbBuilder;
        /// <summary>
        /// Volatile because workers read it outside any lock at the top of each loop and after each
        /// crawl-delay wait.
        /// </summary>
        private volatile bool stopRequested;
        private volatile CrawlerStatusEnum status = CrawlerStatusEnum.NotStarted;
        /// <summary>
        /// Set to QueueCompleted when the crawl starts. It is overwritten when the URL limit is
        /// reached, when the start URL is refused by robots.txt or when an exception escapes
        /// seeding, and Finish replaces it with StoppedByUser after a stop.
        /// </summary>
        private CompletionReason completionReason;
        private int fetchedPages;
        private int fetchedImages;
        private int totalHttpRequests;
        /// <summary>
        /// Raised once per CrawledPage recorded, so it numbers the session's entries in recording
        /// order. Enqueue also copies its current value into each queued item.
        /// </summary>
        private int crawlProgressive;
        /// <summary>
        /// The number of workers holding a dequeued item. It counts against the URL limit, so items
        /// in flight reserve their place before they are fetched.
        /// </summary>
        private int busyWorkers;
        /// <summary>
        /// The sum of the fetch times of every page and redirect hop. With several workers this can
        /// exceed the elapsed time.
        /// </summary>
        private long fetchingTicks;
        /// <summary>
        /// The UTC time before which no worker may start its next request. It starts at
        /// DateTime.MinValue, so the first request never waits.
        /// </summary>
        private DateTime nextRequestTime;

        public SiteCrawler(ITimeProvider timeProvider)
        {
            this.timeProvider = timeProvider;
        }

        /// <summary>
        /// The key under which the crawl tells pages apart: GetUriKey of QueryStringCollection
        /// (path and normalized query) plus a "#!" fragment, preceded, withAuthority, by scheme,
        /// host and port, so that it reads as an absolute URL.
        /// </summary>
        public static string GetUriKey(Uri uri, string[] paramsToSkip, bool withAuthority)
        {
            // A null paramsToSkip is treated as an empty list.
            string key = QueryStringCollection.GetUriKey(uri, paramsToSkip ?? new string[0]);
            // Only hashbang fragments tell pages apart. Under this rule "/a#top" and "/a" share
            // one key, while "/a#!x" gets a key of its own.
            if (uri.Fragment.StartsWith("#!", StringComparison.Ordinal))
                key += uri.Fragment;
            // GetLeftPart gives scheme, host and port, with a default port left out.
            return withAuthority ? uri.GetLeftPart(UriPartial.Authority) + key : key;
        }

        #region ISiteCrawler state

        public CrawlerStatusEnum CrawlerStatus { get { return status; } }

        public TimeSpan ElapsedTime { get { return stopwatch.Elapsed; } }

        public TimeSpan AppliedCrawlDelay { get; private set; }

        public int FetchedPages { get { return fetchedPages; } }

        public int FetchedImages { get { return fetchedImages; } }

        /// <summary>
        /// Only fetched pages and images count against MaximumNumberOfUrls. Sitemaps count as
        /// pages, while robots.txt files, redirect hops and blocked URLs are recorded without
        /// counting.
        /// </summary>
        public int FetchedItemsConsumingLimit { get { return fetchedPages + fetchedImages; } }

        public int TotalHttpRequests { get { return totalHttpRequests; } }

        public int TotalItems
        {
            get
            {
                // The property is copied once, so a session replaced during the call cannot be
                // read half way through.
                var session = CrawlingSession;
                if (session == null)
                    return 0;
                // Locked because workers and the robots.txt handler add pages concurrently. Record
                // takes the same lock. The count includes hops and unexplored URLs.
                lock (session.CrawledPages) return session.CrawledPages.Count;
            }
        }

        public int CrawlProgressive { get { return crawlProgressive; } }

        /// <summary>
        /// False until the first CrawlSite call creates the queue.
        /// </summary>
        public bool QueuedUrlsDefined { get { return queue != null; } }

        public int QueuedUrls { get { return queue != null ? queue.Count : 0; } }

        public int MaxRequests { get { return crawlParams != null ? crawlParams.MaximumNumberOfUrls : 0; } }

        /// <summary>
        /// Set it before CrawlSite to reuse one bag, and so its already fetched files. When it is
        /// left null, CrawlSite creates a bag.
        /// </summary>
        public RobotsTxtBag ItsRobotsTxtBag { get; set; }

        /// <summary>
        /// A session set before CrawlSite is used as given. Only a session that CrawlSite creates
        /// itself is decorated with the crawl parameters.
        /// </summary>
        public CrawlingSession CrawlingSession { get; set; }

        public string[] ParamsToSkip { get; set; }

        public string[] ExtensionsToSkip { get; set; }

        /// <summary>
        /// Where the session is stored when the crawl ends; with none, it is not stored.
        /// </summary>
        public DBBuilder DBBuilder { set { dbBuilder = value; } }

        /// <summary>
        /// The hosts of the user's administered sites. Only on those (and on this machine) do the
        /// options that bend the site's rules apply: ignoring robots.txt and nofollow, and a crawl
        /// delay shorter than robots.txt asks for.
        /// </summary>
        public Dictionary<string, string> AdmHosts { set { admHosts = value ?? new Dictionary<string, string>(); } }

        #endregion

        #region Commands

        public void Stop()
        {
            // The flag is set before either event, so any worker woken by them sees it at once.
            stopRequested = true;
            stopSignal.Set();
            // Wakes paused workers so they can see the flag and return instead of staying blocked.
            running.Set();
        }

        public void Pause()
        {
            // Pausing is only possible from Crawling. Workers finish the item they hold and block
            // before taking another.
            if (status != CrawlerStatusEnum.Crawling)
                return;
            running.Reset();
            status = CrawlerStatusEnum.Paused;
            Raise(Paused, EventArgs.Empty);
        }

        public void Resume()
        {
            // Does nothing unless the crawler is paused, so Resume before Pause raises no event.
            if (status != CrawlerStatusEnum.Paused)
                return;
            status = CrawlerStatusEnum.Crawling;
            running.Set();
            Raise(Resumed, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the whole crawl on the calling thread (and MaxThreads workers) and returns when it
        /// has ended. Throws CrawlingException when the settings name nothing to crawl.
        /// </summary>
        public void CrawlSite(CrawlingSessionParameters crawlParams)
        {
            // A crawl needs either a start URL or a non-empty list. Every later step relies on one
            // of them existing.
            if (crawlParams.BaseUri == null && (crawlParams.List == null || crawlParams.List.Count == 0))
                throw new CrawlingException("Nothing to crawl: there is neither a start URL nor a URL list.");

            this.crawlParams = crawlParams;
            if (CrawlingSession == null)
            {
                CrawlingSession = new CrawlingSession();
                CrawlingSessionParameters.DecorateCrawlSessionWithCrawlParameters(CrawlingSession, crawlParams);
            }
            CrawlingSession.StartDate = timeProvider.GetNowTime();
            CrawlingSession.CompletionReason = CompletionReason.NotYetCompleted;
            // The queue ignores a URL whose key, computed the same way as visitedUrls keys, it
            // already holds.
            queue = new QueueFastContains(u => GetUriKey(u, ParamsToSkip, true));
            visitedUrls = new ConcurrentDictionary<string, string>();
            visitingUrls = new ConcurrentDictionary<string, string>();
            completionReason = CompletionReason.QueueCompleted;
            status = CrawlerStatusEnum.Crawling;
            stopwatch.Restart();
            // The domain is null for a list crawl with no start URL.
            if (ItsRobotsTxtBag == null)
            {
                string domain = crawlParams.BaseUri != null ? LinkHelper.GetDomainFromUri(crawlParams.BaseUri) : null;
                ItsRobotsTxtBag = new RobotsTxtBag(domain, crawlParams, ParamsToSkip);
            }
            // Subscribed before RestrictToAdministeredSites and Seed, which can already fetch
            // robots.txt and so raise the event. The visited set it writes to exists by then.
            ItsRobotsTxtBag.RobotsTxtFetched += RobotsTxtFetched;
            try
            {
                // Runs before the ignore flags are copied to the session, because it may clear
                // them on sites that are not administered. It also fixes AppliedCrawlDelay before
                // any worker starts.
                RestrictToAdministeredSites();
                CrawlingSession.IgnoreDisallow = crawlParams.IgnoreDisallow;
                CrawlingSession.IgnoreMetaNoFollow = crawlParams.IgnoreMetaNoFollow;
                CrawlingSession.IgnoreRelNoFollow = crawlParams.IgnoreRelNoFollow;
                // Runs on the calling thread before any worker exists, so the first worker finds
                // the queue filled. Sitemap fetches happen here too.
                Seed();
                var workers = new List<Thread>();
                // At least one worker starts even when MaxThreads is zero or negative.
                for (int i = 0; i < Math.Max(1, crawlParams.MaxThreads); i++)
                {
                    // Background threads do not keep the process alive on their own.
                    var worker = new Thread(Work) { IsBackground = true, Name = "Crawler " + i };
                    // Workers format and parse with the caller's culture instead of the thread
                    // default.
                    worker.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    workers.Add(worker);
                    worker.Start();
                }
                // CrawlSite returns only after every worker has left its loop.
                foreach (Thread worker in workers)
                    worker.Join();
            }
            catch (Exception ex)
            {
                // Only exceptions from the restriction, seeding or thread start reach this point.
                // Each worker catches its own per item.
                completionReason = CompletionReason.UnexpectedException;
                OnMessaged(ex.Message, MessageEventArgs.MessageAlertLevel.Error);
            }
            finally
            {
                // Unsubscribed so that a bag kept for another crawl no longer records into this
                // one.
                ItsRobotsTxtBag.RobotsTxtFetched -= RobotsTxtFetched;
            }
            // Reached after success and after a caught exception alike, so the session is always
            // closed and Completed raised.
            Finish();
        }

        #endregion

        #region Events

        public event EventHandler Stopped;

        public event EventHandler Paused;

        public event EventHandler Resumed;

        public event EventHandler<ItemEventArgs<CrawlSessionSummary>> Completed;

        public event EventHandler<MessageEventArgs> Messaged;

        public event EventHandler Enqueued;

        public event EventHandler<ItemEventArgs<List<FetchEventArgs>>> FetchedList;

        private void Raise(EventHandler handler, EventArgs e)
        {
            // The caller passes the delegate by value, so an unsubscribe during the call cannot
            // null it between the test and the call.
            if (handler != null) handler(this, e);
        }

        private void OnMessaged(string message, MessageEventArgs.MessageAlertLevel level)
        {
            var handler = Messaged;
            if (handler != null) handler(this, new MessageEventArgs(message, level));
        }

        /// <summary>
        /// Each robots.txt read is a page of the session too, which later views rebuild the file
        /// from.
        /// </summary>
        private void RobotsTxtFetched(object sender, ItemEventArgs<IRobotsTxt> e)
        {
            // Counted even when the file has no Uri and so is not recorded.
            Interlocked.Increment(ref totalHttpRequests);
            IRobotsTxt robotsTxt = e.Item;
            if (robotsTxt.Uri == null)
                return;
            // Marking the file visited keeps a link to robots.txt from being fetched again as an
            // ordinary page.
            visitedUrls.TryAdd(GetUriKey(robotsTxt.Uri, ParamsToSkip, true), null);
            var fetched = new List<FetchEventArgs>();
            // The entry is not counted in fetchedPages, so robots.txt never uses up the URL limit.
            // No referrer is set.
            Record(new PageData
            {
                Url = robotsTxt.Uri,
                StatusCode = robotsTxt.StatusCode,
                ContentType = robotsTxt.ContentType,
                CharacterSet = robotsTxt.CharacterSet,
                CharacterSetBom = robotsTxt.CharacterSetBom,
                CharacterSetHttp = robotsTxt.CharacterSetHttp,
                Headers = robotsTxt.Headers,
                Location = robotsTxt.Location,
                FetchDate = robotsTxt.FetchDate,
                FetchTime = robotsTxt.FetchTime,
                TTFB = robotsTxt.TTFB,
                ContentLength = robotsTxt.ContentLength,
                Truncated = robotsTxt.Truncated,
                Content = robotsTxt.Content,
                PageType = EnumPageType.RobotsTxt,
                ExplorationReason = EnumExplorationReason.RobotsTxt
            }, fetched);
            Announce(fetched);
        }

        #endregion

        #region Crawl

        /// <summary>
        /// On a site that is not administered, robots.txt and nofollow are obeyed whatever the
        /// settings say, and the crawl delay is never shorter than robots.txt's.
        /// </summary>
        private void RestrictToAdministeredSites()
        {
            // For a list crawl every listed URL counts as a root. CrawlSite has already ensured
            // the list is not empty.
            IEnumerable<Uri> roots = crawlParams.BaseUri != null ? new[] { crawlParams.BaseUri } : (IEnumerable<Uri>)crawlParams.List;
            // The site counts as administered only when every root is on an administered host.
            bool administered = roots.All(u => IsAdmSiteHelper.IsAdmSite(u, admHosts));
            double robotsDelay = 0;
            // Only a crawl from a start URL reads its robots.txt delay here. For list crawls
            // robotsDelay stays 0, so only the forced delay can apply.
            if (crawlParams.BaseUri != null && crawlParams.CrawlType != EnumCrawlType.ByList)
            {
                var robotsTxt = GetRobotsTxt(crawlParams.BaseUri);
                robotsDelay = robotsTxt != null ? robotsTxt.CrawlDelay : 0;
            }
            // With robots.txt asking for 5 seconds and a forced delay of 1, an administered site
            // gets 1 second and any other site gets max(1, 5) = 5. Without the override both get
            // 5.
            double delay = crawlParams.OverrideCrawlDelay ? crawlParams.ForcedCrawlDelay : robotsDelay;
            if (!administered)
            {
                // These writes change the caller's parameter object, which CrawlSite copies to the
                // session right after.
                crawlParams.IgnoreDisallow = false;
                crawlParams.IgnoreMetaNoFollow = false;
                crawlParams.IgnoreRelNoFollow = false;
                delay = Math.Max(delay, robotsDelay);
            }
            // CrawlDelay is in seconds. A negative forced delay becomes zero.
            AppliedCrawlDelay = TimeSpan.FromSeconds(Math.Max(0, delay));
        }

        private IRobotsTxt GetRobotsTxt(Uri uri)
        {
            // Passing true makes the call block until this authority's file has been fetched and
            // parsed. The first caller for an authority therefore waits for the download, and the
            // bag raises RobotsTxtFetched.
            return ItsRobotsTxtBag.GetRobotsTxt(uri, true).RobotsTxt;
        }

        /// <summary>
        /// Start URLs sit at depth 0, as robots.txt does; the URLs a sitemap lists sit one level below the sitemap.
        /// </summary>
        private void Seed()
        {
            // Explore and WordPress crawls, and any other type not listed here, start from BaseUri
            // alone.
            switch (crawlParams.CrawlType)
            {
                case EnumCrawlType.ByList:
                    foreach (Uri uri in crawlParams.List ?? new List<Uri>())
                        queue.Enqueue(new QueuedUri(uri, null, 0, 0, EnumExplorationReason.UrlList));
                    break;
                case EnumCrawlType.BySitemap:
                    SeedFromSitemap(crawlParams.BaseUri, null, 0, true);
                    break;
                case EnumCrawlType.ByRobotsTxt:
                    // Robots.txt sits at depth 0, so its sitemaps are at depth 1 and their URLs at
                    // depth 2.
                    var robotsTxt = GetRobotsTxt(crawlParams.BaseUri);
                    if (robotsTxt != null)
                        foreach (Uri sitemap in robotsTxt.GetSitemaps())
                            SeedFromSitemap(sitemap, robotsTxt.Uri, 1, true);
                    break;
                default:
                    queue.Enqueue(new QueuedUri(crawlParams.BaseUri, null, 0, 0, EnumExplorationReason.LinkExploration));
                    break;
            }
        }

        /// <summary>
        /// Fetches a sitemap, records it as a page and queues the URLs it lists; the sitemaps of a
        /// sitemap index are read the same way, once.
        /// </summary>
        private void SeedFromSitemap(Uri sitemapUri, Uri referrer, int depth, bool followIndex)
        {
            // Marked visited before the fetch, so a link to the sitemap found later is not crawled
            // as a page.
            visitedUrls.TryAdd(GetUriKey(sitemapUri, ParamsToSkip, true), null);
            var sitemap = new XmlSitemap(crawlParams, ParamsToSkip);
            sitemap.FetchFromUrl(sitemapUri);
            Interlocked.Increment(ref totalHttpRequests);
            // A sitemap counts as a fetched page, and so uses up one place of the URL limit.
            Interlocked.Increment(ref fetchedPages);
            sitemap.PageData.ReferrerUri = referrer;
            sitemap.PageData.CrawlingDepth = depth;
            var fetched = new List<FetchEventArgs>();
            Record(sitemap.PageData, fetched);
            Announce(fetched);
            foreach (SitemapUrl item in sitemap.ParseUriList())
            {
                if (item.Loc == null)
                    continue;
                // For an index, each listed Loc is a child sitemap that is read recursively, one
                // level deeper. The recursion passes followIndex false, so an index inside an
                // index is recorded but not expanded.
                if (sitemap.SitemapType == XmlSitemap.EnumSitemapType.Index)
                {
                    if (followIndex)
                        SeedFromSitemap(item.Loc, sitemapUri, depth + 1, false);
                }
                else
                    queue.Enqueue(new QueuedUri(item.Loc, sitemapUri, depth + 1, 0, EnumExplorationReason.SitemapItem));
            }
        }

        private void Work()
        {
            // Each worker owns its gatherer and two lists. The gatherer's events fill the lists
            // while an item is fetched and parsed.
            ISiteDataGatherer gatherer = CreateGatherer();
            var hops = new List<PageData>();
            var nonCrawlable = new List<NonCrawlableItemEventArgs>();
            gatherer.Redirect += (s, e) => hops.Add(e.PageData);
            gatherer.NonCrawlableItem += (s, e) => nonCrawlable.Add(e);
            while (true)
            {
                // Blocks here for as long as the crawl is paused.
                running.WaitOne();
                if (stopRequested)
                    return;
                QueuedUri item;
                lock (sync)
                {
                    // The limit test counts items in flight. With a limit of 10, 8 fetched and 2
                    // busy, nothing is dequeued. If one busy item turns out blocked and is not
                    // counted, 9 < 10 lets another item through once that worker is done.
                    if (FetchedItemsConsumingLimit + busyWorkers >= crawlParams.MaximumNumberOfUrls)
                    {
                        item = null;
                        // Only when no worker is busy can the count no longer drop. The limit is
                        // then final and this worker leaves. The reason is set only if URLs were
                        // left queued.
                        if (busyWorkers == 0)
                        {
                            if (queue.Count > 0)
                                completionReason = CompletionReason.MaximumPagesLimitReached;
                            return;
                        }
                    }
                    else if (queue.TryDequeue(out item))
                        busyWorkers++;
                    else if (busyWorkers == 0)
                        return;
                }
                if (item == null)
                {
                    // The queue is empty or the limit is held by busy workers. Their work may
                    // refill the queue or free places, so the worker polls again.
                    Thread.Sleep(20);
                    continue;
                }
                try
                {
                    hops.Clear();
                    nonCrawlable.Clear();
                    Process(item, gatherer, hops, nonCrawlable);
                }
                catch (Exception ex)
                {
                    // One failing URL is reported and the worker goes on with the next.
                    OnMessaged(item.Url + ": " + ex.Message, MessageEventArgs.MessageAlertLevel.Error);
                }
                finally
                {
                    // Decremented in every case, so the limit and exit tests never wait on a
                    // worker that has finished.
                    lock (sync) busyWorkers--;
                }
            }
        }

        private ISiteDataGatherer CreateGatherer()
        {
            ICrawlLinkMatchStrategyBuilder builder = null;
            // Links to other subdomains count as internal unless SkipSubDomains is set.
            bool multiSubDomain = !crawlParams.SkipSubDomains;
            // Sitemap and robots.txt crawls get no builder. List crawls get one only when
            // DomainLinkedTo is set.
            if (crawlParams.CrawlType == EnumCrawlType.ByList)
            {
                if (crawlParams.DomainLinkedTo != null)
                    builder = new CrawlLinkMatchStrategyDomainBuilder(crawlParams.DomainLinkedTo);
            }
            else if (crawlParams.CrawlType == EnumCrawlType.Explore || crawlParams.CrawlType == EnumCrawlType.WordPress)
            {
                // With external links crawled, every link is collected; Enqueue tells them apart.
                builder = crawlParams.CrawlExternalLinks
                    ? (ICrawlLinkMatchStrategyBuilder)new AnyLinkStrategyBuilder()
                    : new CrawlLinkMatchStrategyInternalBuilder(multiSubDomain, crawlParams.CrossProtocol);
            }
            // Every worker's gatherer shares the crawl's visited sets, queue and robots.txt bag.
            return new SiteDataGatherer
            {
                VisitedUrls = visitedUrls,
                VisitingUrls = visitingUrls,
                QueuedUrls = queue,
                ItsRobotsTxtBag = ItsRobotsTxtBag,
                CrawlParams = crawlParams,
                LinkMatchStrategyBuilder = builder,
                ExtensionsToSkip = ExtensionsToSkip,
                ParamsToSkip = ParamsToSkip,
                MultiSubDomainCrawling = multiSubDomain,
                UseCompression = crawlParams.UseCompression,
            };
        }

        private void Process(QueuedUri item, ISiteDataGatherer gatherer, List<PageData> hops, List<NonCrawlableItemEventArgs> nonCrawlable)
        {
            Uri url = item.Url;
            string key = GetUriKey(url, ParamsToSkip, true);
            // Claims the key atomically. A second worker holding the same key, or an item whose
            // URL was already reached as a redirect hop, stops here without fetching.
            if (!visitedUrls.TryAdd(key, key))
                return;
            var fetched = new List<FetchEventArgs>();

            NonExploredReason blocked = GetBlockingReason(item);
            if (blocked != NonExploredReason.Crawled)
            {
                // A blocked URL is recorded with its reason but not fetched or counted, so it does
                // not use up the limit.
                RecordNonCrawled(url, item.Referrer, item.Depth, item.ExplorationReason, blocked, fetched);
                Announce(fetched);
                return;
            }

            if (!WaitCrawlDelay())
            {
                // The stop came before the request, so the URL is released again as never fetched.
                visitedUrls.TryRemove(key, out string _);
                return;
            }
            PageData pageData = gatherer.FetchUrl(item);
            gatherer.ParsePageData(pageData, item);
            Interlocked.Increment(ref totalHttpRequests);
            // One request for the URL plus one per redirect hop. A URL that redirects twice before
            // answering adds 3 requests and 3 fetch times.
            Interlocked.Add(ref totalHttpRequests, hops.Count);
            Interlocked.Add(ref fetchingTicks, pageData.FetchTime.Ticks + hops.Sum(h => h.FetchTime.Ticks));
            // A redirect chain counts as a single page or image, whatever its number of hops.
            if (IsImage(item, pageData))
                Interlocked.Increment(ref fetchedImages);
            else
                Interlocked.Increment(ref fetchedPages);

            // Hops are recorded before the final page, so their CrawlingProgressive numbers follow
            // the order of the chain.
            foreach (PageData hop in hops)
            {
                visitedUrls.TryAdd(GetUriKey(hop.Url, ParamsToSkip, true), null);
                Record(hop, fetched);
            }
            foreach (NonCrawlableItemEventArgs e in nonCrawlable)
                RecordNonCrawled(e.Url, e.ReferrerUri, item.Depth, item.ExplorationReason, e.NonExploredReason, fetched);
            // A chain stopped at a redirect ends on the hop already recorded.
            if (pageData.RedirectIssue == RedirectionIssue.NoRedirection)
            {
                visitedUrls.TryAdd(GetUriKey(pageData.Url, ParamsToSkip, true), null);
                Record(pageData, fetched);
            }

            bool external = item.ExplorationReason == EnumExplorationReason.ExternalLink || item.ExplorationReason == EnumExplorationReason.ExternalImage;
            // External pages are fetched but their links are not followed.
            if (!external)
            {
                foreach (Uri link in pageData.LinkedPageUrlsToCrawl ?? new List<Uri>())
                    Enqueue(link, pageData.Url, item.Depth + 1, false);
                foreach (Uri image in pageData.LinkedImgUrlsToCrawl ?? new List<Uri>())
                    Enqueue(image, pageData.Url, item.Depth + 1, true);
                // Raised after every fetched item that is not external, even when it added
                // nothing.
                Raise(Enqueued, EventArgs.Empty);
            }
            // Everything recorded for the item, hops included, goes out in a single announcement.
            Announce(fetched);
        }

        /// <summary>
        /// Crawled when nothing stops the URL; otherwise why it is not fetched. robots.txt is
        /// checked unless the crawl ignores it; a refused start URL ends the crawl.
        /// </summary>
        private NonExploredReason GetBlockingReason(QueuedUri item)
        {
            Uri url = item.Url;
            if (!crawlParams.IgnoreDisallow)
            {
                // Every URL is checked against its own authority's file. The first URL on a new
                // host waits for that host's robots.txt download.
                IRobotsTxt robotsTxt = GetRobotsTxt(url);
                if (robotsTxt != null && !robotsTxt.IsUrlAllowed(url, crawlParams))
                {
                    // For an Explore crawl the start URL is the only item queued. When it is
                    // refused nothing gets enqueued and the workers run dry, so the reason records
                    // why.
                    if (item.Depth == 0 && crawlParams.CrawlType == EnumCrawlType.Explore)
                    {
                        // A negative StatusCode, which no HTTP response carries, means the file
                        // could not be downloaded. An OK-like status means the file itself
                        // disallows the URL. Any other status is reported as unexpected.
                        completionReason = (int)robotsTxt.StatusCode < 0 ? CompletionReason.UnexpectedRobotsTxtDownloadError
                            : HttpFetcher.IsOKLikeResponse(robotsTxt.StatusCode) ? CompletionReason.BlockedByRobotsTxt
                            : CompletionReason.UnexpectedRobotsTxtStatusCode;
                    }
                    return NonExploredReason.BlockedByRobotsTxt;
                }
            }
            var comparison = crawlParams.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            // The user's paths are checked even when robots.txt is ignored. The first matching
            // path wins.
            foreach (string path in crawlParams.AdditionalDisallowPaths ?? new string[0])
            {
                if (RobotsTxt.IsWithinCustomDisallowedPath(url, path, comparison))
                    return NonExploredReason.BlockedByCustomDisallowCrawlOption;
            }
            return NonExploredReason.Crawled;
        }

        private void Enqueue(Uri link, Uri referrer, int depth, bool image)
        {
            // With MaximumCrawlDepth 3, a link found on a depth-3 page gets depth 4 and is
            // dropped.
            if (depth > crawlParams.MaximumCrawlDepth)
                return;
            // Without a start URL, as in a list crawl, "internal" means on the same site as the
            // page holding the link.
            Uri root = crawlParams.BaseUri ?? referrer;
            bool external = !LinkHelper.LinkedUriIsInternal(!crawlParams.SkipSubDomains, root, link, crawlParams.CrossProtocol);
            // The start-folder restriction applies only to internal links of a crawl that has a
            // start URL. External links are still queued.
            if (!external && crawlParams.NavigateWithinStartFolder && crawlParams.BaseUri != null
                && !LinkHelper.UrlIsWithinFolder(crawlParams.BaseUri, link, crawlParams.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
                return;
            // A cheap early filter. The TryAdd in Process remains the test that decides.
            if (visitedUrls.ContainsKey(GetUriKey(link, ParamsToSkip, true)))
                return;
            // An external reason later stops Process from following that page's links.
            EnumExplorationReason reason = image
                ? (external ? EnumExplorationReason.ExternalImage : EnumExplorationReason.Image)
                : (external ? EnumExplorationReason.ExternalLink : EnumExplorationReason.LinkExploration);
            queue.Enqueue(new QueuedUri(link, referrer, depth, crawlProgressive, reason));
        }

        /// <summary>
        /// Keeps requests AppliedCrawlDelay apart across all workers. False when the crawl was
        /// stopped while waiting.
        /// </summary>
        private bool WaitCrawlDelay()
        {
            // With no delay there is no wait. False is returned only when the crawl has already
            // been stopped.
            if (AppliedCrawlDelay <= TimeSpan.Zero)
                return !stopRequested;
            DateTime slot;
            lock (sync)
            {
                DateTime now = DateTime.UtcNow;
                // Each caller reserves the next free slot under the lock. With a 2-second delay
                // and three workers arriving together, they get now, now+2 and now+4 and wait
                // until their own slot.
                slot = nextRequestTime > now ? nextRequestTime : now;
                nextRequestTime = slot + AppliedCrawlDelay;
            }
            TimeSpan wait = slot - DateTime.UtcNow;
            // WaitOne returns true when Stop sets the signal, which makes the method return false.
            // The wait uses the real UTC clock, not timeProvider.
            return !(wait > TimeSpan.Zero ? stopSignal.WaitOne(wait) : stopRequested);
        }

        private static bool IsImage(QueuedUri item, PageData pageData)
        {
            // An item queued as an image, or one the gatherer typed as an image, counts as an
            // image.
            return item.ExplorationReason == EnumExplorationReason.Image || item.ExplorationReason == EnumExplorationReason.ExternalImage
                || pageData.PageType == EnumPageType.Image;
        }

        private void RecordNonCrawled(Uri url, Uri referrer, int depth, EnumExplorationReason reason, NonExploredReason nonExploredReason, List<FetchEventArgs> fetched)
        {
            Record(new PageData
            {
                Url = url,
                ReferrerUri = referrer,
                CrawlingDepth = depth,
                StatusCode = (HttpStatusCode)nonExploredReason,
                FetchDate = timeProvider.GetNowTime(),
                ExplorationReason = reason,
                PageType = SiteDataGatherer.IsResourceImage(url) ? EnumPageType.Image : EnumPageType.Unknown
            }, fetched);
        }

        /// <summary>
        /// Adds the page to the session; its body waits in CompressedContentTemp for DBBuilder.
        /// </summary>
        private void Record(PageData pd, List<FetchEventArgs> fetched)
        {
            var page = new CrawledPage
            {
                Session = CrawlingSession,
                UriLeftPart = pd.Url.GetLeftPart(UriPartial.Authority),
                Path = LinkHelper.GetUriPathAndQueryAndHashbangFragment(pd.Url),
                CrawlingDepth = pd.CrawlingDepth,
                CrawlingProgressive = Interlocked.Increment(ref crawlProgressive),
                StatusCode = pd.StatusCode,
                ContentType = pd.ContentType,
                CharacterSet = pd.CharacterSet,
                CharacterSetBom = pd.CharacterSetBom,
                CharacterSetHttp = pd.CharacterSetHttp,
                CharacterSetMeta = pd.CharacterSetMeta,
                Headers = pd.Headers,
                Location = pd.Location,
                Title = pd.Title,
                MetaDescription = pd.MetaDescription,
                MetaKeywords = pd.MetaKeywords,
                MetaRefresh = pd.MetaRefresh,
                MetaRobots = pd.MetaRobots,
                MetaUARobots = pd.MetaUARobots,
                XRobotsTag = pd.XRobotsTag,
                XRobotsUATag = pd.XRobotsUATag,
                FirstH1 = pd.FirstH1,
                H1Nr = pd.H1Nr,
                ContentLength = pd.ContentLength,
                Truncated = pd.Truncated,
                FetchTime = pd.FetchTime,
                FetchDate = pd.FetchDate,
                TTFB = pd.TTFB,
                PageType = pd.PageType,
                ExplorationReason = pd.ExplorationReason,
                Width = pd.Width,
                Height = pd.Height,
                ImgBytes = pd.ImgBytes,
                Index = pd.Index,
                Follow = pd.Follow,
                CompressedContentTemp = pd.Content,
                CompressedContentStored = false,
                Bytes = pd.Content != null ? pd.Content.Length : 0,
            };
            if (pd.ReferrerUri != null)
            {
                page.ReferrerLeftPart = pd.ReferrerUri.GetLeftPart(UriPartial.Authority);
                page.ReferrerPath = LinkHelper.GetUriPathAndQueryAndHashbangFragment(pd.ReferrerUri);
            }
            if (pd.CanonicalUri != null)
            {
                page.CanonicalLeftPart = pd.CanonicalUri.GetLeftPart(UriPartial.Authority);
                page.CanonicalPath = LinkHelper.GetUriPathAndQueryAndHashbangFragment(pd.CanonicalUri);
            }
            if (pd.HttpCanonicalUri != null)
            {
                page.HttpCanonicalLeftPart = pd.HttpCanonicalUri.GetLeftPart(UriPartial.Authority);
                page.HttpCanonicalPath = LinkHelper.GetUriPathAndQueryAndHashbangFragment(pd.HttpCanonicalUri);
            }
            // The same lock that TotalItems takes. Without it, concurrent adds from several
            // threads could corrupt the list.
            lock (CrawlingSession.CrawledPages) CrawlingSession.CrawledPages.Add(page);
            fetched.Add(new FetchEventArgs(page, pd.Url));
        }

        private void Announce(List<FetchEventArgs> fetched)
        {
            var handler = FetchedList;
            // Empty lists are not announced. Handlers run on the worker or seeding thread that
            // recorded the pages.
            if (handler != null && fetched.Count > 0)
                handler(this, new ItemEventArgs<List<FetchEventArgs>>(fetched));
        }

        private void Finish()
        {
            stopwatch.Stop();
            // A stop overrides any other reason, the limit or a robots.txt block included.
            if (stopRequested)
                completionReason = CompletionReason.StoppedByUser;
            status = stopRequested ? CrawlerStatusEnum.Stopped : CrawlerStatusEnum.Completed;
            DateTime end = timeProvider.GetNowTime();
            CrawlingSession session = CrawlingSession;
            session.EndDate = end;
            session.CompletionReason = completionReason;
            session.FetchedUrls = FetchedItemsConsumingLimit;
            session.NrCrawledPages = fetchedPages;
            session.NrCrawledImages = fetchedImages;
            session.TotalHttpRequests = totalHttpRequests;
            // The count of every entry, hops and unexplored URLs included, so it can exceed
            // FetchedUrls.
            session.TotalItems = TotalItems;
            if (dbBuilder != null)
                dbBuilder.StoreItem(new DBBuilder.StorableItem(session, DBBuilder.StorableItem.StoreOp.Save));

            double seconds = stopwatch.Elapsed.TotalSeconds;
            int items = FetchedItemsConsumingLimit;
            var summary = new CrawlSessionSummary
            {
                CompletionReason = completionReason,
                CrawledPages = fetchedPages,
                CrawledImages = fetchedImages,
                RequestsPerSecond = seconds > 0 ? totalHttpRequests / seconds : 0,
                SecondsPerRequest = totalHttpRequests > 0 ? seconds / totalHttpRequests : 0,
                PagesPerSecond = seconds > 0 ? items / seconds : 0,
                SecondsPerPage = items > 0 ? seconds / items : 0,
                TotElapsed = stopwatch.Elapsed,
                TotFetching = TimeSpan.FromTicks(fetchingTicks),
                EndTime = end
            };
            if (stopRequested)
                Raise(Stopped, EventArgs.Empty);
            var handler = Completed;
            if (handler != null)
                handler(this, new ItemEventArgs<CrawlSessionSummary>(summary));
        }

        #endregion

        /// <summary>
        /// Collects every link of a page, for crawls that also check external links.
        /// </summary>
        private class AnyLinkStrategyBuilder : ICrawlLinkMatchStrategyBuilder, ICrawlLinkMatchStrategy
        {
            public Uri PageUri { get; set; }

            public ICrawlLinkMatchStrategy Build()
            {
                return this;
            }

            public bool Matches(Uri linkUrl)
            {
                return true;
            }
        }
    }
}
