/*
 * A crawl session window fills its fields from a session and reacts to fetched lists, session
 * property changes and computed counts. It also shows or hides the crawl options, their link and
 * the chart tabs, sets the link text and positions the options. Computed progress arrives with the
 * session it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.BL.Sites;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    public interface ICrawlSessionWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        void PopulateFieldsThreadSafe(CrawlingSession crawlSession);
        /// <summary>
        /// These three members have event handler signatures, so a caller can attach them directly
        /// to crawler, session and session viewer events.
        /// </summary>
        void crawler_FetchedList(object sender, ItemEventArgs<List<FetchEventArgs>> e);
        void session_PropertyChanged(object sender, EventArgs e);
        void sessionViewer_CountsComputed(object sender, CrawlCountsEventArgs e);
        /// <summary>
        /// The three visibility flags can be both read and written, so a caller can query and
        /// toggle the options link, the options panel and the chart tabs.
        /// </summary>
        bool CrawlOptionsLinkVisible { get; 
            set; 
        }
        bool CrawlOptionsVisible { get; set; }
        bool ChartTabsVisible { get; set; }
        void PositionCrawlOptions();
        void SetCrawlOptionLinkText(string text);
        /// <summary>
        /// Takes the progress arguments together with the CrawlingSession they describe.
        /// </summary>
        void SetComputedSessionData(CrawlProgressChangedEventArgs status, CrawlingSession crawlSession);
        void SetHelpPrefix(string helpPrefix);
    }
}
