using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.HRefLangStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;
using System.Web;

namespace BrameVel.BL.Descriptors
{
    /// <summary>
    /// A HRefLang descriptor arises from a &lt;link&gt; tag to a pointed hreflang URL.
    /// This is needed for all hreflang-urls hreflang-related filters and reports
    /// </summary>
    public class HRefLangDescriptor : ISourceCoordItem
    {
        public string HRefLang { get; set; }
        /// <summary>
        /// Relative Uri string
        /// </summary>
        public string HRef { get; set; }
        /// <summary>
        /// Absolute Uri
        /// </summary>
        public Uri Url { get; set; }
        /// <summary>
        /// True if target is internal hreflang target
        /// </summary>
        public bool Internal { get; set; }

        /// <summary>
        /// The Url as string if it exists
        /// </summary>
        public string AbsoluteUrl
        {
            // Returns null when no Url was built, for example when href was blank.
            get
            {
                return this.Url == null ? null : this.Url.ToString();
            }
        }

        /// <summary>
        /// The Url path (without query and fragment) string if it exists and is <see cref="Internal"/>, null otherwise
        /// </summary>
        public string InternalPath
        {
            get
            {
                // External or missing targets yield null so only same-site paths are reported; the
                // path is URL-decoded, so "%20" becomes a space.
                if (this.Url == null || !this.Internal)
                    return null;

                return HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(this.Url));
            }
        }

        /// <summary>
        /// Line nr of start-tag in the html
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// Line position of start-tag in the html
        /// </summary>
        public int LinePosition { get; set; }

        /// <summary>
        /// The code String part for the html type (tag name) of the referenced element
        /// </summary>
        public string TagName
        {
            get { return "link"; }
        }

        /// <summary>
        /// Whether this hreflang-info comes from a Meta link
        /// </summary>
        public bool IsMeta { get; set; }

        /// <summary>
        /// Whether this hreflang-info comes from an HTTP header
        /// </summary>
        public bool IsHttp { get; set; }

        /// <summary>
        /// Whether this hreflang-info comes from XML sitemap
        /// </summary>
        public bool IsXml { get; set; }

        /// <summary>
        /// Parses a &lt;link&gt; element and returns a HRefLangDescriptor object if hreflang data found
        /// </summary>
        /// <param name="node">A &lt;link&gt; wrapping <see cref="HtmlAgilityPack.HtmlNode"/></param>
        /// <param name="pageUri">Absolute Uri of the current visited page</param>
        /// <param name="multiSubDomainExploration">The current multisubdomain exploration setting</param>
        /// <param name="baseUri">Absolute Uri of the base element of the visited page</param>
        /// <returns>A <see cref="HRefLangDescriptor"/> based on a href attribute - or null</returns>
        public static HRefLangDescriptor GetDescriptor(HtmlNode node, Uri pageUri, bool multiSubDomainExploration, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();

            // A missing hreflang attribute stays null rather than empty, so the parser and filters
            // can tell "absent" from "blank".
            string hreflang = node.GetAttributeValue("hreflang", null);
            // Entity decoding happens before trimming and lowercasing, so characters produced by
            // decoding are trimmed and lowercased too.
            if (hreflang != null)
                hreflang = HtmlDecoder.HtmlTextToUnicode(hreflang).Trim().ToLowerInvariant();

            string href = node.GetAttributeValue("href", null);
            if (href != null)
                href = HtmlDecoder.HtmlTextToUnicode(href.Trim());

            Uri uri = null;

            // An empty or whitespace href leaves Url null, and such a descriptor then counts as
            // internal.
            if (!string.IsNullOrWhiteSpace(href))
                uri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, href);

