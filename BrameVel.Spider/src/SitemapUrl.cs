/*
 * Turns one sitemap url or sitemap element into a SitemapUrl with its location, change frequency,
 * priority and alternate-language links. Child elements are looked up first in the sitemap schema
 * namespace, then in an older namespace, then with no namespace. Values that fail to parse are
 * left null rather than rejected, so the caller decides what to drop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace BrameVel.Spider
{

    /// <summary>
    /// One alternate-language link: the raw hreflang and href attribute values, plus the href
    /// resolved against the entry's Loc.
    /// </summary>
    public class SitemapUrlHreflang
    {
        public string HRefLang { get; set; }
        public string Href { get; set; }
        public Uri Url { get; set; }
    }
    public class SitemapUrl
    {
        /// <summary>
        /// Lazily built map from ChangeFrequency names to values, shared by all instances.
        /// </summary>
        private static volatile Dictionary<string, ChangeFrequency> dicCF;
        private static readonly object ChangeFrequencyForLock = new object();

        public Uri Loc { get; private set; }
        public int? LocLine { get; private set; }
        public int? LocPosition { get; private set; }

        public DateTime? LastMod { get; private set; }
        public ChangeFrequency? ChangeFreq { get; private set; }

        public double? Priority { get; private set; }
        public List<SitemapUrlHreflang> HreflangList { get; private set; }

        /// <summary>
        /// Keeps the raw loc text even when it could not become a Uri, so malformed locations can
        /// still be reported.
        /// </summary>
        public string LocString { get; private set; }

        private SitemapUrl()
        {
        }


        /// <summary>
        /// Loc is set only for text that is not a well-formed relative URI and that TryCreateUri
        /// accepts; for example, "/page" leaves Loc null while LocString stays "/page".
        /// </summary>
        public static SitemapUrl CreateItem(XElement el)
        {
            var sitemapUrl = new SitemapUrl();
            var locEl = FindSitemapItemElement(el, "loc");
            if (locEl != null)
            {
                string locStr = (string)locEl;
                sitemapUrl.LocString = locStr; // for malformed URLs

                if (locStr != null && !Uri.IsWellFormedUriString(locStr, UriKind.Relative))
                {
                    var uri = AbsoluteLinkBuilder.TryCreateUri(null, locStr);
                    if (uri != null)
                    {
                        sitemapUrl.Loc = uri;
                    }
                }
                System.Xml.IXmlLineInfo locElLinfo = locEl;
                if (locElLinfo.HasLineInfo())
                {
                    sitemapUrl.LocLine = locElLinfo.LineNumber;
                    // An element's line info points at its name, one past the '<'; the position
                    // kept is the 1-based one of the '<', as validation rows give it.
                    sitemapUrl.LocPosition = locElLinfo.LinePosition - 1;
                }
            }

            // ChangeFreq
            string cfStr = null;
            var changeFreqEl = FindSitemapItemElement(el, "changefreq");
            if (changeFreqEl != null)
                cfStr = (string)changeFreqEl;
            if (cfStr != null)
            {
                ChangeFrequency cfEnum;
                // An unrecognized value such as "sometimes" leaves ChangeFreq null.
                if (ChangFreqEnumTryParse(cfStr, out cfEnum))
                    sitemapUrl.ChangeFreq = cfEnum;
            }

            // Priority
            string prioStr = null;
            var priorityEl = FindSitemapItemElement(el, "priority");
            if (priorityEl != null)
                prioStr = (string)priorityEl;
            if (prioStr != null)
            {
                Double prioDbl;
                // Invariant culture means "0.8" reads as 0.8 on every machine locale; the value is
                // not range-checked.
                if (Double.TryParse(prioStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out prioDbl))
                    sitemapUrl.Priority = prioDbl;
            }


            // Hreflang
            var hreflangEls = FindSitemapHreflangElements(el);
            // Elements never returns null, so HreflangList is always created, and it stays empty
            // when the entry has no xhtml link elements.
            if (hreflangEls != null)
            {
                sitemapUrl.HreflangList = new List<SitemapUrlHreflang>();
                foreach (var hreflangEl in hreflangEls)
                {
                    const string hreflangStr = "alternate";
                    var relEl = hreflangEl.Attribute("rel");
                    if (relEl == null)
                        continue;

                    // rel may hold several space-separated tokens compared case-insensitively; for
                    // example, rel="Alternate nofollow" qualifies.
                    var anyAlternate = ((string)relEl).ToLowerInvariant().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(x => x == hreflangStr);
                    if (anyAlternate == null)
                    {
                        continue;
                    }

                    var hreflangAttr = hreflangEl.Attribute("hreflang");
                    if (hreflangAttr == null)
                    {
                        continue;
                    }
                    var hrefAttr = hreflangEl.Attribute("href");
                    if (hrefAttr == null)
                    {
                        continue;
                    }
                    var hrefStr = (string)hrefAttr;
                    if (
                        (!hrefStr.StartsWith("http://")) && (!hrefStr.StartsWith("https://"))
                        )
                    {
                        continue;
                    }

                    // The link is resolved against Loc, so without a Loc no alternate can be
                    // built.
                    if (sitemapUrl.Loc == null) // if no Loc 
                        continue;

                    var uri = AbsoluteLinkBuilder.GetAbsoluteUri(sitemapUrl.Loc, hrefStr);
                    if (uri == null)
                        continue;

                    var item = new SitemapUrlHreflang()
                    {
                        HRefLang = (string)hreflangAttr,
                        Href = hrefStr,
                        Url = uri
                    };
                    sitemapUrl.HreflangList.Add(item);
                }
            }

            return sitemapUrl;

        }

        /// <summary>
        /// Lookup is by enum member name, case-insensitive under the current culture. On a miss it
        /// returns false, and the caller ignores the out value.
        /// </summary>
        private static bool ChangFreqEnumTryParse(string changeFreq, out ChangeFrequency cfEnum)
        {
            cfEnum = ChangeFrequency.never;
            if (dicCF == null)
            {
                lock (ChangeFrequencyForLock)
                {
                    if (dicCF == null)
                    {
                        var dic = new Dictionary<string, ChangeFrequency>(StringComparer.CurrentCultureIgnoreCase);
                        var enumType = typeof(ChangeFrequency);
                        foreach (var val in (ChangeFrequency[])Enum.GetValues(enumType))
                            dic[val.ToString()] = val;
                        dicCF = dic;
                    }
                }

            }
            if (dicCF.TryGetValue(changeFreq, out cfEnum))
                return true;

            return false;
        }






        #region Private Properties

        /// <summary>
        /// The order sets precedence: if an entry contains the same child in more than one
        /// namespace, the sitemap-schema child wins, then the older one, then the one with no
        /// namespace.
        /// </summary>
        private static XElement FindSitemapItemElement(XElement el, string subElName)
        {
            XElement subEl = el.Element("{http://www.sitemaps.org/schemas/sitemap/0.9}" + subElName);
            if (subEl == null)
                subEl = el.Element("{http://www.google.com/schemas/sitemap/0.84}" + subElName);

            if (subEl == null) // loose namespace handling
                subEl = el.Element(subElName);

            return subEl;
        }
        private static IEnumerable<XElement> FindSitemapHreflangElements(XElement el)
        {
            return el.Elements("{http://www.w3.org/1999/xhtml}" + "link");
        }

        #endregion
    }



}
