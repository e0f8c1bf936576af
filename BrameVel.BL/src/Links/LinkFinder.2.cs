/*
 * Searches a set of crawled pages for links that satisfy a match strategy chosen from Options,
 * records which pages matched, and builds six distribution breakdowns over the links found.
 * Compute first indexes every page by its full URI. It then walks the pages and keeps only web or
 * undefined pages with an OK-like status, an HTML content type and an exploration reason other
 * than resource or image. For each link found it fills the breakdown buckets and follows the
 * redirect chain of its target through the URI index, caching the chain per target. Progress goes
 * out through PercentageChanged; Abort makes Compute return without assigning results, while
 * StopProcessing ends the scan early but still publishes partial results.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
    public class LinkFinder
    {
        /// <summary>
        /// Set by Abort and never cleared in this class, so once set, every Compute returns at the
        /// start of either loop's next iteration without assigning any result property.
        /// </summary>
        private bool aborted;
        /// <summary>
        /// Checked only after an HTML page has been fully inspected, so that page still counts and
        /// results are still assigned; never cleared here, so later Compute calls also stop after
        /// their first inspected HTML page.
        /// </summary>
        private bool processingStopped;
        public List<LinkDescriptor> LinksFound { get; set; }
        public List<CrawledPage> MatchingPages { get; set; }
        public List<CrawledPage> NonMatchingPages { get; set; }
        /// <summary>
        /// These nullable counts stay null until a Compute call reaches its end.
        /// </summary>
        public int? InspectedLinks { get; set; }
        public int? MatchingHtmlPages { get; set; }
        public int? InspectedHtmlPages { get; set; }
        public DistributionBreakdown<string, LinkDescriptor> DistributionByRootDomain { get; set; }
        public DistributionBreakdown<string, LinkDescriptor> DistributionByHostName { get; set; }
        public DistributionBreakdown<string, LinkDescriptor> DistributionByAnchorText { get; set; }
        public DistributionBreakdown<bool, LinkDescriptor> DistributionByFollowNoFollow { get; set; }
        public DistributionBreakdown<bool, LinkDescriptor> DistributionByCanPassPR { get; set; }
        public DistributionBreakdown<string, LinkDescriptor> DistributionByLinkType { get; set; }
        public LinkFinderParams Options { get; set; }
        public LinkFinder()
        {
        }

        public void Abort()
        {
            this.aborted = true;
        }

        public bool Aborted
        {
            get { return aborted; }
        }

        public void StopProcessing()
        {
            this.processingStopped = true;
        }

        /// <summary>
        /// Throws ArgumentNullException when Options is null; buffer is handed unchanged to every
        /// PageHolder, and all result properties are replaced together only at the end.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList, PageContentsBuffer buffer = null)
        {
            if (Options == null)
            {
                throw new ArgumentNullException();
            } 
            LinkFinderParams options = Options;
            // reinit variables
            List<LinkDescriptor> linksFound = new List<LinkDescriptor>();
            List<CrawledPage> matchingPages = new List<CrawledPage>();
            List<CrawledPage> nonMatchingPages = new List<CrawledPage>();
            // Keys compare case-insensitively, so hosts, root domains or anchor texts that differ
            // only in case share one bucket.
            Dictionary<string, List<LinkDescriptor>> data = new Dictionary<string, List<LinkDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<LinkDescriptor>> dataHostName = new Dictionary<string, List<LinkDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<LinkDescriptor>> dataAnchorText = new Dictionary<string, List<LinkDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<bool, List<LinkDescriptor>> dataNoFollow = new Dictionary<bool, List<LinkDescriptor>>();
            Dictionary<bool, List<LinkDescriptor>> dataCanPassPageRank = new Dictionary<bool, List<LinkDescriptor>>();
            Dictionary<string, List<LinkDescriptor>> dataLinktype = new Dictionary<string, List<LinkDescriptor>>();
            var argsBuilder = new ProgressionEventArgsLinkFinderBuilder();
            // Sized on the whole pagesList, not just HTML pages, because Evaluate is called once
            // per page visited, filtered or not.
            ProgressiveLauncher launcher = new ProgressiveLauncher(pagesList.Count, argsBuilder);
            ILinkMatchStrategy linkMatchStrategy = GetLinkMatchStrategy(options.MatchType, options.UrlToMatch);
            // Caches root domain by host so GetRootDomain computes it once per host.
            Dictionary<string, string> rootDomains = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // Keyed by link target: every link to the same target gets the same list instance as
            // its DestinationHops.
            var hopCache = new Dictionary<Uri, List<CrawledPage>>();
            int inspectedHtmlPagesCount = 0;
            int inspectedLinkCount = 0;
            // Built in a first pass so redirect chains can be resolved against any page, even one
            // later in the list; a later page with the same URI overwrites an earlier one, and
            // pages without a full URI are left out.
            var resolverDic = new Dictionary<Uri,CrawledPage>();
            foreach (var p in pagesList)
            {
                if (aborted)
                {
                    return;
                }
                Uri uri = p.GetPageFullUri();
                if (uri != null)
                {
                    resolverDic[uri] = p;
                }
            }
            foreach (var page in pagesList)
            {
                if (aborted)
                {
                    return;
                }
                // Only a non-null result is reported, and it carries the running link counts as
                // they stand before this page is inspected.
                ProgressionEventArgs e = launcher.Evaluate();
                if (e != null)
                {
                    OnPercentageChanged(e, linksFound.Count, inspectedLinkCount);
                }
                if (page.PageType == EnumPageType.WebPage || page.PageType == EnumPageType.Undefined)
                {
                    // Pages that are not successful HTML documents, or were explored as resources
                    // or images, are skipped entirely and count neither as inspected nor as
                    // non-matching.
                    if (HttpFetcher.IsOKLikeResponse(page.StatusCode) && HttpFetcher.IsContentTypeHtml(page.ContentType)
                        && page.ExplorationReason != EnumExplorationReason.Resource && page.ExplorationReason != EnumExplorationReason.Image)
                    {
                        var pageHolder = new PageHolder
                        {
                            Page = page,
                            Buffer = buffer
                        } ;
                        int anclinkCount;
                        // anclinkCount comes from PageHolder.GetPageLinks and is added to the
                        // inspected total even when no link matched.
                        List<LinkDescriptor> pageLinks = GetPageMatchingLinks(pageHolder, linkMatchStrategy, out anclinkCount);
                        if (pageLinks != null && pageLinks.Count > 0)
                        {
                            linksFound.AddRange(pageLinks);
                            foreach (var l in pageLinks)
                            {
                                // Each matching link lands in six buckets: root domain, host,
                                // anchor text, nofollow flag, PageRank flag and link type name.
                                string rootDomain = GetRootDomain(l.SourceUrl, rootDomains);
                                DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(l, rootDomain, data);
                                DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(l, l.SourceUrl.Host, dataHostName);
                                DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(l, l.AnchorText, dataAnchorText);
                                DistributionBreakdown<bool, LinkDescriptor>.AddToBreakDownDic(l, l.NoFollow, dataNoFollow);
                                DistributionBreakdown<bool, LinkDescriptor>.AddToBreakDownDic(l, l.CanPassPR, dataCanPassPageRank);
                                DistributionBreakdown<string, LinkDescriptor>.AddToBreakDownDic(l, l.LinkType.ToString(), dataLinktype);
                                Uri uri = l.Url;
                                List<CrawledPage> mapValue;
                                // Resolving hops once per target keeps repeated links to the same
                                // URL from walking the redirect chain again.
                                if (!hopCache.TryGetValue(uri, out mapValue))
                                {
                                    mapValue = GetDestinationHops(l, resolverDic);
                                    hopCache[uri] = mapValue;
                                }
                                l.DestinationHops = mapValue;
                            }
                            matchingPages.Add(page);
                        }
                        else
                        {
                            nonMatchingPages.Add(page);
                        }
                        // Both counters grow for matching and non-matching pages alike.
                        inspectedLinkCount += anclinkCount;
                        inspectedHtmlPagesCount++;
                        if (processingStopped)
                        {
                            break;
                        }
                    }
                }
            }
            // A final event reports the totals after a full pass; it is skipped when the scan was
            // stopped early.
            if (!aborted && !processingStopped)
            {
                ProgressionEventArgs e = launcher.Evaluate();
                if (e != null)
                {
                    OnPercentageChanged(e, linksFound.Count, inspectedLinkCount);
                }
            }
            // Published only here, so readers never see a half-built list during Compute.
            this.LinksFound = linksFound;
            this.MatchingPages = matchingPages;
            this.NonMatchingPages = nonMatchingPages;
            int totalLinks = linksFound.Count;
            // compute distribution
            int maxBars = 6;
            DistributionByRootDomain = new DistributionBreakdown<string, LinkDescriptor>(data, totalLinks, k => k, maxBars);
            DistributionByHostName = new DistributionBreakdown<string, LinkDescriptor>(dataHostName, totalLinks, k => k, maxBars);
            DistributionByAnchorText = new DistributionBreakdown<string, LinkDescriptor>(dataAnchorText, totalLinks, k => k, maxBars);
            DistributionByFollowNoFollow = new DistributionBreakdown<bool, LinkDescriptor>(dataNoFollow, totalLinks, k => k ? "nofollow" : "follow", maxBars);
            DistributionByCanPassPR = new DistributionBreakdown<bool, LinkDescriptor>(dataCanPassPageRank, totalLinks, k => k ? "yes" : "no", maxBars);
            DistributionByLinkType = new DistributionBreakdown<string, LinkDescriptor>(dataLinktype, totalLinks, k => k, maxBars);
            MatchingHtmlPages = matchingPages.Count;
            InspectedHtmlPages = inspectedHtmlPagesCount;
            InspectedLinks = inspectedLinkCount;
        }

        /// <summary>
        /// Follows a link target through crawled pages: it adds each page found in dic and
        /// continues only while that page is a redirect with a location URI. Example: target A
        /// answers 301 to B, B answers 200, giving [A, B]; an uncrawled target gives an empty list.
        /// </summary>
        List<CrawledPage> GetDestinationHops(LinkDescriptor lnk, Dictionary<Uri,CrawledPage> dic)
        {
            Uri currentUri = lnk.Url;
            List<CrawledPage> hops = new List<CrawledPage>();
            int i = 0;
            const int maxHops = 5;
            while(true)
            {
                CrawledPage pg = null;
                if(!dic.TryGetValue(currentUri, out pg))
                {
                    break;
                }
                hops.Add(pg);
                var isRedirect = HttpFetcher.IsRedirect(pg.StatusCode);
                if (!isRedirect)
                {
                    break;
                }
                currentUri = pg.GetPageLocationFullUri();
                if(currentUri == null)
                {
                    break;
                }
                // i counts redirects followed; the chain stops once a sixth redirect page has been
                // added, which also ends redirect loops such as A to B to A.
                if(++i > maxHops)
                {
                    break;
                }
            }
            return hops;
        }

        /// <summary>
        /// Gets the root domain from uri and uses a dictionary to cache them by host.
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <param name="dicHostRoots">The dictionary that caches the hosts and corresponding root domains</param>
        /// <returns></returns>
        string GetRootDomain(Uri uri, Dictionary<string, string> dicHostRoots)
        {
            // The cache is keyed by host alone, case-insensitively, so every URI on one host
            // reuses the first root domain computed for it.
            string host = uri.Host;
            string rootDomain;
            if (!dicHostRoots.TryGetValue(host, out rootDomain))
            {
                rootDomain = BrameVel.Spider.Helper.LinkHelper.GetDomainFromUri(uri);
                dicHostRoots[host] = rootDomain;
            }
            return rootDomain;
        }

        /// <summary>
        /// Returns null instead of an empty list when nothing matched, while pageLinkCount is still
        /// set by GetPageLinks; Compute relies on the null check for its non-matching branch.
        /// </summary>
        public static List<LinkDescriptor> GetPageMatchingLinks(PageHolder pageHolder, ILinkMatchStrategy linkMatchStrategy, out int pageLinkCount)
        {
            var links = PageHolder.GetPageLinks(pageHolder, false, out pageLinkCount, linkMatchStrategy);
            if (links == null || links.Count == 0)
            {
                return null;
            }
            return links;
        }

        /// <summary>
        /// Maps each match type to its strategy, passing urlToMatch unchanged; a value outside the
        /// six handled cases throws ArgumentOutOfRangeException.
        /// </summary>
        public static ILinkMatchStrategy GetLinkMatchStrategy(EnumMatchType matchType, Uri urlToMatch)
        {
            switch (matchType)
            {
                case EnumMatchType.DomainExact:
                    return new LinkMatchStrategyDomainExact(urlToMatch);
                case EnumMatchType.Domain:
                    return new LinkMatchStrategyDomain(urlToMatch);
                case EnumMatchType.UrlExact:
                    return new LinkMatchStrategyUrlExact(urlToMatch);
                case EnumMatchType.UrlPartial:
                    return new LinkMatchStrategyUrlPartial(urlToMatch);
                case EnumMatchType.ExcludeDomain:
                    return new LinkMatchStrategyExcludeDomain(urlToMatch);
                case EnumMatchType.ExcludeDomainExact:
                    return new LinkMatchStrategyExcludeDomainExact(urlToMatch);
                default:
                    throw new ArgumentOutOfRangeException("matchType");
            } 
        }
        
        /// <summary>
        /// Gives access to progression events of the percentage of links filters.
        /// </summary>
        public event EventHandler<LinkFinderProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// The cast holds because Compute builds its launcher with
        /// ProgressionEventArgsLinkFinderBuilder; args of any other type would throw
        /// InvalidCastException here. The handler is copied to a local so an unsubscribe between
        /// the null check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e, int nrLinksFound, int nrInspectedLinks)
        {
            var ev = (LinkFinderProgressionEventArgs)e;
            ev.LinksFoundCount = nrLinksFound;
            ev.InspectedLinksCount = nrInspectedLinks;
            var handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, ev);
            }
        }
    }
    /// <summary>
    /// Progress args whose two counts are filled in by OnPercentageChanged after construction, not
    /// by the constructor.
    /// </summary>
    public class LinkFinderProgressionEventArgs : ProgressionEventArgs
    {
        public LinkFinderProgressionEventArgs(double percentage, int total, int current) : base(percentage, total, current)
        {
        }
        public int LinksFoundCount
        {
            get;
            set;
        }

        public int InspectedLinksCount
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Given to ProgressiveLauncher so that every args object it creates is the subtype
    /// OnPercentageChanged casts to.
    /// </summary>
    public class ProgressionEventArgsLinkFinderBuilder : IProgressionEventArgsBuilder
    {
        public ProgressionEventArgs Build(double percentage, int total, int current)
        {
            return new LinkFinderProgressionEventArgs(percentage, total, current);
        }
    }
}
