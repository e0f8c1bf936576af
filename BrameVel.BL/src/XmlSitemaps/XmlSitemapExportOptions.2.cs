/*
 * Holds the sitemap export settings and sorts the pages to export in place, either in crawl order
 * or alphabetically by path.
 */
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using System;
using System.Collections.Generic;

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
        /// <summary>
        /// With SkipNonRelevantImages set, an image referenced more times than this across scanned
        /// pages is left out: with 5, an image counted 6 times is dropped and one counted 5 times
        /// is kept.
        /// </summary>
        public int RelevantImageMaxReferences { get; set; }
        public bool SkipImagesWithNoAlt { get; set; }

        public static void OrderPagesToExport(bool crawlSort, bool crawlCanonical, List<CrawledPage> pages)
        {
            if (crawlSort)
            {// en el orden en que han sido crawleadas. 
                // Ascending CrawlingProgressive puts the earliest crawled page first.
                pages.Sort((x, y) => {
                    return x.CrawlingProgressive.CompareTo(y.CrawlingProgressive);
                });
            }
            else
            {
                pages.Sort((x, y) => {
                    return CompareCanonicalAlphaPath(x, y, crawlCanonical);
                });
            }        
        }

        static int CompareCanonicalAlphaPath(CrawledPage x, CrawledPage y, bool useCanonical)
        {
            // The canonical path replaces Path only when canonical ordering is asked for and the
            // page has one; string.CompareTo uses the current culture, so a page with Path /z and
            // canonical /a sorts before one with Path /b.
            string pathX = (useCanonical && !string.IsNullOrEmpty(x.CanonicalPath)) ? x.CanonicalPath : x.Path;
            string pathY = (useCanonical && !string.IsNullOrEmpty(y.CanonicalPath)) ? y.CanonicalPath : y.Path;
            return pathX.CompareTo(pathY);
        }


    }
}
