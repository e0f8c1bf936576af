/*
 * Displays one page's hreflang entries and lets a controller drive it: the controller is attached
 * through the Controller property, then pushes rows with SortableBind and status text with the
 * Display methods, and reads back the chosen filter and the current row. Entering the window asks
 * the controller to load content, and changing the filter asks it to rebind. Cell formatting turns
 * the bound boolean flags into OK, warning or error icons, and asks the controller about
 * robots.txt blocking for the two unbound robots columns. Right-clicks and link clicks open a
 * context menu that shows only the actions that apply to the row. Most handlers use the controller
 * without a null check, so it must be assigned before the window can gain focus or be clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.BL.Descriptors;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using static BrameVel.Spider.RobotsTxt;

namespace BrameVel.WinFormGui.Tools
{
    public partial class HRefLangWindow : ToolWindow, IHRefLangWindowView
    {
        /// <summary>
        /// Assigned only through the Controller property; it stays null until then.
        /// </summary>
        private HRefLangWindowController controller;

		public HRefLangWindow()
		{
			this.InitializeComponent(); 
			this.dataGrid.AutoGenerateColumns = false;
			// The designer sets MandatoryColumns to null, so this assignment has to come after
			// InitializeComponent.
			this.dataGrid.MandatoryColumns = new List<object>() { this.colHreflang, this.colAbsoluteURL };
			this.dataGrid.Sorted += this.dataGrid_Sorted;
            // Clears the selection after every bind, so no row looks selected until the user picks
            // one.
            this.dataGrid.DataBindingComplete += (sender, e) => { this.dataGrid.ClearSelection(); };
			this.dataGrid.CellFormatting += this.dataGrid_CellFormatting;
			this.Enter += this.HRefLangTool_Enter;
			this.Icon = Images.ImgResources.intsugg;


			LocalizedEnumComboHelper.SetDataSource<HRefLangWindowController.HrefLangTagIssueFilterEnum>(this.tsCmbShowWhat.ComboBox);
			// Setting the index raises SelectedIndexChanged, but the controller is still null
			// here, so the handler returns without binding.
			tsCmbShowWhat.SelectedIndex = 0;

			this.colIsMeta.Tag = "HRefLang_colIsMeta";
			this.colIsHttp.Tag = "HRefLang_colIsHttp";
			this.colIsXml.Tag = "HRefLang_colIsXml";
			this.colHreflang.Tag = "HRefLang_colHreflang";
			this.colLanguageName.Tag = "HRefLang_colLanguageName";
			this.colAbsoluteURL.Tag = "HRefLang_colAbsoluteURL";
			this.colHasUnknownLanguageCode.Tag = "HRefLang_colHasUnknownLanguageCode";
			this.colHasUnknownCountryCode.Tag = "HRefLang_colHasUnknownCountryCode";
			this.colHasUnusualLanguageCountryPair.Tag = "HRefLang_colHasUnusualLanguageCountryPair";
			this.colPointsToOutOfSessionUrls.Tag = "HRefLang_colPointsToOutOfSessionUrls";
			this.colPointsToNonCrawledUrls.Tag = "HRefLang_colPointsToNonCrawledUrls";
			this.colPointsToNonHtmlPages.Tag = "HRefLang_colPointsToNonHtmlPages";
			this.colPointsToNoIndexPages.Tag = "HRefLang_colPointsToNoIndexPages";
			this.colPointsToNonCanonicalPages.Tag = "HRefLang_colPointsToNonCanonicalPages";
			this.colPointsToHttpIssueUrls.Tag = "HRefLang_colPointsToHttpIssueUrls";
			this.colPointsToNoReturnTag.Tag = "HRefLang_colPointsToNoReturnTag";
			this.colXDefaultPointsToCachableRedirect.Tag = "HRefLang_colXDefaultPointsToCachableRedirect";
			this.colHref.Tag = "HRefLang_colHref";
			this.colLine.Tag = "HRefLang_colLine";
			this.colPosition.Tag = "HRefLang_colPosition";
			this.colRobotsTxt.Tag = "HRefLang_colRobotsTxt";
			this.colBlockingDirective.Tag = "HRefLang_colBlockingDirective";
			this.colInternal.Tag = "HRefLang_colInternal";
			
			// Each label and its text box raise the same help event; these lambdas use the
			// controller directly.
			this.tsLblShowWhat.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_ShowWhat(); };
			this.tsCmbShowWhat.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_ShowWhat(); };
			this.tsLblShown.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_Shown(); };
			this.tsTxtShown.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_Shown(); };
			this.tsLblGenLangMissing.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_GenLangMissing(); };
			this.tsTxtGenLangMissing.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_GenLangMissing(); };
			this.tsLblPageUrl.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_PageUrl(); };
			this.tsTxtPageUrl.Click += (sender, e) => { this.controller.RaiseVSSHelpEvent_PageUrl(); };
        }

        /// <summary>
        /// Reports only the grid's state, not the window's.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return this.dataGrid.IsDisposed;
        }

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get { return IsDisposed; }
        }

        /// <summary>
        /// These images are static, so every instance of the window shares them; the blank 16x16
        /// bitmap fills image cells where a check does not apply.
        /// </summary>
        static Image emptyImage = new Bitmap(16, 16);
        static Image iconOK = Images.ImgResources._109_AllAnnotations_Default_16x16_72;
        static Image iconError = Images.ImgResources._109_AllAnnotations_Error_16x16_72;
        static Image iconWarning = Images.ImgResources._109_AllAnnotations_Warning_16x16_72;
        static Image iconNeutralOK = Images.ImgResources._112_Tick_Grey_16x16_72;

        /// <summary>
        /// True only while this instance is the orchestrator's current bottom tool.
        /// </summary>
        public bool IsToolVisible()
        {
            bool visibleNow = TabToolsOrchestrator.CurrentBottomTool == this;
            return visibleNow;
        }

        public void DisplayGenLangMissing(string txt)
        {
            SafeGui.SetToolStripItemText(this, this.tsTxtGenLangMissing, txt);
        }

        public void DisplayPageUrl(string pageUrlTxt)
        {
            SafeGui.SetToolStripItemText(this, this.tsTxtPageUrl, pageUrlTxt);
        }
    		
		/// <summary>
		/// Runs every time the window gains focus, so content is reloaded on each entry.
		/// </summary>
		private void HRefLangTool_Enter(object sender, EventArgs e)
		{ 
			this.controller.LoadContent();
		}

		private void dataGrid_Sorted(object sender, EventArgs e)
		{ 
			this.dataGrid.ClearSelection();
		}

		/// <summary>
		/// Replaces boolean cell values with icons; rows whose bound item is not an
		/// HRefLangDescriptor keep their raw values.
		/// </summary>
		private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

			DataGridViewRow row = this.dataGrid.Rows[e.RowIndex];
			HRefLangDescriptor descriptor = row.DataBoundItem as HRefLangDescriptor;
			if (descriptor == null) return;

			if (e.ColumnIndex == colIsMeta.Index)
			{
				e.Value = descriptor.IsMeta ? iconNeutralOK : emptyImage;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colIsHttp.Index)
			{
				e.Value = descriptor.IsHttp ? iconNeutralOK : emptyImage;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colIsXml.Index)
			{
				e.Value = descriptor.IsXml ? iconNeutralOK : emptyImage;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colInternal.Index)
			{
				e.Value = descriptor.Internal ? PageImgsWindow.internalIcon : PageImgsWindow.externalIcon;
				e.FormattingApplied = true;
			}

			else if (e.ColumnIndex == colHasUnknownLanguageCode.Index)
			{
				// An x-default entry has no language code to check, so the cell stays blank; the
				// comparison ignores case, so "X-Default" also matches.
				if (String.Compare(descriptor.HRefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					e.Value = emptyImage;	
				}
				else
				{
					e.Value = descriptor.HasUnknownLanguageCode ? iconError : iconOK;
				}

				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colHasUnknownCountryCode.Index)
			{
				// When there is no country code, neither the country check nor the
				// language-country pair check applies.
				if (!descriptor.HasCountryCode)
					e.Value = emptyImage;
				else
				{
					e.Value = descriptor.HasUnknownCountryCode ? iconError : iconOK;
					e.FormattingApplied = true;
				}
			}
			else if (e.ColumnIndex == colHasUnusualLanguageCountryPair.Index)
			{
				if (!descriptor.HasCountryCode)
					e.Value = emptyImage;
				else
				{
					e.Value = descriptor.HasUnusualLanguageCountryPair ? iconWarning : iconOK;
					e.FormattingApplied = true;
				}
			}
			else if (e.ColumnIndex == colPointsToOutOfSessionUrls.Index)
			{
				// Out-of-session and non-HTML targets only raise a warning, while the other
				// "points to" checks raise an error.
				e.Value = descriptor.PointsToOutOfSessionUrls ? iconWarning : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colPointsToNonCrawledUrls.Index)
			{
				e.Value = descriptor.PointsToNonCrawledUrls ? iconError : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colPointsToNonHtmlPages.Index)
			{
				e.Value = descriptor.PointsToNonHtmlPages ? iconWarning : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colPointsToNoIndexPages.Index)
			{
				e.Value = descriptor.PointsToNoIndexPages ? iconError : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colPointsToNonCanonicalPages.Index)
			{
				e.Value = descriptor.PointsToNonCanonicalPages ? iconError : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colPointsToHttpIssueUrls.Index)
			{
				e.Value = descriptor.PointsToHttpIssueUrls ? iconError : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colPointsToNoReturnTag.Index)
			{
				e.Value = descriptor.PointsToNoReturnTag ? iconError : iconOK;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == this.colXDefaultPointsToCachableRedirect.Index)
			{
				// This check is the reverse of the unknown-language case: only x-default rows get
				// a verdict, and every other row stays blank.
				if (String.Compare(descriptor.HRefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) != 0)
				{
					e.Value = emptyImage;
				}
				else
				{
					e.Value = descriptor.XDefaultPointsToCachableRedirect ? iconError : iconOK;
				}
				
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colLine.Index || e.ColumnIndex == colPosition.Index)
			{
				if (descriptor.LineNumber == -1 || descriptor.LinePosition == -1)
				{
					e.Value = String.Empty;
					e.FormattingApplied = true;
				}
			}
			else if (e.ColumnIndex == colRobotsTxt.Index || e.ColumnIndex == colBlockingDirective.Index)
			{
				// These two columns have no DataPropertyName, so their values are supplied here as
				// formatted values. The controller is queried on every formatting pass of each of the
				// two cells.
				DataGridViewCell c = row.Cells[e.ColumnIndex];

				RobotsTxtBlockResult blockResult = controller.GetBlockingPathDirectiveItem(descriptor);
				// A null result and a result with no blocking directive both count as allowed.
				PathDirectiveItem blocking = blockResult != null ? blockResult.BlockingDirective : null;
				if (blocking == null)
				{
					if (e.ColumnIndex == colRobotsTxt.Index)
						e.Value = PageImgsWindow.allowedIcon;
					else
						e.Value = null;
				}
				else
				{
					// When the page is blocked, the directive column shows the localized template
					// filled with the directive's line number and text.
					if (e.ColumnIndex == colRobotsTxt.Index)
						e.Value = PageImgsWindow.blockedIcon;
					else
						e.Value = String.Format(CultureInfo.CurrentCulture, BrameVel.Spider.LocStrings.BlockingDirectiveDetail, blocking.LineNumber, blocking.LineText);
				}
				e.FormattingApplied = true;
			}
		}

		private void miBrowseUrl_Click(object sender, EventArgs e)
		{
			// Passes the window handle to the controller for the browse action.
			this.controller.DoBrowseUrl(this.Handle);
		}

		private void miShowInCode_Click(object sender, EventArgs e)
		{
			this.controller.DoShowInCode();
		}

		private void miShowInDom_Click(object sender, EventArgs e)
		{
			this.controller.DoShowInDom();
		}

		/// <summary>
		/// Reads the grid's current row; SetCellContextMenu makes the right-clicked cell current
		/// before the menu opens.
		/// </summary>
		public HRefLangDescriptor GetCurrentRowItem()
		{
			HRefLangDescriptor descriptor = this.dataGrid.GetCurrentRowItem<HRefLangDescriptor>();
			return descriptor;
		}

		private void miShowBlockingRobotsTxt_Click(object sender, EventArgs e)
		{
			this.controller.DoShowBlockingRobotsTxt();
		}

		private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header cells report -1 as their index and are ignored.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
			if (e.Button == MouseButtons.Right)
				this.SetCellContextMenu(e, this.dataGrid, this.contextMenuStrip);
		}

		protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
		{
			// Moves the current cell first so that GetCurrentRowItem returns the row the user
			// clicked.
			grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			HRefLangDescriptor link = grid.Rows[e.RowIndex].DataBoundItem as HRefLangDescriptor;
			if (link == null) return;

			ToolStripItem[] itemsToShow = this.ChoseMenuItemsForCell(link);
			if (itemsToShow.Length == 0) return;

			PageImgsWindow.SetMenuItemsVisibility(contextMenu, itemsToShow);
			// e.X and e.Y are relative to the cell, so they are added to the cell's rectangle to
			// get a point relative to the grid.
			Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, /*cutOverflow*/ true);
			contextMenu.Show(grid, new Point(r.Left + e.X, r.Top + e.Y));
		}

		protected ToolStripItem[] ChoseMenuItemsForCell(HRefLangDescriptor link)
		{
			List<ToolStripItem> items = new List<ToolStripItem>();
		
			items.Add(this.miBrowseUrl);

			if (link.LineNumber != -1 & link.LinePosition != -1) //valid Line and Column 
			{
				items.Add(this.miShowInCode);
				items.Add(this.miShowInDom);
			}

			RobotsTxtBlockResult blockResult = controller.GetBlockingPathDirectiveItem(link);
			PathDirectiveItem blocking = blockResult != null ? blockResult.BlockingDirective : null;
			if (blocking != null)
				items.Add(this.miShowBlockingRobotsTxt);

			return items.ToArray();
		}

		/// <summary>
		/// Handles clicks on the link columns: the blocking directive opens the robots.txt view,
		/// and Line or Position opens the code/DOM menu.
		/// </summary>
		private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

			if (e.ColumnIndex == colBlockingDirective.Index)
			{
				DataGridViewRow row = this.dataGrid.Rows[e.RowIndex];
				HRefLangDescriptor link = row.DataBoundItem as HRefLangDescriptor;
				// Ignores rows that are not bound to a descriptor.
				if (link == null) return;

				this.controller.DoShowBlockingRobotsTxt();
			}
			else if (e.ColumnIndex == colLine.Index || e.ColumnIndex == colPosition.Index)
			{
				List<ToolStripItem> items = new List<ToolStripItem>();
				items.Add(this.miShowInCode);
				items.Add(this.miShowInDom);
				ToolStripItem[] itemsToShow = items.ToArray();

				PageImgsWindow.SetMenuItemsVisibility(this.contextMenuStrip, itemsToShow);
				Rectangle r = this.dataGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, /*cutOverflow*/ true);
				DataGridViewCell cell = this.dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
				// This event has no mouse coordinates, so the menu opens at the centre of the
				// cell.
				this.contextMenuStrip.Show(this.dataGrid, new Point(r.Left + cell.Size.Width / 2, r.Top + cell.Size.Height / 2));
			}
		}


		private void tsCmbShowWhat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Needed because the constructor changes the selection before a controller has been
			// attached.
			if (this.controller == null) return;
			this.controller.BindFilteredList();
		}

		public HRefLangWindowController.HrefLangTagIssueFilterEnum GetFilterIssue()
		{
			// The controller calls this to learn which issue filter is selected in the combo box.
			HRefLangWindowController.HrefLangTagIssueFilterEnum filter = LocalizedEnumComboHelper.GetSelectedValue<HRefLangWindowController.HrefLangTagIssueFilterEnum>(this.tsCmbShowWhat.ComboBox);
			return filter;
		}

		public void SortableBind(List<HRefLangDescriptor> list)
		{
			// Delegates to the grid's own SortableBind; DataBindingComplete then clears the
			// selection.
			this.dataGrid.SortableBind(list);
		}

		public void DisplayShownItemsNumber(string txt)
		{
			SafeGui.SetToolStripItemText(this, tsTxtShown, txt);
		}
        
        #region IView members
		/// <summary>
		/// The setter casts to HRefLangWindowController, so a controller of any other type throws;
		/// null passes through.
		/// </summary>
		public IController Controller { get { return this.controller; } set { this.controller = (HRefLangWindowController)value; } }
		#endregion
	}
}
