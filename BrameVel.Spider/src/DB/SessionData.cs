/*
 * Gathers the data held for one crawling session: page lists, a lookup of pages by URI, request
 * totals and per-status counters. PageStatusCounters files each stored page into a list by HTTP
 * status class and reports counts as the sizes of those lists, so the same page added twice is
 * counted twice.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB
{
    public class SessionData
    {
        public virtual ICollection<CrawledPage> PagesList { get; set; }
        public virtual ICollection<CrawledPage> EditionFilteredPagesList { get; set; }
        public virtual Dictionary<Uri, CrawledPage> PagesDic { get; set; }
        public virtual int TotHttpRequests { get; set; }
        public virtual CrawlingSession CrawlSession { get; set; }
        public virtual PageStatusCounters StatusCounters { get; set; }
        public virtual object HistoBucketCollDepth { get; set; }
        public virtual object HistoBucketCollTime { get; set; }
        public virtual List<CrawledPage> Issues { get; set; }
        public virtual List<CrawledPage> NonCrawlable { get; set; }
        public virtual List<CrawledPage> Bots { get; set; }
    }

    public class PageStatusCounters
    {
        /// <summary>
        /// A class that has never received a page has no entry, so it reads as 0 rather than
        /// failing the lookup.
        /// </summary>
        public int Status2xx { get { return dic.ContainsKey(StatusCodeEnum.Status2xx) == false ? 0 : dic[StatusCodeEnum.Status2xx].Count; } }
        public int Status3xx { get { return dic.ContainsKey(StatusCodeEnum.Status3xx) == false ? 0 : dic[StatusCodeEnum.Status3xx].Count; } }
        public int Status4xx { get { return dic.ContainsKey(StatusCodeEnum.Status4xx) == false ? 0 : dic[StatusCodeEnum.Status4xx].Count; } }
        public int Status5xx { get { return dic.ContainsKey(StatusCodeEnum.Status5xx) == false ? 0 : dic[StatusCodeEnum.Status5xx].Count; } }
        public int Other { get { return dic.ContainsKey(StatusCodeEnum.Other) == false ? 0 : dic[StatusCodeEnum.Other].Count; } }
        /// <summary>
        /// NonCrawled is left out, and no page is ever filed under it because a status of 0 or
        /// below returns early.
        /// </summary>
        public int Total { get { return Status2xx + Status3xx + Status4xx + Status5xx + Other; } }
        /// <summary>
        /// Each alias equals its counterpart, so Code_4xx and Status4xx compare equal.
        /// </summary>
        public enum StatusCodeEnum { NonCrawled = 0, Status2xx = 1, Status3xx = 2, Status4xx = 3, Status5xx = 4, Other = 5,
            /* other names callers use for the values above */
            Not_yet_crawled = NonCrawled, Code_2xx = Status2xx, Code_3xx = Status3xx, Code_4xx = Status4xx, Code_5xx = Status5xx, Code_non_standard = Other };

        // dictionary that keeps for each status code the list of crawled pages
        private Dictionary<StatusCodeEnum, List<CrawledPage>> dic = new Dictionary<StatusCodeEnum, List<CrawledPage>>();

        // called when a new crawled page is stored
        public void AddToPageStatusCounter(CrawledPage cp)
        {
            // Classes are tested from the top down: 404 gives Status4xx, 302 gives Status3xx, 700
            // gives Other, 150 also gives Other, and 0 or a negative code adds nothing.
            int status = (int)cp.StatusCode;
            StatusCodeEnum statusClass = StatusCodeEnum.NonCrawled;

            // classify status code
            if (status >= 600) statusClass = StatusCodeEnum.Other;
            else if (status >= 500) statusClass = StatusCodeEnum.Status5xx;
            else if (status >= 400) statusClass = StatusCodeEnum.Status4xx;
            else if (status >= 300) statusClass = StatusCodeEnum.Status3xx;
            else if (status >= 200) statusClass = StatusCodeEnum.Status2xx;
            else if (status > 0) statusClass = StatusCodeEnum.Other;
            else if (status <= 0) return;

            // add page to lists
            List<CrawledPage> crawledPagesCollection;
            // The list for a class is created on first use and stored in the dictionary, so later
            // pages of that class go to the same list.
            if (dic.TryGetValue(statusClass, out crawledPagesCollection) == false)
            {
                crawledPagesCollection = new List<CrawledPage>();
                dic[statusClass] = crawledPagesCollection;
            }

            crawledPagesCollection.Add(cp);
        }
    }
}
