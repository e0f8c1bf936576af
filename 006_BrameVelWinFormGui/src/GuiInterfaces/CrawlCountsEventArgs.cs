using System;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    /// <summary>
    /// Used to set the page/link counter.
    /// </summary>
    public class CrawlCountsEventArgs : EventArgs
    {
        /// <summary>
        /// Items found updated by the crawler
        /// </summary>
        public Int32 Items { get; set; }
        /// <summary>
        /// Numbers of processed requests by the crawler
        /// </summary>
        public Int32 Requests { get; set; }
        /// <summary>
        /// Pages found updated by the crawler
        /// </summary>
        public Int32 Pages { get; set; }
        /// <summary>
        /// Filter text
        /// </summary>
        public string FilterText { get; set; }
    }
}
