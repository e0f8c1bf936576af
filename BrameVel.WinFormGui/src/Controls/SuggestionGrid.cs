/*
 * Shows crawled-page counters in a sortable grid with a toolbar above it. User actions are passed
 * to a SuggestionGridController, which is created in the constructor. These actions are row
 * selection, the right-click menu and the tabular-view and export buttons. The controller calls
 * back through the public setters and GetCrawledPages to fill the grid, the counts and the
 * captions. MaxItemsToShow caps the visible rows: later rows are drawn blank and are reported to
 * the controller as no selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.Resources;
using Image = System.Drawing.Image;

namespace BrameVel.WinFormGui.Controls {
	public partial class SuggestionGrid : UserControl, IView, ISuggestionGridView {
		private SuggestionGridController controller;

		public SuggestionGrid () {
			InitializeComponent ();
			// int.MaxValue means no limit. Every limit check first compares against it.
			MaxItemsToShow = int.MaxValue;

			// DesignMode is still false inside a constructor, so the licence usage mode is checked
			// as well to detect the designer.
			var isDesigner = DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
			controller = new SuggestionGridController (this, isDesigner);
			grid.CellFormatting += grid_CellFormatting;
		}

		private void grid_CellFormatting (object sender, DataGridViewCellFormattingEventArgs e) {
			var iCol = e.ColumnIndex;
			if (iCol == -1 || e.RowIndex == -1)
				return;

            // With a limit of 10 and 25 rows, rows 10 to 24 are blanked. The URL cell of any row
            // whose index is a multiple of the limit (10 and 20 here) shows the notice with 25 -
            // 10 = 15 as the count of hidden pages.
            if (MaxItemsToShow != int.MaxValue && e.RowIndex >= MaxItemsToShow) {
                e.Value = string.Empty;

                if (e.ColumnIndex == colUrl.Index && e.RowIndex % MaxItemsToShow == 0) {
                    var msg = Strings.SuggestionGridP_ThereAreOtherPagesToSee;
                    var num = grid.RowCount - MaxItemsToShow;
                    var msgN = string.Format (System.Globalization.CultureInfo.CurrentCulture, msg, num) + " " + Strings.SuggestionTree_PurcheseLicense2SeeMore;
                    e.Value = msgN;
                    e.CellStyle.ForeColor = Color.Gray;
                    e.CellStyle.Font = new Font (grid.Font, FontStyle.Italic);
                }

                // Marks the value as final so the grid does not format the bound value over the
                // blank text.
                e.FormattingApplied = true;
            }

		}

		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public int MaxItemsToShow { get; set; }

		/// <summary>
		/// The controller is disposed only on an explicit dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null))
				components.Dispose ();

			if (disposing)
				controller.Dispose ();

			base.Dispose (disposing);
		}

		/// <summary>
		/// When CountName is null, the count column keeps its designer header.
		/// </summary>
		public void SetCountName () {
			if (CountName != null)
				colCount.HeaderText = CountName ();
		}

		public void SortableBind (List<CrawledPageCounter> list, ExportContext context)
				=> grid.SortableBind (list, context);

		/// <summary>
		/// Maps the controller's column enum to this control's columns. Null or empty input leaves
		/// the grid's mandatory columns as they were, and enum values with no case are skipped.
		/// </summary>
		public void SetMandatoryColumns (SuggestionGridController.Column [] columns) {
			if (columns == null || columns.Length == 0)
				return;

			var mandatoryColumns = new List<object> ();
			foreach (var col in columns) {
				switch (col) {
				case SuggestionGridController.Column.UriLeftPart:
					mandatoryColumns.Add (colUriLeftPart);
					continue;
				case SuggestionGridController.Column.Url:
					mandatoryColumns.Add (colUrl);
					continue;
				case SuggestionGridController.Column.Path:
					mandatoryColumns.Add (colPath);
					continue;
				case SuggestionGridController.Column.PathDecoded:
					mandatoryColumns.Add (colPathDecoded);
					continue;
				case SuggestionGridController.Column.Title:
					mandatoryColumns.Add (colTitle);
					continue;
				case SuggestionGridController.Column.Count:
					mandatoryColumns.Add (colCount);
					continue;
				case SuggestionGridController.Column.CanonicalUrl:
					mandatoryColumns.Add (colCanonicalUrl);
					continue;
				case SuggestionGridController.Column.CanonicalPath:
					mandatoryColumns.Add (colCanonicalPath);
					continue;
				case SuggestionGridController.Column.CanonicalPathDecoded:
					mandatoryColumns.Add (colCanonicalPathDecoded);
					continue;
				}
			}

			grid.MandatoryColumns = mandatoryColumns;
		}

		public void SetTxtCount (string cntTxt)
			=> SafeGui.SetToolStripItemText (toolStrip, tsTxtCount, cntTxt);

		public void SetDescription (string descr)
			=> SafeGui.SetToolStripItemText (toolStrip, tsLblDescr, descr + ":");

		/// <summary>
		/// The limit fills the mask's format placeholder, using the current culture.
		/// </summary>
		public void SetCriteriaFields (string mask, int limit)
			=> SafeGui.SetToolStripItemText (toolStrip, tsTxtCriteria, string.Format (CultureInfo.CurrentCulture, mask, limit));

		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Func<string> CountName { get; set; }

		/// <summary>
		/// Reports the entered row's page to the controller. The page is null when the row is a
		/// header, is not bound to a counter, or lies past the limit, so hidden rows never count as
		/// a selection.
		/// </summary>
		private void grid_RowEnter (object sender, DataGridViewCellEventArgs e) {
			CrawledPage page = null;
			if (e.RowIndex != -1) {
				var item = grid.Rows [e.RowIndex].DataBoundItem as CrawledPageCounter;
				if (item != null)
					page = item.Page;
			}

			if (page != null && MaxItemsToShow != int.MaxValue && e.RowIndex >= MaxItemsToShow)
				page = null;

			controller.OnPageNodeSelected (sender, new CrawledPageEventArgs (page, null));
		}

		public CrawledPage GetSelectedPage () {
			if (grid.CurrentRow == null)
				return null;

			var counter = grid.CurrentRow.DataBoundItem as CrawledPageCounter;
			if (counter == null)
				return null;

			return counter.Page;
		}

		/// <summary>
		/// Header cells are ignored. Only the right button opens the menu.
		/// </summary>
		private void grid_CellMouseDown (object sender, DataGridViewCellMouseEventArgs e) {
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			var grid = sender as DataGridView;
			if (grid == null)
				return;

			if (e.Button == MouseButtons.Right)
				SetCellContextMenu (e, grid, contextMenuStrip);
		}

		protected void SetCellContextMenu (DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu) {
			// Moving the current cell first makes GetSelectedPage read the row that was clicked,
			// not the previous one.
			grid.CurrentCell = grid.Rows [e.RowIndex].Cells [e.ColumnIndex];
			var col = grid.Columns [e.ColumnIndex];
			// Unbound columns get no menu.
			if (!col.IsDataBound)
				return;

			var page = GetSelectedPage ();
			if (page == null)
				return;

			var items = ChoseMenuItemsForPage (page);
			SiteTree.SetMenuItemsVisibility (contextMenu, items);

			var rect = grid.GetCellDisplayRectangle (e.ColumnIndex, e.RowIndex, true);
			// e.X and e.Y are relative to the cell, so they are added to the cell's top-left
			// corner to place the menu at the mouse.
			contextMenu.Show (grid, new Point (rect.Left + e.X, rect.Top + e.Y));
		}

		/// <summary>
		/// Both URL actions are offered for every page.
		/// </summary>
		private List<ToolStripItem> ChoseMenuItemsForPage (CrawledPage page) {
			var items = new List<ToolStripItem> ();
			items.Add (miCopyFullUrl);
			items.Add (miBrowseUrl);
			return items;
		}

		private void miCopyFullUrl_Click (object sender, EventArgs e) {
			controller.CopyFullUrl ();
		}

		private void miBrowseUrl_Click (object sender, EventArgs e) {
			controller.BrowseUrl (this.Handle);
		}

		/// <summary>
		/// The grid's data source is cast directly, so a source that is not an IList throws here.
		/// </summary>
		public IList GetCrawledPages () {
			return (IList)grid.DataSource;
		}

		public void ShowMessageNoMuchToExport () {
			TheApp.Instance.ShowMessageBox (() => MessageBox.Show (this, Strings.MessageNoMuchToExport, Strings.OpenInTabularView, MessageBoxButtons.OK, MessageBoxIcon.Hand));
		}

		private void tsBtnTabularView_Click (object sender, EventArgs e) {
			controller.DoOpenInTabularView ();
		}

		private void tsBtnExportToExcel_Click (object sender, EventArgs e) {
			controller.ExportToExcel ();
		}

		private void tsBtnExportToCvs_Click (object sender, EventArgs e) {
			controller.ExportToCsv ();
		}

		public void CopyToClipboard (string text) {
			SafeClipboard.SetText (this, text);
		}

		public IDataGridViewExView GetDataGridViewExView () {
			return grid;
		}

		public IController Controller {
			get { return controller; }
			// Only a SuggestionGridController can be assigned. Any other controller fails the
			// cast.
			set { controller = (SuggestionGridController)value; }
		}
	}
}
