/*
 * Value type grouping crawl timings (real, delay, simulated delay) with page, request and queue
 * counts.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public struct TimeDescriptor
    {
        public TimeSpan RealTime { get; set; }
        public TimeSpan CrawlDelay { get;  set;  }
        public TimeSpan SimulatedCrawlDelay { get; set; }

        public int FetchedPages { get; set; }
        public int TotalHttpRequests { get; set; }
        public int QueuedUrls { get; set; }
        public int MaxRequests { get; set; }
    }
}
