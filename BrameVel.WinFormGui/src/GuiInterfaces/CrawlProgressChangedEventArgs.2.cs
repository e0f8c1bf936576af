/*
 * Carries a snapshot of crawl progress to event handlers: timing, page status counts, and two
 * histograms of crawled pages, one bucketed by depth and one by time. All four values are filled
 * in through setters after the parameterless constructor runs.
 */
using System;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Histogram;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public class CrawlProgressChangedEventArgs : EventArgs
    {
        public CrawlProgressChangedEventArgs()
        {
        }

        public TimeDescriptor TimeDescriptor { get; set; }

        public PageStatusCounters PageStatusCounters { get; set; }

        public HistoBucketCollection<CrawledPage> HistoBucketCollectionDepth { get; set; }

        public HistoBucketCollection<CrawledPage> HistoBucketCollectionTime { get; set; }
    }
}
