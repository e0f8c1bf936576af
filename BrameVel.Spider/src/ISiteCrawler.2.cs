/*
 * Controls a site crawl and reports on it while it runs. CrawlSite takes the session parameters,
 * Stop, Pause and Resume change the run, CrawlerStatus shows its state, and counters such as
 * FetchedPages, QueuedUrls and ElapsedTime expose progress. Results and notices leave through
 * events, with Completed carrying a CrawlSessionSummary.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    public interface ISiteCrawler
    {
        void Stop();
        void Pause();
        void Resume();

        CrawlerStatusEnum CrawlerStatus { get; }

        TimeSpan ElapsedTime { get; }

        TimeSpan AppliedCrawlDelay { get; }

        int FetchedPages { get; }

        int FetchedImages { get; }

        /// <summary>
        /// Le nombre de pages + le nombres d'images...
        /// </summary>
        int FetchedItemsConsumingLimit { get; }

        int TotalHttpRequests { get; }

        int TotalItems { get; }

        int CrawlProgressive { get; }

        bool QueuedUrlsDefined { get; }

        int QueuedUrls { get; }

        int MaxRequests { get; }

        void CrawlSite(CrawlingSessionParameters crawlParams);

        RobotsTxtBag ItsRobotsTxtBag { get; set; }

        CrawlingSession CrawlingSession { get; set; }

        event EventHandler Stopped;
        event EventHandler Paused;
        event EventHandler Resumed;
        event EventHandler<ItemEventArgs<CrawlSessionSummary>> Completed;
        event EventHandler<MessageEventArgs> Messaged;
        /// <summary>
        /// Fetch results arrive in batches: each FetchedList event carries a List of FetchEventArgs
        /// rather than a single page.
        /// </summary>
        event EventHandler<ItemEventArgs<List<FetchEventArgs>>> FetchedList;
        string[] ParamsToSkip { get; set; }
        string[] ExtensionsToSkip { get; set; }
    }
}
