/*
 * Describes one alternate-language link from page markup, an HTTP header or a sitemap, with its
 * resolved URL, whether that URL is internal and where it appeared. The code checks are computed
 * once when the descriptor is built. Three factories share one private constructor and differ only
 * in how they fill HRef, the source position and the origin flag. HRefLangHolder merges the origin
 * flags when the same pair comes from several sources. The cross-page flags are not set by this
 * class.
 */
using System;
using BrameVel.BL.HRefLangStuff;
using BrameVel.Spider;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Descriptors
{
	public class HRefLangDescriptor : ISourceCoordItem
	{

        /// <summary>
        /// Parsed once in the constructor, and every code-check property delegates to it.
        /// </summary>
        private HrefLangAttributeParser hreflangAttr;

        public string HRefLang { get; set; }

        public string HRef { get; set; }

        public Uri Url { get; set; }

        public bool Internal { get; set; }

        public string AbsoluteUrl
        {
            get
            {
                return ((Url != null) ? Url.ToString() : null);
            }
        }

        public string InternalPath
        {
            get
            {
                // Gives the URL-decoded path, query and fragment for internal URLs only, and null
                // for external URLs or when there is no URL.
                return ((Url != null) && Internal) ? System.Web.HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(Url)) : null;
            }
        }

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }

        public string TagName
        {
            get
            {
                return "link";
            }
        }

        public bool IsMeta { get; set; }

        public bool IsHttp { get; set; }

        public bool IsXml { get; set; }


        /// <summary>
        /// HTML-decodes the hreflang value before lowercasing and trimming it, so codes from markup
        /// are always lowercase.
        /// </summary>
        public static HRefLangDescriptor GetDescriptor(HtmlAgilityPack.HtmlNode node, Uri pageUri, bool multiSubDomainExploration, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();

            string hreflang = node.GetAttributeValue("hreflang", null);
            if (hreflang != null)
                hreflang = HtmlDecoder.HtmlTextToUnicode(hreflang).Trim().ToLowerInvariant();

            string href = node.GetAttributeValue("href", null);
            if (href != null)
                href = HtmlDecoder.HtmlTextToUnicode(href.Trim());
            Uri uri = null;
            if (!string.IsNullOrWhiteSpace(href))
            {
                // A blank or missing href leaves Url null; the descriptor is still created and is
                // treated as internal.
                uri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, href);
            }

            var descriptor = new HRefLangDescriptor(hreflang, uri, multiSubDomainExploration, pageUri){HRef = href,
                LineNumber = node.Line, LinePosition = node.LinePosition, IsMeta = true};
            return descriptor;
        }

        private HRefLangDescriptor(string hreflang, Uri uri, bool multiSubDomainExploration, Uri pageUri)
        {
            HRefLang = hreflang;
            hreflangAttr = new HrefLangAttributeParser(hreflang);
            Url = uri;
			// A descriptor without a URL counts as internal.
			bool internalUrl = (uri != null)?LinkHelper.LinkedUriIsInternal(multiSubDomainExploration, pageUri, uri, true):true;
            Internal = internalUrl;
        }

        internal static HRefLangDescriptor From(HttpHreflang httpHrl, bool multiSubDomainExploration, Uri pageUri)
        {
            var descriptor = new HRefLangDescriptor(httpHrl.HRefLang, httpHrl.Url, multiSubDomainExploration, pageUri)
            {
                HRef = httpHrl.UrlString,
                LineNumber = -1, LinePosition = -1,
                IsHttp = true
            };
            return descriptor;
        }

        internal static HRefLangDescriptor From(SitemapUrlHreflang smHrl, bool multiSubDomainExploration, Uri pageUri)
        {
            var descriptor = new HRefLangDescriptor(smHrl.HRefLang, smHrl.Url, multiSubDomainExploration, pageUri)
            {
                HRef = smHrl.Href,
                LineNumber = -1, LinePosition = -1,
                IsXml = true
            };
            return descriptor;
        }

        #region hrefAttribupte computed properties

        public string LanguageName
        {
            get
            {
                return hreflangAttr.LanguageName;
            }
        }

        public bool HasCountryCode
        {
            get
            {
                return hreflangAttr.HasCountryCode;
            }
        }

        public bool HasUnknownLanguageCode
        {
            get
            {
                return hreflangAttr.HasUnknownLanguageCode;
            }
        }


        public bool HasUnknownCountryCode
        {
            get
            {
                return hreflangAttr.HasUnknownCountryCode;
            }
        }

        public bool HasUnusualLanguageCountryPair
        {
            get
            {
                return hreflangAttr.HasUnusualLanguageCountryPair;
            }
        }

        #endregion

        #region cross-page properties
        public bool PointsToOutOfSessionUrls { get; set; }
        public bool PointsToNonCrawledUrls { get; set; }
        public bool PointsToNonHtmlPages { get; set; }
        public bool PointsToNoIndexPages { get; set; }
        public bool PointsToNonCanonicalPages { get; set; }
        public bool PointsToHttpIssueUrls { get; set; }

        public bool PointsToNoReturnTag { get; set; }

        public  bool XDefaultPointsToCachableRedirect { get; set; }  
        #endregion

    }
}
