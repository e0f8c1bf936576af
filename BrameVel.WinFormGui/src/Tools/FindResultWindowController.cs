/*
 * Drives a search-result list. The results and their criteria go straight to the view, and each
 * command acts on the grid's current row. Entering a cell raises PageFoundSelected with that row's
 * page. The copy and browse commands use the page's full URI, and the go-to commands raise GoToUrl
 * with the page's referrer or location URI.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.SearchStuff;
using Spider = BrameVel.Spider;
using Database = BrameVel.Spider.DB;

using BrameVel.WinFormGui.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Controller for search results
    /// </summary>
    public class FindResultWindowController : IController, ICloseController
    {
        #region Attributes
        private IFindResultWindowView view;
        #endregion

        #region Constructor
        public FindResultWindowController(IFindResultWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }
        #endregion

        #region LoadData
        /// <summary>
        /// Passes both the pages and the criteria that found them to the view; the controller keeps
        /// no copy of either.
        /// </summary>
        public void SetResults(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria)
        {
            view.SetResults(resultList, searchCriteria);
        }

        public event EventHandler Filled;
        /// <summary>
        /// Raises Filled to the current subscribers; the local copy keeps a concurrent unsubscribe
        /// from causing a null call.
        /// </summary>
        public void OnFilled(EventArgs e)
        {
            EventHandler handler = Filled;
            if (handler != null) handler(this, e);
        }
        #endregion

        #region Select Page

        /// <summary>
        /// Raises PageFoundSelected with the entered row's page and null as the second event
        /// argument.
        /// </summary>
        public void dataGrid_CellEnter(CrawledPage page)
        {
            OnPageFoundSelected(new Spider.Events.CrawledPageEventArgs(page, null));
        }

        public event EventHandler<Spider.Events.CrawledPageEventArgs> PageFoundSelected;
        protected void OnPageFoundSelected(Spider.Events.CrawledPageEventArgs e)
        {
            EventHandler<Spider.Events.CrawledPageEventArgs> handler = PageFoundSelected;
            if (handler != null) handler(this, e);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Resolves the current row's page to its full URI and copies its text; nothing happens
        /// when there is no current row.
        /// </summary>
        public void CopyURL()
        {
            CrawledPage crawledPage = view.GetCurrentRowItem();
            if (crawledPage == null) return;
            Uri uri = crawledPage.GetPageFullUri();
            view.CopyToClipboard(uri.ToString());
        }

        /// <summary>
        /// Opens the same full URI through BrowserLauncher, which receives the caller's window
        /// handle along with the URI text.
        /// </summary>
        public void BrowseURL(IntPtr handle)
        {
            CrawledPage crawledPage = view.GetCurrentRowItem();
            if (crawledPage == null) return;
            Uri uri = crawledPage.GetPageFullUri();
            Helpers.BrowserLauncher.Start(uri.ToString(), handle);
        }
        #endregion

        /// <summary>
        /// GridToolsHelper receives the row's page, which may be null, a selector for its referrer
        /// URI, and OnGoToUrl as the callback that raises GoToUrl.
        /// </summary>
        public void GoToReferrerUrl()
        {
            CrawledPage crawledPage = view.GetCurrentRowItem();
            GridToolsHelper.FireGoToPropertyEvent(crawledPage, delegate(CrawledPage x)
            {
                return x.GetPageReferrerFullUri();
            }, OnGoToUrl);
        }

        /// <summary>
        /// Same route as GoToReferrerUrl, but the selector returns the page's location URI.
        /// </summary>
        public void GoToLocationUrl()
        {
            CrawledPage crawledPage = view.GetCurrentRowItem();
            GridToolsHelper.FireGoToPropertyEvent(crawledPage, delegate(CrawledPage x)
            {
                return x.GetPageLocationFullUri();
            }, OnGoToUrl);
        }
        public event EventHandler<Spider.ItemEventArgs<Uri>> GoToUrl;
        protected virtual void OnGoToUrl(Spider.ItemEventArgs<Uri> e)
        {
            EventHandler<Spider.ItemEventArgs<Uri>> handler = GoToUrl;
            if (handler != null) handler(this, e);
        }


        #region ICloseController Members

        /// <summary>
        /// Closes and disposes the form and drops the view only when Eto is true; View returns null
        /// afterwards.
        /// </summary>
        public void CloseForm()
        {
            if (TheApp.Instance.Eto == false)
            {
            }
            else
            {
                ((ICloseView)this.view).CloseForm();
                ((ICloseView)this.view).DisposeForm();
                view = null;
            }
        }

        public void OnFormClosed()
        {
        }

        public IView View
        {
            get { return view; }
        }

        #endregion

        #region VSS Online Help Support
        /// <summary>
        /// Both help methods raise fixed topic keys for this window.
        /// </summary>
        internal void RaiseVSSHelpEvent_PageFound()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FindResults_PagesFound");
        }
        internal void RaiseVSSHelpEvent_Criteria()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FindResults_Criteria");
        }
        #endregion

    }
}
