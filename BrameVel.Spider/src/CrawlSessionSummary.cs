/*
 * The statistics a crawler hands over when a crawl ends: why it ended, how much it fetched, its
 * rates and its times.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    public class CrawlSessionSummary
    {
        public CompletionReason CompletionReason { get; set; }

        public int CrawledPages { get; set; }

        public int CrawledImages { get; set; }

        public double RequestsPerSecond { get; set; }

        public double SecondsPerRequest { get; set; }

        public double PagesPerSecond { get; set; }

        public double SecondsPerPage { get; set; }

        public TimeSpan TotElapsed { get; set; }

        /// <summary>
        /// The part of TotElapsed spent waiting for HTTP responses.
        /// </summary>
        public TimeSpan TotFetching { get; set; }

        public DateTime EndTime { get; set; }
    }
}
