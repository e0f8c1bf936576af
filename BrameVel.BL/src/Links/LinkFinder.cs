/*
 * Scans crawled pages for links that satisfy a chosen match rule and builds the link reports from
 * them. Compute first indexes every page by its full URI. For each eligible page it gets the
 * matching links from the strategy chosen by GetLinkMatchStrategy and groups each link into six
 * breakdowns. It follows each link's destination through crawled redirects with
 * GetDestinationHops, cached per destination, and adds the link to every filter bucket MatchFilter
 * accepts. Results reach the public properties only at the end, and progress is raised with
 * running link counts.
 */
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BrameVel.Spider.Helper;
using System.Linq;
using BrameVel.Spider.Links;
using BrameVel.BL.Breakdown;

namespace BrameVel.BL.Links
{
    /// <summary>
    /// Options must be set before Compute. An instance holds the results of its last run that
    /// completed or was stopped; an aborted run leaves the earlier results in place.
    /// </summary>
    public class LinkFinder
    {
        #region Public props

        /// <summary>
        /// links found
        /// </summary>
        public List<LinkDescriptor> LinksFound { get; set; }
        /// <summary>
        /// pages with links found
        /// </summary>
        public List<CrawledPage> MatchingPages { get; set; }
        /// <summary>
        /// pages with no links found
        /// </summary>
        public List<CrawledPage> NonMatchingPages { get; set; }

        /// <summary>
        /// Sum of the pageLinkCount values from every inspected page, whether or not a link on it
        /// matched. Null until the first Compute publishes results.
        /// </summary>
        public int? InspectedLinks { get; set; }

        /// <summary>
        /// pages that returned a match
        /// </summary>
        public int? MatchingHtmlPages { get; set; }

        /// <summary>
        /// max nr of inspected html pages
        /// </summary>
        public int? InspectedHtmlPages { get; set; }

        /// <summary>
        /// the breakdown report by root domain
        /// </summary>
        public DistributionBreakdown<string, LinkDescriptor> DistributionByRootDomain { get; set; }
        /// <summary>
        /// the breakdown report by host
        /// </summary>
        public DistributionBreakdown<string, LinkDescriptor> DistributionByHostName { get; set; }
        /// <summary>
        /// the report nby anchor text
        /// </summary>
        public DistributionBreakdown<string, LinkDescriptor> DistributionByAnchorText { get; set; }
        /// <summary>
        /// the breakdown report by follow / nofollow links
        /// </summary>
        public DistributionBreakdown<bool, LinkDescriptor> DistributionByFollowNoFollow { get; set; }
        /// <summary>
        /// the breakdown report by can/cannot pass PR flags
        /// </summary>
        public DistributionBreakdown<bool, LinkDescriptor> DistributionByCanPassPR { get; set; }
        /// <summary>
        /// the breakdown report by link type
        /// </summary>
        public DistributionBreakdown<string, LinkDescriptor> DistributionByLinkType { get; set; }


        /// <summary>
        /// the dictionary with items by filter option type
        /// </summary>
        public Dictionary<LinksFilterEnum, List<LinkDescriptor>> DicByFilterOption { get; private set; }

        /// <summary>
        /// customs link options
        /// </summary>
        public LinkFinderParams Options { get; set; }
        #endregion

        #region Public funcs

        #region Abort

        /// <summary>
        /// Compute does not clear this flag, so once set it stays in force for every later Compute
        /// on the same instance.
        /// </summary>
        private bool aborted;

        /// <summary>
        /// aborts the current computation
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }

        /// <summary>
        /// gets wether the current process was aborted
        /// </summary>
        public bool Aborted => aborted;
        #endregion

        #region StopProcessing

        /// <summary>
        /// Checked once after each page, so a stop takes effect only after the current page is
        /// fully processed. Compute does not clear this flag either.
        /// </summary>
        private bool processingStopped;

