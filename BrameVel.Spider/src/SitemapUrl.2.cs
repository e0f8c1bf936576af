/*
 * Builds one SitemapUrl from a url or sitemap element read by XmlSitemap, taking loc, changefreq,
 * priority and xhtml:link hreflang alternates from it. Child elements are looked up first under
 * the 0.9 sitemap namespace, then under the older Google namespace, then with no namespace. Each
 * field stays null when its element is missing or does not parse. Hreflang links are resolved
 * against Loc, so Loc is set before they are read. The change-frequency table is static and is
 * built once for all threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;

namespace BrameVel.Spider
{

    /// <summary>
    /// One alternate-language link: the raw hreflang and href attribute texts, plus the absolute
    /// Uri built from href against the item's Loc.
    /// </summary>
    public class SitemapUrlHreflang
    {
        public string HRefLang { get; set; }
        public string Href { get; set; }
        public Uri Url { get; set; }
    }

    /// <summary>
    /// Instances come only from CreateItem; the private constructor and the private setters keep
    /// them read-only to callers.
    /// </summary>
    public class SitemapUrl
    {
        /// <summary>
        /// Null when loc is missing, is relative, or is rejected by TryCreateUri;
        /// XmlSitemap.AddLocs drops such items.
        /// </summary>
        public Uri Loc { get; private set; }
        /// <summary>
        /// Set only when the element was loaded with line info, as IterateSitemapItems does;
        /// otherwise this and LocPosition stay null.
        /// </summary>
        public int? LocLine { get; private set; }
        public int? LocPosition { get; private set; }
        public DateTime? LastMod { get; private set; }
        public ChangeFrequency? ChangeFreq { get; private set; }
        public double? Priority { get; private set; }
        /// <summary>
        /// Not null after CreateItem, because Elements returns an empty sequence rather than null,
        /// but it may be empty.
        /// </summary>
        public List<SitemapUrlHreflang> HreflangList { get; private set; }
        /// <summary>
        /// Holds the raw loc text even when no Loc could be built from it.
        /// </summary>
        public string LocString { get; private set; }

        private SitemapUrl()
        {
        }

        public static SitemapUrl CreateItem(XElement el)
        {
            var item = new SitemapUrl();

            var locEl = FindSitemapItemElement(el, "loc");

            if (locEl != null)
            {
                var locStr = (string)locEl;

                item.LocString = locStr;

                // A string that is a well-formed relative URI, such as "page.html", leaves Loc
                // null, since there is no base to resolve it against.
                if (locStr != null && !Uri.IsWellFormedUriString(locStr, UriKind.Relative))
                {
                    // otherwise some links become like "817%22+%3E+%3Cch3%3E%3Cstrong"
                    Uri locUri = AbsoluteLinkBuilder.TryCreateUri(null, locStr);
                    if (locUri != null)
                    {
                        item.Loc = locUri;
                    }
                }

                // XElement implements IXmlLineInfo, so this cast succeeds; HasLineInfo tells
                // whether positions were recorded when the element was loaded.
                var locLineInfo = (IXmlLineInfo)locEl;
                if (locLineInfo.HasLineInfo())
                {
                    item.LocLine = locLineInfo.LineNumber;
                    item.LocPosition = locLineInfo.LinePosition;
                }
            }

            string changeFreqStr = null;
            var changeFreqEl = FindSitemapItemElement(el, "changefreq");
            if (changeFreqEl != null)
            {
                changeFreqStr = (string)changeFreqEl;
            }

            ChangeFrequency changeFreqEnum;
            if (changeFreqStr != null && ChangFreqEnumTryParse(changeFreqStr, out changeFreqEnum))
            {
                item.ChangeFreq = changeFreqEnum;
            }

            {
                string priority = null;
                var priorityEl = FindSitemapItemElement(el, "priority");
                if (priorityEl != null) priority = (string)priorityEl;
                double priorityDouble;
                // Invariant culture means "0.8" parses while "0,8" fails and leaves Priority null.
                // No range is checked, so "5" is kept as 5.
                if (priority != null && double.TryParse(priority, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out priorityDouble))
                {
                    item.Priority = priorityDouble;
                }
            }

            var hreflangElements = FindSitemapHreflangElements(el);
            if (hreflangElements != null)
            {
                item.HreflangList = new List<SitemapUrlHreflang>();

                foreach (var link in hreflangElements)
                {
                    var relAtt = link.Attribute("rel");
                    if (relAtt != null)
                    {
                        // The rel value may hold several space-separated tokens; "Alternate
                        // Nofollow" qualifies because it is lowercased before it is split.
                        var relAttSplit = ((string)relAtt).ToLowerInvariant().Split(new[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        var rels = relAttSplit.FirstOrDefault(x => x == "alternate");
                        if (rels != null)
                        {
                            var langAtt = link.Attribute("hreflang");
                            if (langAtt != null)
                            {
                                var hrefAtt = link.Attribute("href");
                                if (hrefAtt != null)
                                {
                                    var hrefAttValue = (string)hrefAtt;
                                    // Only absolute http or https hrefs are taken, and only when
                                    // Loc exists to act as the base; any other link is skipped
                                    // without notice.
                                    if ((hrefAttValue.StartsWith("http://") || hrefAttValue.StartsWith("https://")))
                                    {
                                        if (item.Loc != null)
                                        {
                                            var url = AbsoluteLinkBuilder.GetAbsoluteUri(item.Loc, hrefAttValue);
                                            if (url != null)
                                            {
                                                item.HreflangList.Add(new SitemapUrlHreflang()
                                                {
                                                    HRefLang = (string)langAtt,
                                                    Href = hrefAttValue,
                                                    Url = url
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Volatile so that a thread seeing a non-null reference also sees the filled table, which
        /// lets the first null check go without the lock.
        /// </summary>
        static volatile Dictionary<string, ChangeFrequency> dicCF;
        static readonly object ChangeFrequencyForLock = new object();

        /// <summary>
        /// The lookup ignores case, so "Daily" matches the daily member. The table is filled on
        /// first use. The table is built under the lock and published only once it is filled.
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

                        Type t = typeof(ChangeFrequency);
                        // Keys are the member names, so a sitemap value matches only when it
                        // equals a member name apart from case.
                        foreach (ChangeFrequency val in Enum.GetValues(t))
                        {
                            dic[val.ToString()] = val;
                        }
                        dicCF = dic;
                    }
                }

            }

            // On a miss TryGetValue overwrites cfEnum with the default value; the caller ignores
            // it because false is returned.
            if (dicCF.TryGetValue(changeFreq, out cfEnum) == true)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Returns the first matching child or null; a child in any other namespace is not found.
        /// </summary>
        static XElement FindSitemapItemElement(XElement el, string subElName)
        {
            var subEl = el.Element("{http://www.sitemaps.org/schemas/sitemap/0.9}" + subElName);
            if (subEl == null)
            {
                subEl = el.Element("{http://www.google.com/schemas/sitemap/0.84}" + subElName);
            }
            if (subEl == null)
            {
                subEl = el.Element(subElName);
            }
            return subEl;
        }

        static IEnumerable<XElement> FindSitemapHreflangElements(XElement el)
        {
            var subElName = "link";
            var subEl = el.Elements("{http://www.w3.org/1999/xhtml}" + subElName);
            return subEl;
        }

    }
}
