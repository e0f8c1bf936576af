/*
 * Shows a page's screenshot and exposes the current screenshot and its window. It raises events
 * when one shot is requested, when the current screenshot is removed, and when the view closes.
 */
using System;
using BrameVel.Spider.DB.Entities;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Tools
{
    public interface IScreenshotWindowView 
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void SetViewerContent(CrawledPage page, PageScreenshot screenshot);
        event EventHandler ShootOneClicked;
        event EventHandler CurrentScreenshotRemoved;
        event EventHandler ViewClosed;
        PageScreenshot Screenshot { get; }
        IWin32Window Window { get; }

    }
}
