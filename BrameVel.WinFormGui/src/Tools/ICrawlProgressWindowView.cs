/*
 * Shows a session's crawl options, then progress updates, each paired with a TimeSpan simTime, and
 * takes a help prefix.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
    public interface ICrawlProgressWindowView : Forms.IView
    {
        void FillCrawlOptions(CrawlingSession crawlSession);
        void SetProgress(GuiInterfaces.CrawlProgressChangedEventArgs e, TimeSpan simTime);
        void SetHelpPrefix(string helpPrefix);
    }
}
