/*
 * Controls the search results window. SetResults passes a result list and its criteria to the
 * view. When a grid cell is entered, PageFoundSelected is raised with that page. Tool commands act
 * on the current row: copy or open its full URL, or raise GoToUrl for its referrer or location URL
 * through GridToolsHelper. Filled is raised only when some caller invokes OnFilled after filling
 * the view.
 */
using System;
using System.Collections.Generic;

using BrameVel.WinFormGui.Forms;
using BrameVel.BL.SearchStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider;
namespace BrameVel.WinFormGui.Tools
{
	using BrameVel.WinFormGui.GuiInterfaces;

	public class FindResultWindowController : IController, ICloseController {

		#region fields
		IFindResultWindowView view;
		#endregion

		#region ctor
		public FindResultWindowController (IFindResultWindowView view) {
			this.view = view; view.Controller = this;
		}
		#endregion

		public void SetResults (ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria) {
			this.view.SetResults(resultList, searchCriteria);
		}

		/// <summary>
		/// We announce that new data was injected, so that it can be repositioned.
		/// </summary>
		public event EventHandler Filled;
		public void OnFilled(EventArgs e) {
			if (this.Filled != null)
			{
				this.Filled(this, e);
			}
		}

		#region GUI event handling

		/// <summary>
		/// Called by the view with the row's page; the event args carry no second value.
		/// </summary>
		public void dataGrid_CellEnter(CrawledPage page) {
			this.OnPageFoundSelected(new CrawledPageEventArgs(page, null));
		}
		#endregion

		/// <summary>
		/// The callers are interested in the selection of a particular PageFound item.
		/// </summary>
		public event EventHandler<CrawledPageEventArgs> PageFoundSelected;
		protected void OnPageFoundSelected (CrawledPageEventArgs e) {
			if(this.PageFoundSelected != null) {
				this.PageFoundSelected(this, e);
			}
		}

		#region public tools interface
		/// <summary>
		/// Returns silently when no row is current; otherwise it copies the page's full URI as
		/// text.
		/// </summary>
		public void CopyURL () {
			var page = this.view.GetCurrentRowItem();
			if(page == null) {
				return;
			}
			var uri = page.GetPageFullUri();
			this.view.CopyToClipboard(uri.ToString());
		}

		/// <summary>
		/// The window handle is passed to BrowserLauncher along with the page's full URI.
		/// </summary>
		public void BrowseURL ( IntPtr handle ) {
			var page = this.view.GetCurrentRowItem();
			if(page == null) {
				return;
			}
			var uri = page.GetPageFullUri();
			BrowserLauncher.Start(uri.ToString(), handle);
		}

		/// <summary>
		/// The current row may be null; the null check is left to GridToolsHelper, which receives
		/// the page, a selector for the referrer URI and OnGoToUrl as the callback.
		/// </summary>
		public void GoToReferrerUrl () {
			var page = this.view.GetCurrentRowItem();
			GridToolsHelper.FireGoToPropertyEvent(page, x => x.GetPageReferrerFullUri(), this.OnGoToUrl);
		}

		public void GoToLocationUrl () {
			var page = this.view.GetCurrentRowItem();
			GridToolsHelper.FireGoToPropertyEvent(page, x => x.GetPageLocationFullUri(), this.OnGoToUrl);
		}

		public event EventHandler<ItemEventArgs<Uri>> GoToUrl;

		protected virtual void OnGoToUrl ( ItemEventArgs<Uri> e ) {
			if(this.GoToUrl != null) {
				this.GoToUrl(this, e);
			}
		}

		#endregion

		#region IController Members

		/// <summary>
		/// Does nothing unless TheApp.Instance.Eto is true; otherwise it closes and disposes the
		/// view and sets it to null, so later tool commands need a new view.
		/// </summary>
		public void CloseForm () {
			if(!TheApp.Instance.Eto) {
				return;
			}
			this.view.CloseForm();
			this.view.DisposeForm();
			this.view = null;
		}

		public void OnFormClosed () {
		}

		public IView View {
			get { return this.view; }
		}
		#endregion
	}
}
