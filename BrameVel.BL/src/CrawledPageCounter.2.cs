/*
 * Pairs a crawled page with a count and exposes the page's URL, path, title and canonical values
 * as read-only pass-through properties.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    public class CrawledPageCounter
    {
        /// <summary>
        /// The page is not checked here. Each pass-through property reads it on access, so a null
        /// page fails only when one of those properties is read.
        /// </summary>
        public CrawledPageCounter(CrawledPage page, int count)
        {
            this.Page = page;
            this.Count = count;
        }

        public CrawledPage Page { get; private set; }
        public string UriLeftPart { get { return this.Page.UriLeftPart; } }
        public string Url { get { return this.Page.Url; } }
        public string Path { get { return this.Page.Path; } }
        public string PathDecoded { get { return this.Page.PathDecoded; } }
        public string Title { get { return this.Page.Title; } }
        public int Count { get; private set; }

        public string CanonicalUrl { get { return this.Page.CanonicalUrl; } }
        public string CanonicalPath { get { return this.Page.CanonicalPath; } }
        public string CanonicalPathDecoded { get { return this.Page.CanonicalPathDecoded; } }
    }
}
