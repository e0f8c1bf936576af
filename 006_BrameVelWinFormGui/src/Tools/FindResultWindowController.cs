/*
 * Connects the find-results grid to the rest of the GUI. SetResults passes found pages and search
 * criteria to the view, and OnFilled is public so the view can raise Filled once it is populated.
 * Entering a grid cell raises PageFoundSelected for that row's page. GoToReferrerUrl and
 * GoToLocationUrl take the current row and, through GridToolsHelper, raise GoToUrl with the chosen
 * address.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools {
    /// <summary>
    /// Handles rowchange of FindResultWindows grid
    /// </summary>
    public class FindResultWindowController : IController {
        IFindResultWindowView view;

        public FindResultWindowController(IFindResultWindowView view) {
            this.view = view;
            view.Controller = this;
        }

        public void SetResults(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria) {
            view.SetResults(resultList, searchCriteria);
        }

        public event EventHandler Filled;

        public void OnFilled(EventArgs e) {
            var handler = Filled;
            if (handler != null)
                handler(this, e);
        }

        public void dataGrid_CellEnter(CrawledPage page) {
            // The event is built with null as its second argument; only the page is supplied.
            OnPageFoundSelected(new CrawledPageEventArgs(page, null));
        }

        public event EventHandler<CrawledPageEventArgs> PageFoundSelected;

        protected void OnPageFoundSelected(CrawledPageEventArgs e) {
            var handler = PageFoundSelected;
            if (handler != null) handler(this, e);
        }

        public void GoToReferrerUrl() {
            var rowItem = view.GetCurrentRowItem();
            // The lambda chooses which address of the row is reported; GridToolsHelper decides
            // whether GoToUrl is actually raised.
            Helpers.GridToolsHelper.FireGoToPropertyEvent(rowItem, x => x.GetPageReferrerFullUri(), OnGoToUrl);
        }

        public void GoToLocationUrl() {
            var rowItem = view.GetCurrentRowItem();
            Helpers.GridToolsHelper.FireGoToPropertyEvent(rowItem, x => x.GetPageLocationFullUri(), OnGoToUrl);
        }

        #region OnGoToUrl
        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;

        protected virtual void OnGoToUrl(ItemEventArgs<Uri> e) {
            var handler = GoToUrl;
            if (handler != null) handler(this, e);
        }
        #endregion

        #region IController Members

        public IView View {
            get { return view; }
        }
        #endregion
    }
}
