/*
 * Splits the crawl window's notifications into small event sources, so a consumer subscribes only
 * to what it needs. The sources cover page search results, node selection, output messages, crawl
 * counts and session changes, progress, histogram data, robots.txt and issue lists, and hreflang
 * maps.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public interface IPageNodesFinder
    {
        event EventHandler<BL.SearchStuff.CrawledPagesFoundEventArgs> PageNodesFound;
    }
    /// <summary>
    /// SelectNode is overloaded, so a node can be picked by page object or by URI.
    /// </summary>
    public interface IPageNodeSelector
    {
        event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        void SelectNode(CrawledPage page);
        void SelectNode(Uri uri);
    }
    /// <summary>
    /// Internal and built on IPageNodeSelector, so an implementer also provides selection; GetPage
    /// turns a URI into its page.
    /// </summary>
    internal interface IReferrerLinkFinder : IPageNodeSelector
    {
        CrawledPage GetPage(Uri uri);
        event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;
    }
    public interface IOutputWriter
    {
        event EventHandler<MessageListEventArgs> Messages;
    }
    public interface ICrawlSessionViewer
    {
        CrawlingSession CrawlSession { get; }
        ISiteCrawler Crawler { get;}
        event EventHandler<CrawlCountsEventArgs> CountsComputed;
        event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
    }
    public interface ICrawlProgressEmitter
    {
        event EventHandler<CrawlProgressChangedEventArgs> CrawlProgressChanged;
    }

    public interface ICrawlProgressViewer
    {
        event EventHandler<ItemEventArgs<CrawlingSession>> SessionOptionsReady;
    }
    public interface IHistogramSource
    {
        event EventHandler<ItemEventArgs<BL.Histogram.HistoBucketCollection<CrawledPage>>> HistographSourceChanged;
    }

    /// <summary>
    /// These four sources are internal, usable only within this assembly.
    /// </summary>
    internal interface INonCrawlableOwner
    {
        event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound;
    }
    internal interface IRobotsTxtFounder
    {
        event EventHandler<CrawledPageListEventArgs> BotPageFound;
    }
    internal interface IRobotsTxtFetcher
    {
        event EventHandler<ItemEventArgs<IRobotsTxt>> RobotsTxtFetched;
    }
    internal interface IIssueOwner
    {
        event EventHandler<CrawledPageListEventArgs> IssuesFound;
    }


    public interface IHrefLangFeeder
    {
        event EventHandler<Forms.HRefLangMapEventArgs> HRefLangMapBuilt;
    }
    /// <summary>
    /// Its PageNodeSelected event has the same name and type as IPageNodeSelector's, so one public
    /// event on a class can satisfy both interfaces.
    /// </summary>
    public interface IPageSelector
    {
        CrawledPage GetSelectedPage();
        event EventHandler<CrawledPageEventArgs> PageNodeSelected;
    }

}