        /// <summary>
        /// stops link computation
        /// </summary>
        public void StopProcessing()
        {
            this.processingStopped = true;
        }
        #endregion

        #region Compute
        /// <summary>
        /// computew the link analysi
        /// </summary>
        /// <param name="pagesList"></param>
        /// <param name="buffer">the file store to get the contents from</param>

        public void Compute(ICollection<CrawledPage> pagesList, PageContentsBuffer buffer = null)
        {
            // The strategy built below needs Options.MatchType and Options.UrlToMatch, so Compute
            // refuses to run without Options.
            if (Options == null) throw new ArgumentNullException();

            LinkFinderParams options = this.Options;


            List<LinkDescriptor> retLinksFound = new List<LinkDescriptor>();
            List<CrawledPage> retMatchingPages = new List<CrawledPage>();
            List<CrawledPage> retNonMatchingPages = new List<CrawledPage>();

            // Root domain, host and anchor text groups ignore case, so Example.com and example.com
            // fall into one group. Link type keys use the default case-sensitive comparer.
            Dictionary<string, List<LinkDescriptor>> byRootDomain = new Dictionary<string, List<LinkDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<LinkDescriptor>> byHostName = new Dictionary<string, List<LinkDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<LinkDescriptor>> byAnchorText = new Dictionary<string, List<LinkDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<bool, List<LinkDescriptor>> byFollowNoFollow = new Dictionary<bool, List<LinkDescriptor>>();
            Dictionary<bool, List<LinkDescriptor>> byCanPassPR = new Dictionary<bool, List<LinkDescriptor>>();
            Dictionary<string, List<LinkDescriptor>> byLinkType = new Dictionary<string, List<LinkDescriptor>>();

            ProgressionEventArgsLinkFinderBuilder bld = new ProgressionEventArgsLinkFinderBuilder();
            // The builder makes the launcher produce LinkFinderProgressionEventArgs, which is what
            // OnPercentageChanged's cast relies on.
            ProgressiveLauncher pl = new ProgressiveLauncher(pagesList.Count, bld);

            ILinkMatchStrategy ls = GetLinkMatchStrategy(options.MatchType, options.UrlToMatch);

            // Maps each host to its root domain across the whole run; see GetRootDomain.
            Dictionary<string, string> dicHostRoots = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);


            int inspectedHtmlPages = 0;
            int inspectedLinks = 0;

            // Every page is indexed, whatever its type or status, so redirect hops can be followed
            // through pages that the loop below skips. Pages without a URI are left out, and a
            // later page with the same URI replaces an earlier one.
            Dictionary<Uri, CrawledPage> pages = new Dictionary<Uri, CrawledPage>();


            foreach (var page in pagesList)
            {
                if (aborted) return;

                var uri = page.GetPageFullUri();
                if (uri == null) continue;
                pages[uri] = page;
            }

            // Destination URI to computed hops, so a chain is followed only once however many
            // links point to it.
            Dictionary<Uri, HopsHolder> dicHops = new Dictionary<Uri, HopsHolder>();

            var dicDestinationTypes = new Dictionary<LinksFilterEnum, List<LinkDescriptor>>();

            // One bucket per filter value, created up front so that every key exists in
            // DicByFilterOption even when no link passes that filter.
            // Distinct: an enum value with two names comes back twice.
            var allDestTypes = Enum.GetValues(typeof(LinksFilterEnum)).Cast<LinksFilterEnum>().Distinct();

            foreach (var dt in allDestTypes)
            {
                dicDestinationTypes[dt] = new List<LinkDescriptor>();
            }


