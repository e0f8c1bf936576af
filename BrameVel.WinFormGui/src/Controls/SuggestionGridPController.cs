/*
 * Does the same job as SuggestionGridController for a grid of plain CrawledPage rows, which shows
 * title and description columns instead of a count. SetList binds the rows, shows the "count /
 * total (percent)" summary, and stores the session, text and page total that DoOpenInTabularView
 * hands to the tabular-view command, so it must be called first. Unlike that controller, it does
 * not assign itself to view.Controller and follows only edition changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls {
	public class SuggestionGridPController : IController, IPageSelector, IExportable {
		public enum ColumnP { UriLeftPart, Url, Path, PathDecoded, Title, Description, CanonicalUrl, CanonicalPath, CanonicalPathDecoded }
		private ISuggestionGridPView view;
		private DataGridViewExController grid;

		private List<CrawledPage> list;
		private CrawlingSession crawlSession;
		private string text;

		/// <summary>
		/// Stays -1 until SetList supplies the page total.
		/// </summary>
		private int totPages = -1;

		public SuggestionGridPController(ISuggestionGridPView view, bool isDesignMode = false) {
			this.view = view;
			grid = view.GetDataGridViewExView().Controller;

			if (!isDesignMode) {
				TheApp.Instance.EditionChanged += new EventHandler<Spider.ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
				var component = view as System.ComponentModel.IComponent;
				if (component != null)
					component.Disposed += (s, a) => TheApp.Instance.EditionChanged -= Instance_EditionChanged;
				// Applied at once, with null arguments falling back to
				// IocContainer.GetEditionMediator, so the grid's row limit is set before any
				// edition change arrives.
				Instance_EditionChanged(this, null);
			}
		}

		void Instance_EditionChanged(object sender, Spider.ItemEventArgs<IEditionMediator> e) {
			var edition = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();
			view.MaxItemsToShow = edition.SuggGridMaxGridItems;
		}

		public void SetList(List<CrawledPage> list, ISuggestionSummaryItem suggItem, string text, CrawlingSession crawlSession, int totPages) {
			this.crawlSession = crawlSession;
			this.totPages = totPages;

			this.list = list;
			this.text = text;
			var ec = new ExportContext() {
				ReportName = this.CalculateExportName(text, crawlSession)
			};
			view.SortableBind(this.list, ec);

			var totValidPages = suggItem.TotValidPages;
			// A Count of 40 out of 160 valid pages, with Percentage 0.25, shows "40 / 160 (25%)"
			// using the current culture's separators.
			var percentageText = String.Format(CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##%})", suggItem.Count, totValidPages, suggItem.Percentage);
			view.SetTxtCount(percentageText);

			view.SetDescription(text);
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

		#region operations
		/// <summary>
		/// With no selected row, nothing is copied.
		/// </summary>
		public void CopyFullUrl() {
			var page = view.GetSelectedPage();
			if (page == null)
				return;
			var url = page.GetPageFullUri();
			view.CopyToClipboard(url.ToString());
		}

		public void BrowseUrl(IntPtr handler) {
			var page = view.GetSelectedPage();
			if (page == null)
				return;
			var url = page.GetPageFullUri();
			BrowserLauncher.Start(url.ToString(), handler);
		}

		public void DoOpenInTabularView() {
			var list = view.GetCrawledPages();
			if (list == null || list.Count == 0) {
				view.ShowMessageNoMuchToExport();
			} else {
				var pages = new List<CrawledPage>(list.Count);
				// All items must share the first item's type, and the command always receives a
				// List<CrawledPage>.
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
		/// <summary>
		/// Nothing happens when the view supplied no grid controller.
		/// </summary>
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

		/// <summary>
		/// Write-only: the value goes straight to the view and no state is kept here.
		/// </summary>
		public bool ShowTitle {
			set{
				view.ShowTitle = value;
			}
		}

		public bool ShowDescription {
			set {
				view.ShowDescription = value;
			}
		}
		#endregion

		#region IView
		public IView View {
			get { return view; }
		}
		#endregion
	}
}
