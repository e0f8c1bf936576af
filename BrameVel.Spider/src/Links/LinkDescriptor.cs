using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using HtmlAgilityPack;
using System.Linq;
using BrameVel.Spider.Helper;
using System.Globalization;
using System.Security.Cryptography;
using BrameVel.Spider.DB.Entities;
using System.Net;

namespace BrameVel.Spider.Links
{   
    /// <summary>
    ///  Descriptor of an <A></a> link in an <see cref="HtmlDocument"/>.
    ///  Instances are obtainable by <see cref="LinkDescriptor.GetLinks"/> function
    /// </summary>
    public class LinkDescriptor: ISourceCoordItem
    {
        /// <summary>
        /// Link number in a loop used in a function that builds the links.
        /// </summary>
        public int LinkNr { get; set; }

        /// <summary>
        /// Link HREF string. Examples: 
        /// <br/>   http://www.site.example/plan.php#plan)
        /// <br/>javascript:ouvrir_popup ('/getquipuis/');
        /// </summary>
        public string HRef {get;set;}

        /// <summary>
        /// Link URL with fragment. Only if not external
        /// </summary>
        public Uri Url {get;set;}
        
        /// <summary>
        /// Link REL
        /// </summary>
        public string Rel {get;set;}

        /// <summary>
        /// Link rel="nofollow" check.
        /// </summary>
        public bool NoFollow { get; set; }

        /// <summary>
        /// Link rel="sponsored" check.
        /// </summary>
        public bool Sponsored { get; set; }

        /// <summary>
        /// Link rel="ugc" check.
        /// </summary>
        public bool Ugc { get; set; }

        /// <summary>
        /// Link rel="noopener" check.
        /// </summary>
        public bool NoOpener { get; set; }

        /// <summary>
        /// Link rel="noreferrer" check.
        /// </summary>
        public bool NoReferrer { get; set; }

        /// <summary>
        /// True if link is internal.
        /// </summary>
        public bool Internal { get; set; }

        /// <summary>
        /// Link type
        /// </summary>
        public string Type {get;set;}


        /// <summary>
        /// Link anchor text (text displayed for the link)
        /// </summary>
        public string AnchorText {get;set;}

        /// <summary>
        /// Link title attribute.
        /// </summary>
        public string Title {get;set;}

        /// <summary>
        /// Link target attribute.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// URL of the page containing the link
        /// </summary>
        public Uri SourceUrl {get;set;}

        /// <summary>
        /// Source page data.
        /// </summary>
        public CrawledPage SourcePage { get; set; }


        /// <summary>
        /// Path to the link in the document.
        /// </summary>
        public string CssPath { get; set; }

        /// <summary>
        /// Link type
        /// </summary>
        public EnumLinkType LinkType { get; set; }

        // link position details

        /// <summary>
        /// Link line number. 1 based (starting count to 1)
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// Link Line position within the same line. 1 based (starting count to 1)
        /// </summary>
        public int LinePosition { get; set; }


        /// <summary>
        /// HTML element tag name
        /// </summary>
        public string TagName
        {
            get
            {
                return "a";
            }
        }


        /// <summary>
        /// URL absolute, usable only if link is not external. Other format= <see cref="HRef"/>
        /// </summary>
        public string AbsoluteUrl {
            get 
            {
                if (this.Url == null)
                {
                    return null;
                }

                return this.Url.ToString();
            }
        }

        /// <summary>
        /// Internal URL path and fragment with decoded contents
        /// </summary>
        /// <returns>null if external, else the path</returns>
        public string InternalPath
        {
            get 
            {
                // Null for external links even when Url is set, so callers can use this as an
                // internal-only key.
                if (this.Url == null || !this.Internal)
                {
                    return null;
                }

                return HttpUtility.UrlDecode(BrameVel.Spider.Helper.LinkHelper.GetUriPathAndQueryAndHashbangFragment(this.Url));
            }
        }

        /// <summary>
        /// URL protocol.
        /// </summary>
        public string Protocol
        {
            get
            {
                if (this.Url == null)
                {
                    return null;
                }

                return this.Url.Scheme;
            }
        }

        /// <summary>
        /// URL host/servername/domain:port
        /// </summary>
        public string Authority
        {
            get
            {
                if (this.Url == null)
                {
                    return null;
                }

                return this.Url.Authority;
            }
        }

