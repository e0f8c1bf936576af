/*
 * Wraps a CrawledPage so that a PropertyGrid can show it. Each public property reads through to
 * the wrapped page whenever the grid asks, so the grid shows the page's current values on each
 * refresh. The attributes give each property a localized display name and description, looked up
 * by key, and a category that groups it in the grid. The wrapped page cannot become null, because
 * both the constructor and the setter reject null. CharacterSetHttp is the only property with
 * logic of its own: it falls back to the general charset when the page stores neither an HTTP nor
 * a meta charset but its content type names one.
 */
using System;
using System.ComponentModel;
using System.Net;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

namespace BrameVel.WinFormGui.Tools.PropertyWindowModels {
    /// <summary>
    /// Converts CrawledPage to a class with properties to be browsed in a PropertyGrid.
    /// </summary>
    [DefaultProperty("Url")]
    public class CrawledPageViewModel {
        /// <summary>
        /// The wrapped page. It is assigned only through the constructor and the setter, and both
        /// reject null, so every getter can dereference it without a check.
        /// </summary>
        CrawledPage crawledPage;

        /// <summary>
        /// Browsable(false) keeps the raw entity out of the grid, so only the wrapper properties
        /// appear there, while code can still point this view model at another page without
        /// building a new one.
        /// </summary>
        [Browsable(false)]
        public CrawledPage CrawledPage {
            get { return crawledPage; }
            set {
                // Rejecting null here keeps the invariant that the getters depend on.
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                crawledPage = value;
            }
        }

        /// <summary>
        /// Requires a non-null page and throws ArgumentNullException naming the parameter
        /// otherwise.
        /// </summary>
        public CrawledPageViewModel(CrawledPage crawledPage) {
            if (crawledPage == null) {
                throw new ArgumentNullException("crawledPage");
            }
            this.crawledPage = crawledPage;
        }

        // these wrappers make localization possible

        [LocalizedDisplayName("DisplayNameCrawlDepth")]
        [LocalizedDescription("DescriptionCrawlDepth", typeof(LocStrings))]
        [Category("Crawl")]
        public virtual int CrawlingDepth { get { return crawledPage.CrawlingDepth; }}

        /// <summary>
        /// Each wrapper pairs a display-name key and a description key, the latter resolved against
        /// LocStrings, with a Category that groups it in the grid. Wrappers without a Category end
        /// up in the grid's default group.
        /// </summary>
        [LocalizedDisplayName("DisplayNameCrawlProgressive")]
        [LocalizedDescription("DescriptionCrawlProgressive", typeof(LocStrings))]
        [Category("Crawl")]
        public virtual int CrawlingProgressive { get { return crawledPage.CrawlingProgressive; }}

        [LocalizedDescription("DescriptionCrawlStatus", typeof(LocStrings))]
        [Category("Crawl")]
        [LocalizedDisplayName("DisplayNameCrawlStatus")]
        public virtual string CrawlStatus { get { return crawledPage.CrawlStatus; }}

        /// <summary>
        /// The grid renders this enum value through StatusCodeConverter instead of the default enum
        /// converter.
        /// </summary>
        [LocalizedDisplayName("DisplayNameStatusCode")]
        [TypeConverter(typeof(StatusCodeConverter))]
        [LocalizedDescription("DescriptionStatusCode", typeof(LocStrings))]
        [Category("HTTP")]
        public virtual HttpStatusCode StatusCode { get { return crawledPage.StatusCode; }}

        [LocalizedDisplayName("DisplayNameContentType")]
        [Category("HTTP")]
        [LocalizedDescription("DescriptionContentType", typeof(LocStrings))]
        public virtual string ContentType { get { return crawledPage.ContentType; }}

        /// <summary>
        /// This property has no Category, so the grid shows it apart from the HTTP and HTML groups,
        /// unlike the other charset properties.
        /// </summary>
        [LocalizedDisplayName("DisplayNameCharacterSet")]
        [LocalizedDescription("DescriptionCharacterSet", typeof(LocStrings))]
        public virtual string CharacterSet { get { return crawledPage.CharacterSet; }}

