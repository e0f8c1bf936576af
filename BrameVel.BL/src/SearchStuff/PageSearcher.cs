/*
 * Filters a snapshot of crawled pages down to those whose address, title, meta description, markup
 * or visible text contains a search string, using the options in SearchPageCriteria.
 * GetFilteredList walks the copy once and raises PercentageChanged whenever ProgressiveLauncher
 * returns progress. A Stop call made elsewhere ends the walk at the next page. Looping is true
 * only while that walk runs. One PageContentsBuffer is shared by every PageHolder the searcher
 * creates, across all of its calls.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.SearchStuff
{
    public class SearchPageCriteria
    {
        public string FindWhat { get; set; }
        public bool InUrl { get; set; }
        public bool InTitle { get; set; }
        public bool InDescription { get; set; }
        public bool InHtml { get; set; }
        public bool InPageText { get; set; }
        public bool MatchCase { get; set; }
        #region [====== ToString ======]
        /// <summary>
        /// Builds a readable summary: the formatted search text, which is empty when FindWhat is
        /// null, then a comma-separated label for each enabled flag. The labels always come in the
        /// order match case, address, title, description, markup, page text.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, BLStrings.SearchPageCriteria_ToStringMask, FindWhat ?? String.Empty);
            if (MatchCase)
                sb.Append(", " + BLStrings.SearchPageCriteria_MatchCase);
            if (InUrl)
                sb.Append(", " + BLStrings.SearchPageCriteria_InUrl);
            if (InTitle)
                sb.Append(", " + BLStrings.SearchPageCriteria_InTitle);
            if (InDescription)
                sb.Append(", " + BLStrings.SearchPageCriteria_InDescription);
            if (InHtml)
                sb.Append(", " + BLStrings.SearchPageCriteria_InHtml);
            if (InPageText)
                sb.Append(", " + BLStrings.SearchPageCriteria_InPageText);
            return sb.ToString();
        }
        #endregion
    }
    public class PageSearcher
    {
        /// <summary>
        /// Shared by all PageHolder instances that GetFilteredList creates, on this call and on
        /// later ones.
        /// </summary>
        PageContentsBuffer buffer;
        bool stopped;
        bool looping;
        public PageSearcher()
        {
            this.buffer = new PageContentsBuffer(null);
        }

        public bool Looping { get { return looping; } }
        public bool Stopped { get { return stopped; } }
        /// <summary>
        /// Only sets a flag. The loop in GetFilteredList reads it before each page, and the pages
        /// matched so far are still returned, followed by a final progress check.
        /// </summary>
        public void Stop()
        {
            this.stopped = true;
        }

        /// <summary>
        /// Address matching uses invariant-culture comparison, while title, description, markup and
        /// text use the current culture. MatchCase picks the case-sensitive or case-insensitive
        /// variant of each. A null or empty input list returns an empty result without changing
        /// Looping or Stopped.
        /// </summary>
        public List<CrawledPage> GetFilteredList(SearchPageCriteria sc, ICollection<CrawledPage> origInitList)
        {
            StringComparison txtCompAbs = sc.MatchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            StringComparison txtCompRel = sc.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;


            List<CrawledPage> list = new List<CrawledPage>();
            if (origInitList == null || origInitList.Count == 0)
                return list;

            ICollection<CrawledPage> initList;
            // The list is copied under a lock on the caller's collection and the loop walks the
            // copy, so the lock is held only while copying. The lock excludes only code that locks
            // on the same object.
            lock (origInitList)
            {
                initList = new List<CrawledPage>(origInitList);
            }
            // A Stop issued before this call is cleared here, so it does not cancel the new
            // search.
            this.stopped = false;
            this.looping = true;
            ProgressiveLauncher pl = new ProgressiveLauncher(initList.Count);
            foreach (var page in initList)
            {
                if (this.stopped)
                {
                    break;
                }
                ProgressionEventArgs args = pl.Evaluate();
                if (args != null)
                {
                    OnPercentageChanged(args);
                }
                Filters.PageHolder ph = new Filters.PageHolder() { Page = page, Buffer = this.buffer };
                bool add = false;
                // The address matches on any of three forms: the raw path, the decoded path when
                // PathNeedsDecoding is set, or the full URI text.
                if (sc.InUrl && page.Path != null && ((page.Path.IndexOf(sc.FindWhat, txtCompAbs) != -1) ||
                    (page.PathNeedsDecoding && page.PathDecoded.IndexOf(sc.FindWhat, txtCompAbs) != -1) ||
                    (page.GetPageFullUri() != null) && (page.GetPageFullUri().ToString().IndexOf(sc.FindWhat, txtCompAbs) != -1)))
                {
                    add = true;
                }

                // Content fields are searched only for pages with a non-negative status code and
                // no non-exploration reason. Other pages can still match on the address test
                // above.
                if ((int)page.StatusCode >= 0 && page.EunumCrawlStatus == NonExploredReason.None)
                {

                    if (sc.InTitle && (page.PageType == EnumPageType.Normal) && (page.Title != null) && (page.Title.IndexOf(sc.FindWhat, txtCompRel) != -1))
                    {
                        add = true;
                    }
                    if (sc.InDescription && (page.PageType == EnumPageType.Normal) && (page.MetaDescription != null) && (page.MetaDescription.IndexOf(sc.FindWhat, txtCompRel) != -1))
                    {
                        add = true;
                    }
                    if (sc.InHtml && (page.PageType == EnumPageType.Normal || page.PageType == EnumPageType.Relation || page.PageType == EnumPageType.Robots) && InText(ph.Html, sc.FindWhat, txtCompRel))
                    {
                        add = true;
                    }
                    if (sc.InPageText && (page.PageType == EnumPageType.Normal || page.PageType == EnumPageType.Relation) && InText(ph.InnerText, sc.FindWhat, txtCompRel))
                    {
                        add = true;
                    }
                    // For robots pages, a page-text search looks in the markup, since the
                    // visible-text test above excludes that page type.
                    if (sc.InPageText && page.PageType == EnumPageType.Robots && InText(ph.Html, sc.FindWhat, txtCompRel))
                    {
                        add = true;
                    }
                }

                if (add)
                    list.Add(page);
            }
            // Gives the progress source one more chance to report after the loop, also when a Stop
            // ended it early.
            ProgressionEventArgs finalArgs = pl.Evaluate();
            if (finalArgs != null)
            {
                OnPercentageChanged(finalArgs);
            }
            this.looping = false;
            return list;
        }

        /// <summary>
        /// A null text never matches.
        /// </summary>
        static bool InText(string text, string findWhat, StringComparison txtComp)
        {
            if (text == null)
                return false;
            return text.IndexOf(findWhat, txtComp) != -1;
        }


        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            EventHandler<ProgressionEventArgs> handler = this.PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

    }
}
