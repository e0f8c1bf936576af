/*
 * Keeps the pages of the crawl sessions that open tabs show, so that tabs on the same session
 * share one copy. A tab asks for a session's pages as a client; the first request reads them from
 * the project database and computes the status counters and the link depth and download time
 * histograms. When the last client of a session is gone its pages are dropped. A crawl that just
 * finished hands its pages over through AddNewSessionPages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class SessionDataPool
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<CrawlingSession, SessionData> pool = new Dictionary<CrawlingSession, SessionData>();
        private readonly Dictionary<CrawlingSession, List<object>> clients = new Dictionary<CrawlingSession, List<object>>();

        public static HistoBucketCollection<CrawledPage> CreateHistoBucketCollectionLinkDepth()
        {
            return new HistoBucketCollection<CrawledPage>(0, 20, 1);
        }

        public static HistoBucketCollection<CrawledPage> CreateHistoBucketCollectionDownloadTime()
        {
            return new HistoBucketCollection<CrawledPage>(0, 5000, 250);
        }

        /// <summary>
        /// True while some tab still shows the session's pages.
        /// </summary>
        public bool HasClientsOpen(CrawlingSession session)
        {
            lock (syncRoot)
            {
                List<object> list;
                return session != null && clients.TryGetValue(session, out list) && list.Count > 0;
            }
        }

        /// <summary>
        /// Gives the session's pages to client, reading them from the database the first time.
        /// </summary>
        public SessionData GetSessionPages(CrawlingSession session, object client)
        {
            lock (syncRoot)
            {
                SessionData sessionData;
                if (!pool.TryGetValue(session, out sessionData))
                {
                    List<CrawledPage> pages = TheApp.Instance.TheDbBuilder.GetCrawledPages(session);
                    sessionData = CreateSessionData(session, pages);
                    sessionData.Bots = TheApp.Instance.TheDbBuilder.GetSessionBotPages(session);
                    ComputeStatistics(sessionData);
                    pool[session] = sessionData;
                }
                AddClient(session, client);
                return sessionData;
            }
        }

        /// <summary>
        /// Registers the pages of a crawl that has just finished; the caller fills in the counters
        /// and histograms it computed during the crawl.
        /// </summary>
        public SessionData AddNewSessionPages(CrawlingSession session, List<CrawledPage> pages, object client)
        {
            lock (syncRoot)
            {
                SessionData sessionData = CreateSessionData(session, pages);
                pool[session] = sessionData;
                AddClient(session, client);
                return sessionData;
            }
        }

        /// <summary>
        /// Forgets client; sessions left without clients free their pages.
        /// </summary>
        public void RemoveClient(object client)
        {
            lock (syncRoot)
            {
                foreach (var pair in clients.ToList())
                {
                    pair.Value.Remove(client);
                    if (pair.Value.Count == 0)
                    {
                        clients.Remove(pair.Key);
                        pool.Remove(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Drops every session, as when another project is loaded.
        /// </summary>
        public void Clear()
        {
            lock (syncRoot)
            {
                pool.Clear();
                clients.Clear();
            }
        }

        private void AddClient(CrawlingSession session, object client)
        {
            List<object> list;
            if (!clients.TryGetValue(session, out list))
            {
                list = new List<object>();
                clients[session] = list;
            }
            if (client != null && !list.Contains(client))
                list.Add(client);
        }

        /// <summary>
        /// The edition limits how many pages of a session the views show.
        /// </summary>
        private static SessionData CreateSessionData(CrawlingSession session, List<CrawledPage> pages)
        {
            pages = pages ?? new List<CrawledPage>();
            int maxPages = IocContainer.GetEditionMediator().MaxUrlNumber;
            var pagesDic = new Dictionary<Uri, CrawledPage>();
            foreach (CrawledPage page in pages)
            {
                Uri uri = page.GetPageFullUri();
                if (uri != null && !pagesDic.ContainsKey(uri))
                    pagesDic.Add(uri, page);
            }
            return new SessionData
            {
                CrawlSession = session,
                PagesList = pages,
                EditionFilteredPagesList = pages.Count > maxPages ? pages.Take(maxPages).ToList() : pages,
                PagesDic = pagesDic,
                StatusCounters = new PageStatusCounters(),
                Issues = new List<CrawledPage>(),
                NonCrawlable = new List<CrawledPage>(),
                Bots = new List<CrawledPage>()
            };
        }

        private static void ComputeStatistics(SessionData sessionData)
        {
            var depth = CreateHistoBucketCollectionLinkDepth();
            var time = CreateHistoBucketCollectionDownloadTime();
            foreach (CrawledPage page in sessionData.PagesList)
            {
                sessionData.StatusCounters.AddToPageStatusCounter(page);
                if (page.PageType == EnumPageType.Page)
                    depth.AddItem(page, page.CrawlingDepth, null);
                time.AddItem(page, (int)page.FetchTimeMS, null);
            }
            depth.ComputeValues();
            time.ComputeValues();
            sessionData.HistoBucketCollDepth = depth;
            sessionData.HistoBucketCollTime = time;
            sessionData.TotHttpRequests = sessionData.PagesList.Count;
        }
    }
}
