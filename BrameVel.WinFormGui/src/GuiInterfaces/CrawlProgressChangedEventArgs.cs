/*
 * Event data for a crawl progress update: a time descriptor, page status counters and two
 * histogram bucket collections of crawled pages, one named for depth and one for time.
 */
using System;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public class CrawlProgressChangedEventArgs : EventArgs
    {
        public CrawlProgressChangedEventArgs()
        {
        }

        public Controls.TimeDescriptor TimeDescriptor { get; set; }
        public PageStatusCounters PageStatusCounters { get; set; }

        public HistoBucketCollection<CrawledPage> HistoBucketCollectionDepth { get; set; }
        public HistoBucketCollection<CrawledPage> HistoBucketCollectionTime { get; set; }
    }
}
