/*
 * Event data carrying item, request and page counts for a crawl view together with a filter text.
 */
using System;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public class CrawlCountsEventArgs : EventArgs
    {
        public int Items { get; set; }

        public int Requests { get; set; }

        public int Pages { get; set; }

        public string FilterText { get; set; }

        public CrawlCountsEventArgs()
        { }
    }
}
