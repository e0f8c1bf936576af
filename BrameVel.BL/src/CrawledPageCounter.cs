/*
 * Pairs a CrawledPage with a count fixed at construction, re-exposing the page's URL, path, title
 * and canonical fields read-only.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    public class CrawledPageCounter
    {
        public CrawledPage Page { get; private set; }

        public CrawledPageCounter(CrawledPage page, int count)
        {
            Page = page;
            Count = count;
        }

        /// <summary>
        /// Every pass-through reads Page on access, so a null page fails here, not in the
        /// constructor.
        /// </summary>
        public string UriLeftPart => Page.UriLeftPart;

        public string Url => Page.Url;

        public string Path => Page.Path;

        public string PathDecoded => Page.PathDecoded;

        public string Title => Page.Title;

        public int Count { get; private set; }

        public string CanonicalUrl => Page.CanonicalUrl;

        public string CanonicalPath => Page.CanonicalPath;

        public string CanonicalPathDecoded => Page.CanonicalPathDecoded;
    }
}
