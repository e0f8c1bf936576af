/*
 * Feeds a grid listing pages with per-page counts for one audit suggestion, and handles the grid's
 * commands. SetList binds the rows, shows the "count / total (percent)" summary, and remembers the
 * crawl session, text and page total that DoOpenInTabularView later passes to the tabular-view
 * command, so SetList must run first. Copying and opening a URL act on the view's selected page,
 * and exports go to the grid's DataGridViewExController. Outside design mode the controller
 * follows edition and language changes on TheApp.Instance until Dispose detaches it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Resources;
using BrameVel.BL;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Controls {
	public class SuggestionGridController : IController, IPageSelector, IExportable {
		public enum Column { UriLeftPart, Url, Path, PathDecoded, Title, Count, CanonicalUrl, CanonicalPath, CanonicalPathDecoded }
		private ISuggestionGridView view;
		private DataGridViewExController grid;

		private List<CrawledPageCounter> list;
		private CrawlingSession crawlSession;
		private string text;
		
		/// <summary>
		/// Stays -1 until SetList supplies the real total.
		/// </summary>
		private int totPages = -1;

		public SuggestionGridController(ISuggestionGridView view, bool isDesignMode = false) {
			this.view = view;
			view.Controller = this;

			grid = view.GetDataGridViewExView().Controller;

			if (!isDesignMode) {
				TheApp.Instance.EditionChanged += new EventHandler<Spider.ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
				// Called once with null arguments so the row limit comes from
				// IocContainer.GetEditionMediator before any edition change is raised.
				Instance_EditionChanged(this, null);

				TheApp.Instance.PostLanguageChanged += new EventHandler(Instance_PostLanguageChanged);
			}
		}

		void Instance_EditionChanged(object sender, Spider.ItemEventArgs<IEditionMediator> e) {
			var edition = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();
			view.MaxItemsToShow = edition.SuggGridMaxGridItems;
		}

		void Instance_PostLanguageChanged(object sender, EventArgs e) {
			view.SetCountName();
		}

		/// <summary>
		/// TheApp.Instance's events keep a reference to this controller, so these handlers keep
		/// running and keep it reachable until they are removed here.
		/// </summary>
		public void Dispose() {
			TheApp.Instance.EditionChanged -= new EventHandler<Spider.ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
			TheApp.Instance.PostLanguageChanged -= new EventHandler(Instance_PostLanguageChanged);
		}

		public void SetList(List<CrawledPageCounter> list, ISuggestionSummaryItem suggItem, string text, Spider.DB.Entities.CrawlingSession crawlSession, int totPages) {
			this.crawlSession = crawlSession;
			this.totPages = totPages;

			this.list = list;
			this.text = text;
			var ec = new ExportContext() {
				ReportName = this.CalculateExportName(text, crawlSession)
			};
			view.SortableBind(this.list, ec);

			var totValidPages = suggItem.TotValidPages;
			// For Count 25, TotValidPages 200 and Percentage 0.125 this gives "25 / 200 (12.5%)".
			// The % specifier multiplies by 100 and 0.## drops trailing zeros, so 0.5 shows as
			// 50%.
			var percentageText = String.Format(CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##%})", suggItem.Count, totValidPages, suggItem.Percentage);
			view.SetTxtCount(percentageText);

			view.SetDescription(text);

			// The count-column name is refreshed only when a CountName delegate has been supplied.
			if (view.CountName != null)
				view.SetCountName();
		}

		#region pagenode selection
		public void OnPageNodeSelected(object sender, CrawledPageEventArgs e) {
			var tmp = PageNodeSelected;
			if (tmp != null)
				tmp(sender, e);
		}
		public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
		#endregion

		#region IPageSelector Members
		public CrawledPage GetSelectedPage() {
			return view.GetSelectedPage();
		}
		#endregion

		#region method call based on clicking an edit field
		public void SetCriteriaFields(string mask, int limit) {
			view.SetCriteriaFields(mask, limit);
		}

		public Func<string> CountName {
			get { return view.CountName; }
			set { view.CountName = value; }
		}

		#endregion

		#region operations
		public void CopyFullUrl() {
			var page = view.GetSelectedPage();
			if (page == null)
				return;
			var url = page.GetPageFullUri();
			view.CopyToClipboard(url.ToString());
		}

		/// <summary>
		/// Does nothing when no row is selected. The handler is passed on to BrowserLauncher.Start
		/// with the page's full URI.
		/// </summary>
		public void BrowseUrl(IntPtr handler) {
			var page = view.GetSelectedPage();
			if (page == null)
				return;
			var url = page.GetPageFullUri();
			BrowserLauncher.Start(url.ToString(), handler);
		}

		public void DoOpenInTabularView() {
			var list = view.GetCrawledPages();
			if (list == null || list.Count==0) {
				view.ShowMessageNoMuchToExport();
			} else {
				var pages = new List<CrawledPage>(list.Count);
				// The first item's type decides how the whole list is read, so every item must be
				// a CrawledPage, or every one a CrawledPageCounter.
				if (list[0] is CrawledPage) {
					foreach (CrawledPage page in list)
						pages.Add(page);
				} else {
					foreach (CrawledPageCounter c in list) {
						CrawledPage page = c.Page;
						pages.Add(page);
					}
				}
				TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, crawlSession, null, StartProjectFormController.StartMode.LoadProject, null, text, pages, totPages, null);
			}
		}

		public void ExportToExcel() {
			if (grid == null)
				return;
			grid.ExportToExcel();
		}

		public void ExportToCsv() {
			if (grid == null)
				return;
			grid.ExportToCsv();
		}
		#endregion

		#region IView
		public IView View {
			get { return view; }
		}
		#endregion
	}
}