        public int? PageLinksComputingPR { get; set; }

        /// <summary>
        /// All intermediary pages (redirects) that separate us for the destination page.
        /// </summary>
        public List<CrawledPage> DestinationHops { get; set; }

        /// <summary>
        /// For display in UI.
        /// </summary>
        public string DestinationHopsText
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                
                for(int i = 0; i < this.DestinationHops.Count; i++)
                {
                    CrawledPage hop = this.DestinationHops[i];

                    int httpStatusCodeValue = (int)hop.StatusCode;
                    // Hops with no real HTTP status (zero or negative) show the crawl status text
                    // instead. Example: 301, 200 gives "301; 200".
                    string hopStatus = httpStatusCodeValue > 0 ? httpStatusCodeValue.ToString(CultureInfo.InvariantCulture) : hop.CrawlStatus;
                    sb.Append(hopStatus);

                    if (i < this.DestinationHops.Count - 1)
                    {
                        sb.Append("; ");
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Raw hop information for each destination page involved.
        /// </summary>
        /// <returns>For tooltip display.</returns>
        public string GetDestinationHopsTooltip()
        {
            if (this.DestinationHops == null || this.DestinationHops.Count == 0)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < this.DestinationHops.Count; i++)
            {
                CrawledPage hop = this.DestinationHops[i];

                int httpStatusCodeValue = (int)hop.StatusCode;
                string hopStatus = httpStatusCodeValue > 0 ? httpStatusCodeValue.ToString(CultureInfo.InvariantCulture) : hop.CrawlStatus;
                sb.Append(hopStatus);
                sb.Append(" ");
                sb.Append(hop.Url);

                if (i < this.DestinationHops.Count - 1)
                {
                    sb.AppendLine();
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Index attribute of: for internal links - target page. For external: unknown
        /// </summary>
        public bool? DestinationPageIndex
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                // The last hop is the final destination after redirects, as IsBroken also reads.
                CrawledPage hop = this.DestinationHops[this.DestinationHops.Count - 1];
                return hop.Index;
            }
        }

        /// <summary>
        /// Follow attribute of: for internal links - target page. For external: true
        /// </summary>
        public bool? DestinationPageFollow
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                CrawledPage hop = this.DestinationHops[this.DestinationHops.Count - 1];
                return hop.Follow;
            }
        }

