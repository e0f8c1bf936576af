/*
 * Contract for a screenshot window that shows a page's screenshot. It raises events when a single
 * shot is requested, when the current screenshot is removed and when the view closes, and it
 * exposes the shown screenshot and its native window.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;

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
