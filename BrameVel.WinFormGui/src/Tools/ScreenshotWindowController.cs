/*
 * Loads the stored screenshot for the selected page into the screenshot window and keeps it
 * current. SetContent records the page and waits to load until the window is the visible tool.
 * LoadContent then fetches the screenshot by the page's full URI. The controller listens to the
 * view and to the application-wide screenshot event, and drops the screenshot and viewer
 * subscriptions when the view closes.
 */
using System;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using System.IO;
using BrameVel.Spider.DB;

namespace BrameVel.WinFormGui.Tools
{
	public class ScreenshotWindowController : IController
	{
        IScreenshotWindowView view;
        CrawledPage page;
        bool needsToBeLoaded = false;

		public ScreenshotWindowController(IScreenshotWindowView view)
		{
            this.view = view;
            ((IView)view).Controller = this;
            view.ShootOneClicked += shotViewerTooled_ShootOneClicked;
            view.CurrentScreenshotRemoved += shotViewerTooled_CurrentScreenshotRemoved;
            // Application-wide subscription; it is removed in ScreenshotWindow_ViewClosed.
            TheApp.Instance.Shots.ScreenShot += Shots_ScreenShot;
            view.ViewClosed += ScreenshotWindow_ViewClosed;
		}

        void ScreenshotWindow_ViewClosed(object sender, EventArgs e)
        {
            view.ShootOneClicked -= shotViewerTooled_ShootOneClicked;
            view.CurrentScreenshotRemoved -= shotViewerTooled_CurrentScreenshotRemoved;
            TheApp.Instance.Shots.ScreenShot -= Shots_ScreenShot;
        }

        public CrawledPage Page
        {
            get { return page; }
        }

        void Shots_ScreenShot(object sender, Spider.ItemEventArgs<PageScreenshot> e)
        {
            if (page == null) { return; }
            PageScreenshot ss = e.Item;
            if (!PageAndScreenshotReferToSameUrl(page, ss)) { return; }
            
            // Only a viewer that currently has no screenshot is refreshed; a viewer already
            // showing one is left as it is.
            if (view.Screenshot == null)
            {
                //A lazy but fast way to update the screenshot in the viewer
                CrawledPage cp = page;
                // SetContent ignores the same page, so the page is cleared and then set again to
                // force a new fetch. For example, with page P shown without a shot,
                // SetContent(null) and then SetContent(P) mark a reload and, if the tool is
                // visible, load P's screenshot.
                SetContent(null);
                SetContent(cp);
            }
        }

        void shotViewerTooled_CurrentScreenshotRemoved(object sender, EventArgs e)
        {
            CrawledPage cp = page;
            SetContent(null);
            SetContent(cp);
        }

        /// <summary>
        /// Matches when both authority and path are equal; nothing else is compared, and neither
        /// argument may be null.
        /// </summary>
        public static bool PageAndScreenshotReferToSameUrl(CrawledPage page, PageScreenshot screenshot)
        {
            if (page.Authority != screenshot.PageLocator.DomainAuthority.Name) { return false; }
            return page.Path == screenshot.PageLocator.Path;            
        }
		      
        public void SetContent(CrawledPage page)
        {
            if (page == this.page){return;}
            this.page = page;
            // The page is recorded even when the view is disposed, but nothing is marked for
            // loading.
            if (view.IsSomethingDisposed()) { return; }
            needsToBeLoaded = true;
            if (view.IsToolVisible()){LoadContent();}   
        }

        /// <summary>
        /// Loads the stored screenshot of the current page, if any, into the view.
        /// </summary>
        public void LoadContent()
        {

            if (!needsToBeLoaded) { return; }

            PageScreenshot ss = null;
            
            if (page != null)
            {
                Uri uri = page.GetPageFullUri();
                DBBuilder dbb = TheApp.Instance.TheDbBuilder;
                // ss stays null when no page is set, and that null is passed to the viewer.
                ss = dbb.FetchScreenshot(uri);
            }
            view.SetViewerContent(page, ss);
            needsToBeLoaded = false;
        }

        void shotViewerTooled_ShootOneClicked(object sender, EventArgs e)
        {
            if (page == null) { return; }
            Uri uri = page.GetPageFullUri();
            // The dialog is modal, owned by this window, and disposed after it closes; this method
            // does not reload the viewer.
            using (ShotTakerDialog dlg = new ShotTakerDialog())
            {
                dlg.SetUri(uri);
                dlg.ShowDialog(view.Window);
            };
        }

        #region IController Members

        public IView View
        {
            get { return (IView)view; }
        }
        #endregion
    }
}