        /// <summary>
        /// Check for "is canonical" of: for internal links - target page. For external: unknown. In many cases for external links, this info is there but we are not aware of that.
        /// </summary>
        public bool? DestinationPageIsCanonical
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                CrawledPage hop = this.DestinationHops[this.DestinationHops.Count - 1];
                return hop.IsCanonical;
            }
        }

        /// <summary>
        /// HTTP status code of final target page. If HTTP status code of final target is not know, value is minus 1 always (undefined status). If HTTP status of destination is unknown because it is external (but HTTP check is possible) value is minus 2. Other negative values have specific meaning.
        /// </summary>
        public HttpStatusCode? DestinationPageStatusCode
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                CrawledPage hop = this.DestinationHops[this.DestinationHops.Count - 1];
                return hop.StatusCode;
            }
        }


        /// <summary>
        /// Check for "index" of: for internal links - source page. For external: true.
        /// </summary>
        public bool? SourcePageIndex
        {
            get
            {
                if (this.SourcePage == null)
                {
                    return null;
                }

                return this.SourcePage.Index;
            }
        }

        /// <summary>
        /// Check for "follow" of: for internal links - source page. For external: true.
        /// </summary>
        public bool? SourcePageFollow
        {
            get
            {
                if (this.SourcePage == null)
                {
                    return null;
                }

                return this.SourcePage.Follow;
            }
        }


        /// <summary>
        /// Check for "is canonical" of: for internal links - source page. For external: unknown. In many cases for external links, this info is there but we are not aware of that.
        /// </summary>
        public bool? SourcePageIsCanonical
        {
            get
            {
                if (this.SourcePage == null)
                {
                    return null;
                }

                return this.SourcePage.IsCanonical;
            }
        }

        /// <summary>
        /// Page title of source page, can be null
        /// </summary>
        public string SourcePageTitle
        {
            get
            {
                if (this.SourcePage == null)
                {
                    return null;
                }

                return this.SourcePage.Title;
            }
        }

        /// <summary>
        /// Check for "nofollow" of: SourcePageFollow, If the link has rel="nofollow", and if rel="sponsored" and if rel="ugc". Only if true does the link pass PR.
        /// </summary>
        public bool CanPassPR
        {
            get
            {
                bool passPR = !this.NoFollow && !this.Sponsored && !this.Ugc;
                if (this.SourcePage == null)
                {
                    return passPR;
                }

                // An unknown Follow on the source page counts as not following, so a link only
                // passes PR when Follow is explicitly true.
                passPR &= this.SourcePage.Follow.HasValue && this.SourcePage.Follow.Value;
                return passPR;
            }
        }

        /// <summary>
        /// If link can pass PR, if destination page is 200 OK, or is external link (type 5) or otherwise not crawled.
        /// </summary>
        public bool? DestinationReceivesPR
        {
            get
            {
                bool canPass = this.CanPassPR;
                if (!canPass)
                {
                    return false;
                }

                HttpStatusCode? destinationStatus = this.DestinationPageStatusCode;
                // Null means there are no hops, so nothing is known about the destination.
                if (!destinationStatus.HasValue)
                {
                    // unknown status
                    return null;
                }

                // external destination
                if (destinationStatus == (HttpStatusCode)(-2))
                {
                    // unresolved
                    return true;
                }

                // other negative statuses
                if ((int)destinationStatus < 0)
                {
                    // unknown, unresolved
                    return null;
                }

                // check OK status
                return HttpFetcher.IsOKLikeResponse(destinationStatus.Value);
            }
        }



        /// <summary>
        /// If <see cref="DestinationReceivesPR"/> and if destination page is No Index, or is No Follow.
        /// </summary>
        public bool? DestinationWastesPR
        {
            get
            {
                bool? receives = this.DestinationReceivesPR;
                if (!receives.HasValue)
                {
                    return null;
                }

                if (!receives.Value)
                {
                    return false;
                }

                // receives=true

                HttpStatusCode? destinationStatus = this.DestinationPageStatusCode;
                if (!destinationStatus.HasValue)
                {
                    // unknown status
                    return null;
                }

                // external destination
                if (destinationStatus == (HttpStatusCode)(-2))
                {
                    // unresolved external destination
                    return true;
                }

                bool? index = this.DestinationPageIndex;
                if (!index.HasValue)
                {
                    return null;
                }

                bool? follow = this.DestinationPageFollow;
                if (!follow.HasValue)
                {
                    return null;
                }

                // Waste if the destination is either noindex or nofollow; an unknown value for
                // either gives null above.
                return !index.Value || !follow.Value;
            }
        }

        /// <summary>
        /// Check for "Final Destination Status" = errors 404/410 or bad 3xx redirect (infinite loop, etc).
        /// </summary>
        public bool? IsBroken
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                // The last hop is the final destination after redirects, so a link whose chain
                // ends in 200 is not broken.
                CrawledPage hop = this.DestinationHops[this.DestinationHops.Count - 1];
                HttpStatusCode statusCode = hop.StatusCode;

                // positive status
                bool isOk = HttpFetcher.IsOKLikeResponse(statusCode);
                // OK-like responses are checked first, so a status that is both OK-like and 3xx is
                // not reported as broken.
                if (isOk)
                {
                    return false;
                }

                // negative logic
                // we report as broken responses that were received, but we don't report different stuff like site not up, timeout, etc.
                if (HttpFetcher.Is3xxResponse(statusCode) || statusCode == HttpStatusCode.NotFound || statusCode == HttpStatusCode.Gone)
                {
                    return true;
                }

                // Timeouts, unreachable hosts and other negative or unlisted statuses are not
                // counted as broken.
                return false;
            }
        }


        /// <summary>
        /// True if the destination's redirects lead back to a page already passed.
        /// </summary>
        public bool RedirectLoop { get; set; }

        /// <summary>
        /// Check for a redirect (3xx) answered by the link's direct target. Null when unknown.
        /// </summary>
        public bool? IsRedirected
        {
            get
            {
                if (this.DestinationHops == null || this.DestinationHops.Count == 0)
                {
                    return null;
                }

                return HttpFetcher.IsRedirect(this.DestinationHops[0].StatusCode);
            }
        }

        /// <summary>
        /// Analyses page status and returns all <a> links.
        /// </summary>
        /// <param name="page">Source page info.</param>
        /// <param name="pageUri">URI of page (e.g. from DB)</param>
        /// <param name="responseUri">URI of the response (maybe different due to crawler redirects)</param>
        /// <param name="multiSubDomainExploration">If multi-subdomain exploration is enabled</param>
        /// <param name="crossProtocol">If cross-protocol is enabled</param>
        /// <param name="dom">Current page HTML DOM</param>
        /// <param name="linksCount">Total number of links, (are counted here all, considering all possible <see cref="linkMatchStrategy"/>, etc).</param>
        /// <param name="otherMedia">Use TRUE to include other media: mailto, ftp, files.</param>
        /// <param name="linkTypeFunc">Link type identification function.</param>
        /// <param name="linkMatchStrategy">Pass this parameter to filter retrieved links.
        /// <para>The match strategy is applied to all links retrieved in the <paramref name="dom">document</paramref>, but only links that are valid are returned in the result.
        /// If you use this strategy either <see cref="CrawlLinkMatchStrategyInternal"/> or <see cref="CrawlLinkMatchStrategyInternal"/>.
        /// If you pass null (which is the default), then all links are returned.
        /// </para></param>
        /// <returns>List of links</returns>
        public static List<LinkDescriptor> GetLinks(HtmlDocument dom, CrawledPage page, Uri pageUri, Uri responseUri, bool multiSubDomainExploration, bool crossProtocol, out int linksCount, bool otherMedia = false, Func<HtmlNode, RevLinkPathHolder> linkTypeFunc = null, ILinkMatchStrategy linkMatchStrategy = null)
        {
            linksCount = 0;

            if (dom == null || dom.DocumentNode == null)
            {
                return new List<LinkDescriptor>();
            }

            HtmlNode domNode = dom.DocumentNode;

            // A <base> inside <head> is preferred; the helper falls back to searching the whole
            // document.
            HtmlNode node = domNode.SelectSingleNode("/html[1]/head[1]");
            HtmlNode headNode = PageData.SelectSingleNodeWithFallback(node, "base[1]", domNode);
            // With no <base>, relative links resolve against the response URI (after redirects),
            // not pageUri.
            Uri baseUri = responseUri;
            if (headNode != null)
            {
                baseUri = PageData.GetBaseUri(responseUri, headNode);
            }

            List<LinkDescriptor> links = new List<LinkDescriptor>();
            // Counts occurrences per distinct URL; the later Sum totals all non-media occurrences,
            // so duplicates are counted, not collapsed.
            Dictionary<Uri, int> uniqueInternalOutLinks = new Dictionary<Uri, int>();
            int linkNr = 0;

            IEnumerable<HtmlNode> aNodes = dom.DocumentNode.Descendants("a");
            string href;
            bool isOtherMedia;
            Uri absoluteUri;
            string type;
            string relAttr;
            bool nofollow;
            bool sponsored;
            bool ugc;
            bool noopener;
            bool noreferrer;
            bool isInternal;
            string title;
            string target;
            string anchorText;
            string path;
            EnumLinkType linkType;

            foreach (HtmlNode aNode in aNodes)
            {
                href = aNode.GetAttributeValue("href", string.Empty).Trim();
                // Empty, javascript:, about: and plain "#" fragments are always dropped; "#!"
                // hashbang links are kept.
                if (IsLinkToSkip(href, !otherMedia, out isOtherMedia))
                {
                    continue;
                }

                absoluteUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, href);
                if (absoluteUri == null)
                {
                    continue;
                }

                // Any scheme other than http/https that resolved is treated as other media, even
                // if IsLinkToSkip did not recognise it.
                if (absoluteUri.Scheme != "http" && absoluteUri.Scheme != "https")
                {
                    isOtherMedia = true;
                }

                if (otherMedia || !isOtherMedia)
                {
                    // Self-links to the page URI are left out of the PR divisor but are still
                    // returned and counted in linksCount.
                    if (!isOtherMedia && absoluteUri != pageUri)
                    {
                        if (!uniqueInternalOutLinks.ContainsKey(absoluteUri))
                        {
                            uniqueInternalOutLinks[absoluteUri] = 1;
                        }
                        else
                        {
                            uniqueInternalOutLinks[absoluteUri]++;
                        }
                    }

                    // linksCount is incremented before the match strategy filter, so it counts
                    // links that the strategy later discards.
                    linksCount++;

                    if (linkMatchStrategy != null)
                    {
                        bool linkMatches = linkMatchStrategy.Matches(absoluteUri);
                        if (!linkMatches)
                        {
                            // link strategy not met? skip it
                            continue;
                        }
                    }

                    type = aNode.GetAttributeValue("type", string.Empty).Trim();
                    relAttr = aNode.GetAttributeValue("rel", string.Empty).Trim();
                    nofollow = SiteDataGatherer.SpaceSeparatedAttributeHasValue(relAttr, "nofollow");
                    sponsored = SiteDataGatherer.SpaceSeparatedAttributeHasValue(relAttr, "sponsored");
                    ugc = SiteDataGatherer.SpaceSeparatedAttributeHasValue(relAttr, "ugc");
                    noopener = SiteDataGatherer.SpaceSeparatedAttributeHasValue(relAttr, "noopener");
                    noreferrer = SiteDataGatherer.SpaceSeparatedAttributeHasValue(relAttr, "noreferrer");
                    // Internality is always judged against pageUri, independent of any strategy
                    // passed in.
                    isInternal = BrameVel.Spider.Helper.LinkHelper.LinkedUriIsInternal(multiSubDomainExploration, pageUri, absoluteUri, crossProtocol);
                    anchorText = GetAnchorText(aNode);

                    title = aNode.GetAttributeValue("title", null);
                    if (title != null)
                    {
                        title = HtmlDecoder.HtmlTextToUnicode(title.Trim());
                    }

                    target = aNode.GetAttributeValue("target", null);
                    if (target != null)
                    {
                        target = HtmlDecoder.HtmlTextToUnicode(target.Trim());
                    }

                    path = null;
                    linkType = default(EnumLinkType);
                    if (linkTypeFunc != null)
                    {
                        // type of link: menu, content, footer, etc
                        RevLinkPathHolder revLinkPath = linkTypeFunc(aNode);
                        // RevLinkPathHolder is a struct, so revLinkPath is never null; only the delegate
                        // itself is null-checked.
                        path = revLinkPath.CssPath;
                        linkType = revLinkPath.LinkType;
                    }

                    LinkDescriptor link = new LinkDescriptor
                    {
                        HRef = href,
                        Internal = isInternal,
                        Rel = relAttr,
                        NoFollow = nofollow,
                        Sponsored = sponsored,
                        Ugc = ugc,
                        NoOpener = noopener,
                        NoReferrer = noreferrer,
                        Type = type,
                        Url = absoluteUri,
                        AnchorText = anchorText,
                        Title = title,
                        Target = target,
                        SourceUrl = pageUri,
                        SourcePage = page,
                        CssPath = path,
                        LinkType = linkType,
                        LineNumber = aNode.Line,
                        LinePosition = aNode.LinePosition,
                        LinkNr = ++linkNr
                    };

                    links.Add(link);
                }
            }

            // Every returned link gets the same divisor for this page; with no qualifying links it
            // is 0.
            int pageLinksComputingPR = uniqueInternalOutLinks.Values.Sum();

            foreach (LinkDescriptor oneLink in links)
            {
                oneLink.PageLinksComputingPR = pageLinksComputingPR;
            }

            return links;
        }

        /// <summary>
        /// Computes anchor text. In case of missing anchor text, alt attribute of <img> nested elements are concatenated and used as replacement.
        /// </summary>
        /// <param name="node">Link node</param>
        /// <returns>Non null string</returns>
        private static string GetAnchorText(HtmlNode node)
        {
            string anchorText = node.InnerText;
            
            if(anchorText != null)
            {
                anchorText = anchorText.Trim();
            }
            
            if(string.IsNullOrEmpty(anchorText))
            {
                if (node.ChildNodes != null && node.ChildNodes.Count != 0)
                {
                    // maybe images
                    HtmlNode imgNode = node.SelectSingleNode("img");
                    if (imgNode != null)
                    {
                        string alt = imgNode.GetAttributeValue("alt", string.Empty);
                        if (!string.IsNullOrEmpty(alt))
                        {
                            // Example: an empty link around <img alt="Logo"> gives [IMG alt =
                            // "Logo"].
                            anchorText = "[IMG alt = \"" + alt + "\"]";
                        }
                    }
                }
            }

            anchorText = HtmlDecoder.HtmlTextToUnicode(anchorText);
            return anchorText;
        }

        /// <summary>
        /// Check skipped links
        /// </summary>
        /// <param name="href">Link href</param>
        /// <param name="skipOtherMedia">False if other media should not be skipped</param>
        /// <returns>True if link should is skipped.</returns>
        internal static bool IsLinkToSkip(string href, bool skipOtherMedia)
        {
            bool isOtherMedia;
            return IsLinkToSkip(href, skipOtherMedia, out isOtherMedia);
        }

        /// <summary>
        /// Check skipped links
        /// </summary>
        /// <param name="href">Link href</param>
        /// <param name="skipOtherMedia">False if other media should not be skipped</param>
        /// <param name="isOtherMedia">Upon return this parameter indicates if link is to other media </param>
        /// <returns>True if link should is skipped.</returns>
        internal static bool IsLinkToSkip(string href, bool skipOtherMedia, out bool isOtherMedia)
        {
            isOtherMedia = false;

            // href must not be null; GetLinks guarantees this by defaulting to an empty string and
            // trimming.
            if (href.Length == 0)
            {
                return true;
            }

            href = HtmlDecoder.HtmlTextToUnicode(href);

            // Percent-encoded mailto links are decoded so that the mailto checks below see the
            // decoded text.
            if (href.StartsWith("mailto:", StringComparison.InvariantCultureIgnoreCase) && href.IndexOf('%') != -1)
            {
                href = HttpUtility.UrlDecode(href);
            }

            if (href.StartsWith("javascript:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            if (href.StartsWith("about:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // allow hashbang links
            if (href.StartsWith("#", StringComparison.InvariantCultureIgnoreCase) && !href.StartsWith("#!", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            isOtherMedia = IsLinkToOtherMedia(href);
            if (skipOtherMedia)
            {
                if (isOtherMedia)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if href is to media other than internet resoure.
        /// </summary>
        /// <param name="href">href</param>
        /// <returns>True if href is about ftp, mailto, etc.</returns>
        private static bool IsLinkToOtherMedia(string href)
        {
            if (href.StartsWith("mailto:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // Catches "mailto:" anywhere in the href, such as inside scripts or other URLs, not
            // only at the start.
            if (href.IndexOf("mailto:", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                // mailto has many forms, also embedded inside scripts or other URLs
                return true;
            }

            if (href.StartsWith("ftp:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            if (href.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }


            if (href.StartsWith("skype:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            if (href.StartsWith("callto:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            if (href.StartsWith("tel:", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<a");
            sb.AppendFormat(CultureInfo.InvariantCulture, " href=\"{0}\"", HRef);
            sb.Append(">");
            sb.Append(AnchorText);
            sb.Append("</a>");
            return sb.ToString();
        }

        public bool IsBrowsable
        {
            get 
            {
                string protocol = this.Protocol;
                if (protocol == null)
                {
                    return false;
                }

                // ftp counts as browsable here even though GetLinks marks it as other media.
                return string.Compare("http", protocol, StringComparison.InvariantCultureIgnoreCase) == 0
                    || string.Compare("https", protocol, StringComparison.InvariantCultureIgnoreCase) == 0
                    || string.Compare("ftp", protocol, StringComparison.InvariantCultureIgnoreCase) == 0 ;
            }
        }

        /// <summary>
        /// Whether "The Links report analyzes the links of all URLs." link in UI is enabled.
        /// </summary>
        /// <param name="session">Crawling session</param>
        /// <returns>True if analysing links of crawled pages can be enabled</returns>
        public static bool InLinksCanBeEnabled(CrawlingSession session)
        {
            // "Note that the active session needs to be stopped for this data to be available."
            return !session.StillRunning && !session.BeingSaved;
        }

        public static string LocalizeLinkType(EnumLinkType linkType)
        {
            switch (linkType)
            {
                case EnumLinkType.Unknown:
                    return LocStrings.EnumLinkType_Unknown;
            }

            // Only Unknown is localised; every other value falls back to its enum name.
            return linkType.ToString();
        }
    }
}