            // A descriptor is returned even when neither hreflang nor href is present, so the
            // result is never null.
            return new HRefLangDescriptor(hreflang, uri, multiSubDomainExploration, pageUri)
            {
                HRef = href,
                LineNumber = node.Line,
                LinePosition = node.LinePosition,
                IsMeta = true
            };
        }

        private HRefLangDescriptor(string hreflang, Uri uri, bool multiSubDomainExploration, Uri pageUri)
        {
            this.HRefLang = hreflang;
            this.hreflangAttr = new HrefLangAttributeParser(hreflang);
            this.Url = uri;
            // A null Uri is treated as internal, so descriptors without a usable target still
            // reach the internal-path reports.
            this.Internal = uri == null ? true : LinkHelper.LinkedUriIsInternal(multiSubDomainExploration, pageUri, uri, true);
        }

        HrefLangAttributeParser hreflangAttr = null;

        /// <summary>
        /// Descriptors from HTTP headers have no position in the HTML, so line and position are set
        /// to -1.
        /// </summary>
        internal static HRefLangDescriptor From(HttpHreflang httpHrl, bool multiSubDomainExploration, Uri pageUri)
        {
            return new HRefLangDescriptor(httpHrl.HRefLang, httpHrl.Url, multiSubDomainExploration, pageUri)
            {
                HRef = httpHrl.UrlString,
                LineNumber = -1,
                LinePosition = -1,
                IsHttp = true
            };
        }

        /// <summary>
        /// Sitemap entries also have no HTML position and get -1 for line and position.
        /// </summary>
        internal static HRefLangDescriptor From(SitemapUrlHreflang smHrl, bool multiSubDomainExploration, Uri pageUri)
        {
            return new HRefLangDescriptor(smHrl.HRefLang, smHrl.Url, multiSubDomainExploration, pageUri)
            {
                HRef = smHrl.Href,
                LineNumber = -1,
                LinePosition = -1,
                IsXml = true
            };
        }

        /// <summary>
        /// The language if the hreflang attribute, in English.
        /// </summary>
        public string LanguageName
        {
            get
            {
                return this.hreflangAttr.LanguageName;
            }
        }

        public bool HasCountryCode
        {
            get
            {
                return this.hreflangAttr.HasCountryCode;
            }
        }
        public bool HasUnknownLanguageCode
        {
            get
            {
                return this.hreflangAttr.HasUnknownLanguageCode;
            }
        }

        public bool HasUnknownCountryCode
        {
            get
            {
                return this.hreflangAttr.HasUnknownCountryCode;
            }
        }

        public bool HasUnusualLanguageCountryPair
        {
            get
            {
                return this.hreflangAttr.HasUnusualLanguageCountryPair;
            }
        }

        /// <summary>
        /// These Points* flags are never set here and stay false until other code assigns them.
        /// </summary>
        public bool PointsToOutOfSessionUrls { get; set; }

        public bool PointsToNonCrawledUrls { get; set; }

        public bool PointsToNonHtmlPages { get; set; }

        public bool PointsToNoIndexPages { get; set; }

        public bool PointsToNonCanonicalPages { get; set; }

        public bool PointsToHttpIssueUrls { get; set; }

        public bool PointsToNoReturnTag { get; set; }

        public bool XDefaultPointsToCachableRedirect { get; set; }
    }

    /// <summary>
    /// Groups descriptors that share one hreflang value; the list starts empty.
    /// </summary>
    public class HRefLangValue
    {
        public HRefLangValue(string hRefLang)
        {
            this.HRefLang = hRefLang;
            this.Descriptors = new List<HRefLangDescriptor>();
        }

        public string HRefLang { get; private set; }
        public List<HRefLangDescriptor> Descriptors { get; private set; }
    }

    /// <summary>
    /// Groups descriptors that point to the same Url; the list starts empty.
    /// </summary>
    public class UrlValue
    {
        public UrlValue(Uri url)
        {
            this.Url = url;
            this.Descriptors = new List<HRefLangDescriptor>();
        }

        public Uri Url { get; private set; }
        public List<HRefLangDescriptor> Descriptors { get; private set; }
    }
}
