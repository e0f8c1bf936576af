/*
 * Defines what a host uses to run a site crawl. CrawlSite starts it with session parameters, Stop,
 * Pause and Resume steer it, and the host polls status, elapsed time, the applied crawl delay and
 * the request counters. Progress comes back through events, including batches of fetch results in
 * FetchedList and a session summary on Completed.
 */
namespace BrameVel.Spider
{
    using BrameVel.Spider.DataStructures;
    using DB.Entities;
    using System;
    using System.Collections.Generic;

    public interface ISiteCrawler
    {
        /* These methods are used by the host to indicate crawler actions */

        void Stop();

        /// <summary>
        /// Each command has a matching event, here Paused, so the host learns when the change has
        /// happened.
        /// </summary>
        void Pause();

        void Resume();

        /* These properties are implemented to characterize the crawler's current state */

        CrawlerStatusEnum CrawlerStatus { get; }

        TimeSpan ElapsedTime { get; }

        TimeSpan AppliedCrawlDelay { get; }

        int FetchedPages { get; }

        int FetchedImages { get; }

        int FetchedItemsConsumingLimit { get; }

        int TotalHttpRequests { get; }

        int TotalItems { get; }

        int CrawlProgressive { get; }

        /// <summary>
        /// Lets a host tell whether the QueuedUrls count is available before reading it.
        /// </summary>
        bool QueuedUrlsDefined { get; }

        int QueuedUrls { get; }

        int MaxRequests { get; }

        /// <summary>
        /// Takes every setting for the run in one parameters object.
        /// </summary>
        void CrawlSite(CrawlingSessionParameters crawlParams);

        RobotsTxtBag ItsRobotsTxtBag { get; set; }

        CrawlingSession CrawlingSession { get; set; }

        event EventHandler Stopped;

        event EventHandler Paused;

        event EventHandler Resumed;

        event EventHandler<ItemEventArgs<CrawlSessionSummary>> Completed;

        event EventHandler<MessageEventArgs> Messaged;

        /// <summary>
        /// Raised after the links found on a fetched page are queued.
        /// </summary>
        event EventHandler Enqueued;

        /// <summary>
        /// Delivers fetch results as a list, so one event can carry several fetches.
        /// </summary>
        event EventHandler<ItemEventArgs<List<FetchEventArgs>>> FetchedList;


        /// <summary>
        /// Settable arrays, so the host can fill them before CrawlSite runs.
        /// </summary>
        string[] ParamsToSkip { get; set; }

        string[] ExtensionsToSkip { get; set; }
    }
}
