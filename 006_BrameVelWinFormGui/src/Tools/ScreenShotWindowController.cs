/*
 * Keeps the screenshot tool showing the screenshot of the page currently selected. SetContent
 * records the page, and if the tool is visible, LoadContent fetches the stored screenshot for the
 * page's full URI and passes both to the view. While the tool is hidden, the load waits until
 * LoadContent is called. The controller listens to the view's shoot and remove events and to the
 * application's screenshot notifications, and unsubscribes when the view closes.
 */
using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Tools {
    /// <summary>
    /// Supports the task of making the screenshot tool to display the page selected in the active MdiChild
    /// </summary>
    public class ScreenshotWindowController : IController {
        private IScreenshotWindowView view;
        private CrawledPage page;
        /// <summary>
        /// True when the page has changed but its screenshot has not yet been loaded into the view.
        /// </summary>
        private bool needsToBeLoaded;

        public ScreenshotWindowController(IScreenshotWindowView view) {
            this.view = view;
            ((IView)view).Controller = this;

            view.ShootOneClicked += shotViewerTooled_ShootOneClicked;
            view.CurrentScreenshotRemoved += shotViewerTooled_CurrentScreenshotRemoved;
            // Subscribes to an application-wide event, so ViewClosed must undo it; otherwise this
            // controller would keep reacting after its view is gone.
            TheApp.Instance.Shots.ScreenShot += Shots_ScreenShot;
            view.ViewClosed += ScreenshotWindow_ViewClosed;
        }

        /// <summary>
        /// Undoes the subscriptions made in the constructor; the ViewClosed handler itself stays
        /// attached.
        /// </summary>
        private void ScreenshotWindow_ViewClosed(object sender, EventArgs e) {
            view.ShootOneClicked -= shotViewerTooled_ShootOneClicked;
            view.CurrentScreenshotRemoved -= shotViewerTooled_CurrentScreenshotRemoved;
            TheApp.Instance.Shots.ScreenShot -= Shots_ScreenShot;
        }

        public CrawledPage Page {
            get { return page; }
        }

        void Shots_ScreenShot(object sender, ItemEventArgs<PageScreenshot> e) {
            if (page == null) {
                return;
            }
            PageScreenshot sshot = e.Item;
            if (!PageAndScreenshotReferToSameUrl(page, sshot)) {
                return; //shots mgr shoot other URL than the current one...
            }
            // Reloads only when the shot matches the current page and the view shows no screenshot
            // yet, so an image already on display is not replaced.
            if (view.Screenshot == null) {
                CrawledPage pp = page;
                // SetContent ignores the same page, so clearing it to null first makes the next
                // call mark the page as pending again and reload it.
                this.SetContent(null); //refresh
                this.SetContent(pp); //refresh
            }
        }

        void shotViewerTooled_CurrentScreenshotRemoved(object sender, EventArgs e) {
            CrawledPage pp = page;
            this.SetContent(null);  //refresh
            this.SetContent(pp);    //refresh
        }

        /// <summary>
        /// Verifies if the screenshot is made for the page
        /// </summary>
        public static bool PageAndScreenshotReferToSameUrl(CrawledPage page, PageScreenshot screenshot) {
            // The authority and the path must both match, compared with exact, case-sensitive
            // string equality.
            if (page.Authority != screenshot.PageLocator.DomainAuthority.Name) {
                return false;
            }
            return page.Path == screenshot.PageLocator.Path;
        }

        /// <summary>
        /// Takes the page as selected in the active MdiChild and loads it's associated screenshot if it has one.
        /// </summary>
        public void SetContent(CrawledPage page) {
            // Compares references, so passing the same instance again does nothing, even if its
            // screenshot has changed since.
            if (page == this.page) {
                return;
            }
            this.page = page;
            // A disposed view still gets the page recorded, but nothing is marked as pending or
            // loaded.
            if (view.IsSomethingDisposed()) {
                return;
            }
            needsToBeLoaded = true;
            // While the tool is hidden, loading waits until something calls LoadContent.
            if (view.IsToolVisible()) {
                LoadContent();
            }
        }

        public void LoadContent() {
            if (!needsToBeLoaded) {
                return;
            }
            // With a null page, nulls are passed to the view for both page and screenshot.
            PageScreenshot shot = null;
            if (page != null) {
                var uri = page.GetPageFullUri();
              shot = TheApp.Instance.TheDbBuilder.FetchScreenshot(uri);
            }
            view.SetViewerContent(page, shot);
            needsToBeLoaded = false;
        }

        private void shotViewerTooled_ShootOneClicked(object sender, EventArgs e) {
            if (page == null) {
                return;
            }
            var uri = page.GetPageFullUri();
            // The dialog is modal over the tool window and is disposed when the using block ends.
            using (var eye = new ShotTakerDialog()) {
                eye.SetUri(uri);
                eye.ShowDialog(view.Window);
            }
        }

        public IView View {
            get { return (IView)view; }
        }
    }
}