            foreach (var page in pagesList)
            {
                if (aborted) return;

                // Progress counts every page in the list, including pages the checks below skip.
                ProgressionEventArgs percentage = pl.Evaluate();
                if (percentage != null) OnPercentageChanged(percentage, retLinksFound.Count, inspectedLinks);

                // Only Html or Unknown pages with an OK-like status and an HTML content type are
                // inspected, and archive snapshots and cached-page mismatches are skipped too.
                // Skipped pages count toward neither InspectedHtmlPages nor InspectedLinks.
                if (page.PageType != EnumPageType.Page
                    && page.PageType != EnumPageType.Unknown) continue;

                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode)) continue;

                if (!HttpFetcher.IsContentTypeHtml(page.ContentType)) continue;

                if (page.ExplorationReason == EnumExplorationReason.RobotsTxt
    || page.ExplorationReason == EnumExplorationReason.Sitemap) continue;

                if (page.ExplorationReason == EnumExplorationReason.ExternalLink
                    || page.ExplorationReason == EnumExplorationReason.ExternalImage) continue;

                // buffer may be null, since it defaults to null in Compute's signature; it is
                // passed on as is.
                PageHolder ph = new PageHolder()
                {
                    Page = page,
                    Buffer = buffer
                };

                // Returns null when nothing matched. pageLinkCount is set either way and is added
                // to the inspected total below.
                List<LinkDescriptor> links = LinkFinder.GetPageMatchingLinks(ph, ls, out int pageLinkCount);



                if (links != null && links.Count > 0)
                {
                    //matching page found
                    retLinksFound.AddRange(links);


                    foreach (var lnk in links)
                    {
                        // Each link goes into six breakdowns, keyed by the source's root domain,
                        // the source host, the anchor text, the nofollow flag, the can-pass-PR
                        // flag and the link type name.
                        string rootDomain = GetRootDomain(lnk.SourceUrl, dicHostRoots);

                        DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(lnk, rootDomain, byRootDomain);
                        DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(lnk, lnk.SourceUrl.Host, byHostName);
                        DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(lnk, lnk.AnchorText, byAnchorText);
                        DistributionBreakdown<bool, LinkDescriptor>.AddToBreakDownDic(lnk, lnk.NoFollow, byFollowNoFollow);
                        DistributionBreakdown<bool, LinkDescriptor>.AddToBreakDownDic(lnk, lnk.CanPassPR, byCanPassPR);
                        DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(lnk, lnk.LinkType.ToString(), byLinkType);


                        Uri dest = lnk.Url;
                        // For example, ten links to the same destination compute its hops once and
                        // all share the same HopsHolder.
                        if (!dicHops.TryGetValue(dest, out var hops))
                        {
                            hops = GetDestinationHops(lnk, pages);
                            dicHops[dest] = hops;
                        }

                        // Every link to this destination gets the same Hops list instance, so a
                        // change made through one link shows on all of them.
                        lnk.DestinationHops = hops.Hops;
                        lnk.RedirectLoop = hops.RedirectLoop;

                        //broken, pr waste etc
                        foreach (var dt in allDestTypes)
                        {
                            List<LinkDescriptor> allDest = dicDestinationTypes[dt];

                            // A link lands in every bucket whose filter it passes, so it is always
                            // in All and may also be in several others.
                            var match = MatchFilter(lnk, dt);
                            if (match)
                            {
                                allDest.Add(lnk);
                            }
                        }
                    }


                    retMatchingPages.Add(page);
                }
                else
                {
                    //we found no links for this page

                    retNonMatchingPages.Add(page);
                }

                // Counted for matching and non-matching pages alike, after the page's links have
                // been fully processed.
                inspectedLinks += pageLinkCount;
                inspectedHtmlPages++;

                if (processingStopped) break;
            }

            // The closing progress report is sent only when the run was neither aborted nor
            // stopped.
            if (!aborted && !processingStopped)
            {
                ProgressionEventArgs lastpercentage = pl.Evaluate();

                if (lastpercentage != null) OnPercentageChanged(lastpercentage, retLinksFound.Count, inspectedLinks);

            }

            // Reached when the run completes or is stopped, so a stopped run publishes partial
            // results. An abort returns earlier and leaves the previous results in place.
            this.LinksFound = retLinksFound;
            this.MatchingPages = retMatchingPages;
            this.NonMatchingPages = retNonMatchingPages;

            // Published as built, including empty lists for filters that no link passed.
            this.DicByFilterOption = dicDestinationTypes;

            // Both limits are the same for all six breakdowns. numberToKeep follows the run's
            // size, so 250 links found gives 250.
            int numberToKeep = retLinksFound.Count;
            int maxItemsPrintedInCsv = 6;

            this.DistributionByRootDomain = new DistributionBreakdown<string, LinkDescriptor>(byRootDomain, numberToKeep, k => k, maxItemsPrintedInCsv);

            this.DistributionByHostName = new DistributionBreakdown<string, LinkDescriptor>(byHostName, numberToKeep, k => k, maxItemsPrintedInCsv);

            this.DistributionByAnchorText = new DistributionBreakdown<string, LinkDescriptor>(byAnchorText, numberToKeep, k => k, maxItemsPrintedInCsv);

            // The key selector turns the nofollow flag into a label: true shows as nofollow and
            // false as follow.
            this.DistributionByFollowNoFollow = new DistributionBreakdown<bool, LinkDescriptor>(byFollowNoFollow, numberToKeep, k => k ? "nofollow" : "follow", maxItemsPrintedInCsv);

            // True is labelled yes and false is labelled no.
            this.DistributionByCanPassPR = new DistributionBreakdown<bool, LinkDescriptor>(byCanPassPR, numberToKeep, k => k ? "yes" : "no", maxItemsPrintedInCsv);

            this.DistributionByLinkType = new DistributionBreakdown<string, LinkDescriptor>(byLinkType, numberToKeep, k => k, maxItemsPrintedInCsv);

            // Counts pages with at least one matching link, so it never exceeds
            // InspectedHtmlPages.
            this.MatchingHtmlPages = retMatchingPages.Count;
            this.InspectedHtmlPages = inspectedHtmlPages;
            this.InspectedLinks = inspectedLinks;
        }

        #endregion
        #endregion

        #region Other privates/statics

        #region GetDestinationHops
        /// <summary>
        /// Follows the link's target through crawled pages, adding each page found and moving to
        /// its Location URI while it is a redirect. It stops at an uncrawled URI, a page that is
        /// not a redirect, a missing Location, an already visited URI (flagged as a loop) or the
        /// step limit. For example, if A redirects to B and B redirects back to A, the result is
        /// hops [A, B] with RedirectLoop true. An uncrawled target gives an empty list.
        /// </summary>
        private HopsHolder GetDestinationHops(LinkDescriptor lnk, Dictionary<Uri, CrawledPage> dic)
        {
            Uri current = lnk.Url;

            List<CrawledPage> res = new List<CrawledPage>();



            bool redirectLoop = false;

            Dictionary<Uri, Uri> alreadyPassed = new Dictionary<Uri, Uri>();

            // Incremented once per redirect followed, and the loop runs while it is at most 10, so
            // a long chain ends after 11 hops, with RedirectLoop left false.
            int maxitems = 0;
            do
            {

                CrawledPage page = null;

                // A URI that was not crawled ends the chain without adding anything for it.
                if (!dic.TryGetValue(current, out page)) break;

                res.Add(page);

                // Used only as a set of URIs already visited in this chain, for the loop check
                // below.
                alreadyPassed[current] = current;

                if (!HttpFetcher.IsRedirect(page.StatusCode)) break;

                // A null Location ends the loop through the while condition.
                current = page.GetPageLocationFullUri();

                //check loops
                if (current != null && alreadyPassed.ContainsKey(current))
                {
                    redirectLoop = true;//loop detected
                    break;
                }

                maxitems++;

            } while (current != null && maxitems <= 10);

            return new HopsHolder() { Hops = res, RedirectLoop = redirectLoop };

        }
        #endregion


        #region GetRootDomain
        private string GetRootDomain(Uri uri, Dictionary<string, string> dicHostRoots)
        {
            string host = uri.Host;

            // The dictionary compares hosts ignoring case, so LinkHelper runs once per distinct
            // host in a run.
            if (!dicHostRoots.TryGetValue(host, out string rootDomain))
            {
                rootDomain = LinkHelper.GetDomainFromUri(uri);
                dicHostRoots[host] = rootDomain;
            }

            return rootDomain;
        }

        #endregion

        #region GetPageMatchingLinks
        /// <summary>
        /// tries to get all links that matches the strategy for the specified page
        /// </summary>
        /// <param name="pageHolder"></param>
        /// <param name="linkMatchStrategy"></param>
        /// <param name="pageLinkCount"></param>
        /// <returns></returns>
        public static List<LinkDescriptor> GetPageMatchingLinks(PageHolder pageHolder, ILinkMatchStrategy linkMatchStrategy, out int pageLinkCount)
        {

            var allLinks = PageHolder.GetPageLinks(
                 pageHolder,
                 false,
                 out pageLinkCount,
                 linkMatchStrategy);

            // An empty result becomes null, so callers get null both when the page has no links
            // and when none matched.
            if (allLinks == null || allLinks.Count == 0) return null;

            return allLinks;
        }

        #endregion

        #region GetLinkMatchStrategy
        /// <summary>
        /// gets the strategy per type of test
        /// </summary>
        /// <param name="matchType"></param>
        /// <param name="urlToMatch"></param>
        /// <returns></returns>
        public static ILinkMatchStrategy GetLinkMatchStrategy(EnumMatchType matchType, Uri urlToMatch)
        {
            // Each match type maps to one strategy built from the same URL. A value not listed
            // here throws NotImplementedException.
            switch (matchType)
            {
                case EnumMatchType.DomainExact: return new LinkMatchStrategyDomainExact(urlToMatch);
                case EnumMatchType.Domain: return new LinkMatchStrategyDomain(urlToMatch);

                case EnumMatchType.UrlExact: return new LinkMatchStrategyUrlExact(urlToMatch);
                case EnumMatchType.UrlPartial: return new LinkMatchStrategyUrlPartial(urlToMatch);


                case EnumMatchType.ExcludeDomain:
                    return new LinkMatchStrategyExcludeDomain(urlToMatch);
                case EnumMatchType.ExcludeDomainExact:
                    return new LinkMatchStrategyExcludeDomainExact(urlToMatch);

                case EnumMatchType.AllLinks: return new LinkMatchStrategyAllLinks(urlToMatch);
            }

            throw new NotImplementedException();
        }
        #endregion

        #region MatchFilter
        /// <summary>
        /// tests a destination agains a filter match
        /// </summary>
        /// <param name="descr"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        static public bool MatchFilter(LinkDescriptor descr, LinksFilterEnum filter)
        {
            switch (filter)
            {
                case LinksFilterEnum.All: return true;
                case LinksFilterEnum.CanPassPR: return descr.CanPassPR;
                // True only for a link that can pass PR and whose destination is known not to
                // receive it. A null DestinationReceivesPR never matches.
                case LinksFilterEnum.DoNotReceivePR: return (descr.CanPassPR && descr.DestinationReceivesPR.HasValue && !descr.DestinationReceivesPR.Value);
                // Requires a destination known to receive PR and a known waste flag, then returns
                // that flag. For example, DestinationReceivesPR true with DestinationWastesPR null
                // gives false.
                case LinksFilterEnum.WastePR: return (descr.DestinationReceivesPR.HasValue && descr.DestinationReceivesPR.Value && descr.DestinationWastesPR.HasValue) ? descr.DestinationWastesPR.Value : false;
                // A null IsBroken or IsRedirected counts as false in these two filters.
                case LinksFilterEnum.BrokenLinks: return descr.IsBroken.HasValue && descr.IsBroken.Value;
                case LinksFilterEnum.RedirectChains: return descr.IsRedirected.HasValue && descr.IsRedirected.Value;
                // The target must be exactly "_blank" (case-sensitive), with neither NoOpener nor
                // NoReferrer set. The destination must also be accepted by an exclude-domain
                // strategy built from the source page's URI; a link with no source page is not
                // flagged.
                case LinksFilterEnum.UnsafeBlank: return descr.Target == "_blank"
                     && !descr.NoOpener && !descr.NoReferrer
                     && descr.Url != null
                     && descr.SourcePage != null
                     && new LinkMatchStrategyExcludeDomain(descr.SourcePage.GetPageFullUri()).Matches(descr.Url);
            }
            // Any filter value not handled above matches nothing.
            return false;
        }
        #endregion

        /// <summary>
        /// event triggered when the % change
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nrLinksFound"></param>
        /// <param name="nrInspectedLinks"></param>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e, int nrLinksFound, int nrInspectedLinks)
        {
            // The cast relies on the builder given to ProgressiveLauncher in Compute; arguments of
            // any other type would throw InvalidCastException.
            var linkE = (LinkFinderProgressionEventArgs)e;
            linkE.LinksFoundCount = nrLinksFound;
            linkE.InspectedLinksCount = nrInspectedLinks;

            PercentageChanged?.Invoke(this, linkE);
        }
        /// <summary>
        /// event triggered when the computed percentage changes
        /// </summary>
        public event EventHandler<LinkFinderProgressionEventArgs> PercentageChanged;

        #endregion


    }
    /// <summary>
    /// a holder of limks
    /// </summary>
    public class HopsHolder
    {
        /// <summary>
        /// the hops
        /// </summary>
        public List<CrawledPage> Hops { get; set; }
        /// <summary>
        /// flags if there's a redirect loop
        /// </summary>
        public bool RedirectLoop { get; set; }
    }
    /// <summary>
    /// custom args for the link finder process
    /// </summary>
    public class LinkFinderProgressionEventArgs : ProgressionEventArgs
    {
        /// <summary>
        /// instantiates new args
        /// </summary>
        /// <param name="percentage"></param>
        /// <param name="total"></param>
        /// <param name="current"></param>
        public LinkFinderProgressionEventArgs(double percentage, int total, int current) : base(percentage, total, current)
        {

        }
        /// <summary>
        /// current nr of links found
        /// </summary>
        public int LinksFoundCount { get; set; }
        /// <summary>
        /// current nr of links inspected
        /// </summary>
        public int InspectedLinksCount { get; set; }
    }

    /// <summary>
    /// builds the args at each step
    /// </summary>
    public class ProgressionEventArgsLinkFinderBuilder : IProgressionEventArgsBuilder
    {
        /// <summary>
        /// creates a new link progression event args
        /// </summary>
        /// <param name="percentage"></param>
        /// <param name="total"></param>
        /// <param name="current"></param>
        /// <returns></returns>
        public ProgressionEventArgs Build(double percentage, int total, int current)
        {
            return new LinkFinderProgressionEventArgs(percentage, total, current);
        }
    }

    /// <summary>
    /// link finer parameters
    /// </summary>
    public class LinkFinderParams
    {
        /// <summary>
        /// the match type
        /// </summary>
        public EnumMatchType MatchType { get; set; }
        /// <summary>
        /// the url to match
        /// </summary>
        public Uri UrlToMatch { get; set; }

        /// <summary>
        /// the domain we're analysis links to (us / main source / user's website) in the case of backlinks
        /// </summary>
        public Uri DomainLinkedTo { get; set; }
    }

    /// <summary>
    /// give the correry description of the enm
    /// </summary>
    public class LinkFinderEnumMatchTypeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        /// <summary>
        /// creates a new matcher
        /// </summary>
        /// <param name="mt"></param>
        public LinkFinderEnumMatchTypeLocalizedDescriptionAttribute(EnumMatchType mt)
            : base("LinkFinderEnumMatchType_" + mt.ToString(), typeof(BLStrings))
        {
        }
    }
}
