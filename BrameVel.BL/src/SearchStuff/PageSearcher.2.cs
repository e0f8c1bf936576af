/*
 * Searches crawled pages for a text and returns those where it occurs in any field enabled by
 * SearchPageCriteria. GetFilteredList copies the input under a lock, walks the copy and raises
 * PercentageChanged through ProgressiveLauncher while Looping is true. Stop sets a flag that is
 * checked before each page, which ends the search with the matches found so far. Each page's HTML
 * and inner text come through a PageHolder that shares this searcher's single PageContentsBuffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Filters;

namespace BrameVel.BL.SearchStuff
{
    public class PageSearcher
    {
        public PageSearcher()
        {
            buffer = new PageContentsBuffer();
        }
        /// <summary>
        /// Backing delegate for PercentageChanged, changed only through the lock-free accessors
        /// below.
        /// </summary>
        private EventHandler<ProgressionEventArgs> percentageChangedHandlers;
        public event EventHandler<ProgressionEventArgs> PercentageChanged
        {
            add
            {
                EventHandler<ProgressionEventArgs> combined;
                EventHandler<ProgressionEventArgs> initial;
                do
                {
                    // Builds a combined delegate from the current value and publishes it only if
                    // no other thread replaced the field meanwhile; otherwise it retries.
                    initial = percentageChangedHandlers;
                    combined = (EventHandler<ProgressionEventArgs>)System.Delegate.Combine(initial, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref percentageChangedHandlers, combined, initial) != initial);
            }
            remove
            {
                // Multicast Delegates are immutable, so replace the reference with a new Multicast Delegate with the specified delegate removed.
                EventHandler<ProgressionEventArgs> removed;
                EventHandler<ProgressionEventArgs> initial;
                do
                {
                    initial = percentageChangedHandlers;
                    removed = (EventHandler<ProgressionEventArgs>)System.Delegate.Remove(initial, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref percentageChangedHandlers, removed, initial) != initial);
            }
        }

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // The local copy keeps a handler removed on another thread after the null check from
            // causing a null call.
            EventHandler<ProgressionEventArgs> handler = percentageChangedHandlers;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        PageContentsBuffer buffer;
        private bool stopped;
        private bool looping;
        public bool Looping
        {
            get { return looping; }
        }
        public bool Stopped
        {
            get { return stopped; }
        }
        /// <summary>
        /// GetFilteredList resets the flag on entry, so a Stop made before the call has no effect.
        /// </summary>
        public void Stop()
        {
            stopped = true;
        }
        public List<CrawledPage> GetFilteredList(SearchPageCriteria sc, ICollection<CrawledPage> origInitList)
        {
            // URLs are matched with invariant-culture rules and the other fields with
            // current-culture rules; MatchCase picks the case-sensitive form of each.
            StringComparison txtComp = sc.MatchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            StringComparison textCompareType = sc.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            List<CrawledPage> ret = new List<CrawledPage>();
            // Null or empty input returns an empty list without changing Stopped, Looping or
            // progress.
            if (origInitList == null || origInitList.Count == 0)
                return ret;

            ICollection<CrawledPage> initList;
            // The loop runs on a copy; the lock excludes only writers that lock the same
            // collection.
            lock (origInitList)
            {
                initList = new List<CrawledPage>(origInitList);
            }
            stopped = false;
            looping = true;
            ProgressiveLauncher prLauncher = new ProgressiveLauncher(initList.Count);
            foreach (var page in initList)
            {
                if (stopped)
                    break;
                var percentageChangedArgs = prLauncher.Evaluate();
                if (percentageChangedArgs != null)
                    OnPercentageChanged(percentageChangedArgs);
                // Pages with a negative status code or a status other than Crawled are skipped.
                if ((int)page.StatusCode >= 0 && page.EunumCrawlStatus == NonExploredReason.Crawled)
                {
                    PageHolder holder = new PageHolder()
                    {
                        Page = page,
                        Buffer = buffer
                    };
                    bool isInResult = false;
                    // A URL match can come from the raw path, from the decoded path when decoding
                    // is needed, or from the full URI string.
                    if (sc.InUrl && page.Path != null)
                    {
                        if (page.Path.IndexOf(sc.FindWhat, txtComp) != -1 ||
                            (page.PathNeedsDecoding && page.PathDecoded.IndexOf(sc.FindWhat, txtComp) != -1) ||
                            (page.GetPageFullUri() is Uri uri && uri.ToString().IndexOf(sc.FindWhat, txtComp) != -1))
                        {
                            isInResult = true;
                        }
                    }
                    // Title and meta description are searched only on pages of type Page.
                    if (sc.InTitle && page.PageType == EnumPageType.Page && page.Title != null)
                    {
                        if (page.Title.IndexOf(sc.FindWhat, textCompareType) != -1)
                        {
                            isInResult = true;
                        }
                    }
                    if (sc.InDescription && page.PageType == EnumPageType.Page && page.MetaDescription != null)
                    {
                        if (page.MetaDescription.IndexOf(sc.FindWhat, textCompareType) != -1)
                        {
                            isInResult = true;
                        }
                    }
                    // HTML search covers the Page, XmlSitemap and Unknown types.
                    if (sc.InHtml)
                    {
                        if (page.PageType == EnumPageType.Page || page.PageType == EnumPageType.XmlSitemap || page.PageType == EnumPageType.Unknown)
                        {
                            if(InText(holder.Html, sc.FindWhat, textCompareType))
                            {
                                isInResult = true;
                            }
                        }
                    }
                    // Page-text search reads InnerText for Page and Unknown, and reads the HTML
                    // for sitemaps.
                    if (sc.InPageText)
                    {
                        if (page.PageType == EnumPageType.Page || page.PageType == EnumPageType.Unknown)
                        {
                            if (InText(holder.InnerText, sc.FindWhat, textCompareType))
                            {
                                isInResult = true;
                            }
                        }
                    }
                    if(sc.InPageText && page.PageType == EnumPageType.XmlSitemap)
                    {
                        if(InText(holder.Html, sc.FindWhat, textCompareType))
                        {
                            isInResult = true;
                        }
                    }

                    // Matching fields only set a flag, so a page found in several fields is added
                    // once, in input order.
                    if (isInResult)
                        ret.Add(page);
                }
            }
            {
                // A last progress evaluation runs whether the loop finished or stopped.
                var percentageChangedArgs = prLauncher.Evaluate();
                if (percentageChangedArgs != null)
                    OnPercentageChanged(percentageChangedArgs);
                looping = false;
                return ret;
            }
        }

        /// <summary>
        /// Null text counts as no match.
        /// </summary>
        private static bool InText(string text, string findWhat, StringComparison txtComp)
        {
            if (text == null) return false;
            return text.IndexOf(findWhat, txtComp) != -1;
        }
    }
}
