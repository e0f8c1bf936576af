/*
 * Contract for a crawl-session window that a controller drives. It fills its fields from a
 * session, and it receives crawler fetch lists, session property changes and computed counts
 * through methods shaped as event handlers. It can be asked whether the form or any control is
 * disposed, it can be closed or disposed, and its crawl-options panel and link text can be set.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    public interface ICrawlSessionWindowView
    {
        void PopulateFieldsThreadSafe(CrawlingSession crawlSession);

        void crawler_FetchedList(object sender, ItemEventArgs<List<FetchEventArgs>> e);

        void session_PropertyChanged(object sender, EventArgs e);

        void sessionViewer_CountsComputed(object sender, CrawlCountsEventArgs e);

        bool IsFormDisposed { get; }

        bool IsAnyControlDisposed { get; }

        void CloseForm();

        void DisposeForm();

        bool CrawlOptionsVisible { get; set; }

        void SetCrawlOptionLinkText(string text);
    }
}
