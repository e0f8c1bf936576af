/*
 * Holds the settings for exporting crawled pages to an XML sitemap and sorts the page list before
 * export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.Links;

namespace BrameVel.BL.XmlSitemaps
{
    public class XmlSitemapExportOptions
    {
        public bool AddPriority { get; set; }
        public decimal PriorityHomePage { get; set; }
        public decimal PriorityLevel1st { get; set; }
        public decimal PriorityLevel2nd { get; set; }
        public bool UseCanonical { get; set; }
        public bool SkipNonCanonical { get; set; }
        public bool SkipNon200 { get; set; }
        public bool SkipNoIndex { get; set; }
        public bool OrderAlphabetically { get; set; }
        public string FilePath { get; set; }
        public string Comment { get; set; }

        public bool AddImages { get; set; }
        public bool SkipNonRelevantImages { get; set; }
        public int RelevantImageMaxReferences { get; set; }
        public bool SkipImagesWithNoAlt { get; set; }

        /// <summary>
        /// Sorts the list in place, either by crawl order (CrawlingProgressive) or by path.
        /// List.Sort is not stable, so pages with equal keys may change places.
        /// </summary>
        public static void OrderPagesToExport(bool crawlSort, bool crawlCanonical, List<CrawledPage> pages)
        {
            if (crawlSort)
                pages.Sort((x, y) => x.CrawlingProgressive.CompareTo(y.CrawlingProgressive));
            else
                pages.Sort((x, y) => CompareCanonicalAlphaPath(x, y, crawlCanonical));
        }

        private static int CompareCanonicalAlphaPath(CrawledPage x, CrawledPage y, bool useCanonical)
        {
            // With canonical ordering, a page's non-empty canonical path replaces its crawled path
            // as the key. string.CompareTo compares using the current culture, not ordinal order.
            string xPath = useCanonical && !string.IsNullOrEmpty(x.CanonicalPath) ? x.CanonicalPath : x.Path;
            string yPath = useCanonical && !string.IsNullOrEmpty(y.CanonicalPath) ? y.CanonicalPath : y.Path;
            return xPath.CompareTo(yPath);
        }
    }
}
