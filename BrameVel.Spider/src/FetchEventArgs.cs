/*
 * Event data pairing a crawled page with its Uri; both are set once in the constructor and are
 * read-only from outside.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    public class FetchEventArgs : EventArgs
    {
        public CrawledPage CrawledPage { get; private set; }
        public Uri Uri { get; private set; }
        public FetchEventArgs(CrawledPage crawledPage, Uri uri)
        {
            CrawledPage = crawledPage;
            Uri = uri;
        }
    }
}