        [LocalizedDescription("DescriptionCharacterSetHttp", typeof(LocStrings))]
        [Category("HTTP")]
        [LocalizedDisplayName("DisplayNameCharacterSetHttp")]
        public virtual string CharacterSetHttp {
            // Falls back to CharacterSet only when both stored charsets are null and the content
            // type contains "charset" in any letter case. For example, ContentType "text/html;
            // charset=utf-8" with no HTTP or meta charset returns CharacterSet. Once an HTTP
            // charset is stored, it is always returned as is.
            get {
                if(
                    crawledPage.CharacterSetHttp == null && crawledPage.CharacterSetMeta == null
                    && ContentType != null
                    && -1 != ContentType.IndexOf("charset", StringComparison.InvariantCultureIgnoreCase)) {
                    // so in this case, charset was extracted as is to the CS property ... 
                    return crawledPage.CharacterSet;
                }
                // In every other case the stored HTTP charset is returned, even when it is null.
                return crawledPage.CharacterSetHttp;
            }
        }

        [LocalizedDisplayName("DisplayNameCharacterSetBom")]
        [Category("HTTP")]
        [LocalizedDescription("DescriptionCharacterSetBom", typeof(LocStrings))]
        public virtual string CharacterSetBom { get { return crawledPage.CharacterSetBom; }}

        /// <summary>
        /// The charset found in the HTML meta tag, grouped under HTML rather than HTTP.
        /// </summary>
        [LocalizedDescription("DescriptionCharacterSetMeta", typeof(LocStrings))]
        [Category("HTML")]
        [LocalizedDisplayName("DisplayNameCharacterSetMeta")]
        public virtual string CharacterSetMeta { get { return crawledPage.CharacterSetMeta; }}

        [LocalizedDescription("DescriptionHeaders", typeof(LocStrings))]
        [Category("HTTP")]
        [LocalizedDisplayName("DisplayNameHeaders")]
        public virtual string Headers { get { return crawledPage.Headers; }}

        [Category("HTTP")]
        [LocalizedDescription("DescriptionLocationDecoded", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameLocationDecoded")]
        public virtual string LocationDecoded { get { return crawledPage.LocationDecoded; }}

        [Category("HTML")]
        [LocalizedDisplayName("DisplayNameTitle")]
        [LocalizedDescription("DescriptionTitle", typeof(LocStrings))]
        public virtual string Title { get { return crawledPage.Title; }}

        [LocalizedDisplayName("DisplayNameMetaDescription")]
        [Category("HTML")]
        [LocalizedDescription("DescriptionMetaDescription", typeof(LocStrings))]
        public virtual string MetaDescription { get { return crawledPage.MetaDescription; }}

        [Category("HTML")]
        [LocalizedDisplayName("DisplayNameMetaRobots")]
        [LocalizedDescription("DescriptionMetaRobots", typeof(LocStrings))]
        public virtual string MetaRobots { get { return crawledPage.MetaRobots; }}

        [LocalizedDescription("DescriptionMetaUARobots", typeof(LocStrings))]
        [Category("HTML")]
        [LocalizedDisplayName("DisplayNameMetaUARobots")]
        public virtual string MetaUARobots { get { return crawledPage.MetaUARobots; }}

        [LocalizedDescription("DescriptionXRobotsTag", typeof(LocStrings))]
        [Category("HTTP")]
        [LocalizedDisplayName("DisplayNameXRobotsTag")]
        public virtual string XRobotsTag { get { return crawledPage.XRobotsTag; }}

        [Category("HTTP")]
        [LocalizedDescription("DescriptionXRobotsUATag", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameXRobotsUATag")]
        public virtual string XRobotsUATag { get { return crawledPage.XRobotsUATag; }}

        [LocalizedDisplayName("DisplayNameMetaKeywords")]
        [LocalizedDescription("DescriptionMetaKeywords", typeof(LocStrings))]
        [Category("HTML")]
        public virtual string MetaKeywords { get { return crawledPage.MetaKeywords; }}

        [Category("HTML")]
        [LocalizedDisplayName("DisplayNameMetaRefresh")]
        [LocalizedDescription("DescriptionMetaRefresh", typeof(LocStrings))]
        public virtual string MetaRefresh { get { return crawledPage.MetaRefresh; }}

        [Category("HTML")]
        [LocalizedDescription("DescriptionFirstH1", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameFirstH1")]
        public virtual string FirstH1 { get { return crawledPage.FirstH1; }}

        /// <summary>
        /// Nullable, so a missing count shows as an empty cell rather than as zero.
        /// </summary>
        [LocalizedDisplayName("DisplayNameH1Nr")]
        [LocalizedDescription("DescriptionH1Nr", typeof(LocStrings))]
        [Category("HTML")]
        public virtual int? H1Nr { get { return crawledPage.H1Nr; }}

        /// <summary>
        /// The canonical path from the page markup, kept apart from the HTTP canonical below, which
        /// has its own property.
        /// </summary>
        [Category("Index")]
        [LocalizedDescription("DescriptionCanonicalPathDecoded", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameCanonicalPathDecoded")]
        public virtual string CanonicalPathDecoded { get { return crawledPage.CanonicalPathDecoded; }}

        [Category("HTTP")]
        [LocalizedDisplayName("DisplayNameHttpCanonicalPathDecoded")]
        [LocalizedDescription("DescriptionHttpCanonicalPathDecoded", typeof(LocStrings))]
        public virtual string HttpCanonicalPathDecoded { get { return crawledPage.HttpCanonicalPathDecoded; }}

        [LocalizedDisplayName("DisplayNameReferrerPathDecoded")]
        [LocalizedDescription("DescriptionReferrerPathDecoded", typeof(LocStrings))]
        [Category("HTTP")]
        public virtual string ReferrerPathDecoded {
            // Returns the page's ReferrerUrlDecoded under this name, or null when no page is
            // wrapped.
            get {
                if (crawledPage == null) { return null;  }
                return crawledPage.ReferrerUrlDecoded;
            }
        }

        [LocalizedDescription("DescriptionContentLength", typeof(LocStrings))]
        [Category("HTTP")]
        [LocalizedDisplayName("DisplayNameContentLength")]
        public virtual long ContentLength { get { return crawledPage.ContentLength; }}

        [LocalizedDisplayName("DisplayNameTruncated")]
        [LocalizedDescription("DescriptionTruncated", typeof(LocStrings))]
        [Category("HTTP")]
        public virtual bool Truncated {get { return crawledPage.Truncated; }}

        [LocalizedDescription("DescriptionBytes", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameBytes")]
        [Category("HTTP")]
        public virtual int Bytes { get { return crawledPage.Bytes; }}

        /// <summary>
        /// Url and CanonicalUrl are not virtual, unlike the other wrappers, so a subclass cannot
        /// override them.
        /// </summary>
        [LocalizedDescription("DescriptionUrl", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameUrl")]
        [Category("HTTP")]
        public string Url { get { return crawledPage.Url; }}

        /// <summary>
        /// There is no Category here, so this sits in the default group while Url sits under HTTP.
        /// </summary>
        [LocalizedDescription("DescriptionCanonicalUrl", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameCanonicalUrl")]
        public string CanonicalUrl { get { return crawledPage.CanonicalUrl; }}

        /// <summary>
        /// Shown as FetchTime but read from FetchTimeMS; TTFB below likewise reads TTFBms.
        /// </summary>
        [LocalizedDisplayName("DisplayNameFetchTime")]
        [Category("Crawl")]
        [LocalizedDescription("DescriptionFetchTime", typeof(LocStrings))]
        public virtual long FetchTime { get { return crawledPage.FetchTimeMS; }}

        /// <summary>
        /// FetchDate is passed through unchanged, with no time-zone conversion in this wrapper.
        /// </summary>
        [LocalizedDisplayName("DisplayNameFetchDate")]
        [Category("Crawl")]
        [LocalizedDescription("DescriptionFetchDate", typeof(LocStrings))]
        public virtual DateTime FetchDate { get { return crawledPage.FetchDate; }}

        [LocalizedDescription("DescriptionTTFB", typeof(LocStrings))]
        [Category("Crawl")]
        [LocalizedDisplayName("DisplayNameTTFB")]
        public virtual long TTFB { get { return crawledPage.TTFBms; }}

        [LocalizedDescription("DescriptionUriLeftPart", typeof(LocStrings))]
        [LocalizedDisplayName("DisplayNameUriLeftPart")]
        public virtual string UriLeftPart { get { return crawledPage.UriLeftPart; }}

        /// <summary>
        /// Index and Follow carry only a description key, with no display name or category, so the
        /// grid titles them by property name in its default group; a null value shows as empty.
        /// </summary>
        [LocalizedDescription("DescriptionIndex", typeof(LocStrings))]
        public virtual bool? Index { get { return crawledPage.Index; }}

        [LocalizedDescription("DescriptionFollow", typeof(LocStrings))]
        public virtual bool? Follow { get { return crawledPage.Follow; }}
    }
}
