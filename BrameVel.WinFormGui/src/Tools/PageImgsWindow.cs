/*
 * Lists a page's images in a read-only grid and hands every user action to a controller set
 * through the Controller property; that property must be set before the window is entered, closed
 * or clicked, since those handlers call the controller with no null check. The controller fills
 * the rows through SortableBind. While cells are formatted, it also supplies the robots.txt block
 * result and the shortened source text. For a right-clicked row it picks which menu items to show,
 * as enum values that this form maps to its own menu items, and every other item is hidden before
 * the menu opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Globalization;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;
using BrameVel.BL.RobotsTxtStuff;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
	public partial class PageImgsWindow: ToolWindow, IPageImgsWindowView, ICloseView, IView
	{
		#region View Implementation

		/// <summary>
		/// Assigned only through the Controller property, which casts to this concrete type.
		/// </summary>
		private PageImgsWindowController controller;
		#endregion

		public PageImgsWindow()
		{
			InitializeComponent();

			#region Columns Configuration

			// Columns and their DataPropertyName bindings come from the designer, so
			// auto-generation stays off; otherwise the bound list would add a column for each of
			// its properties.
			dataGrid.AutoGenerateColumns = false;

			dataGrid.MandatoryColumns = new List<object>() { colImgNr, colAlt, colSrc };

			// All grid columns must have tag with culture independent name, needed for column order serialization/deserialization.
			colImgNr.Tag = "PageImgs_colImgNr";
			colAbsoluteUrl.Tag = "PageImgs_colAbsoluteUrl";
			colSrc.Tag = "PageImgs_colSrc";
			colAlt.Tag = "PageImgs_colAlt";
			colTitle.Tag = "PageImgs_colTitle";
			colWidth.Tag = "PageImgs_colWidth";
			colHeight.Tag = "PageImgs_colHeight";
			colLine.Tag = "PageImgs_colLine";
			colPosition.Tag = "PageImgs_colPosition";
			colRobotsTxt.Tag = "PageImgs_colRobotsTxt";
			colBlockingDirective.Tag = "PageImgs_colBlockingDirective";
			colIsInternal.Tag = "PageImgs_colIsInternal";
			colIsEmbedded.Tag = "PageImgs_colIsEmbedded";

			#endregion

			// A re-sort and a finished binding both clear the selection, so no row looks chosen
			// until the user clicks one.
			dataGrid.Sorted += new EventHandler(dataGrid_Sorted);

			dataGrid.DataBindingComplete += delegate
			{
				dataGrid.ClearSelection();
			};

			// The robots.txt and blocking-directive columns have no data property, and the two
			// flag columns hold booleans, so all four get their displayed values here.
			dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGrid_CellFormatting);
			// Content is reloaded through the controller each time the window is entered, not once
			// at construction.
			this.Enter += new EventHandler(PageImgsWindow_Enter);

			this.Icon = ImgResources.Resource_Bitmap;
		}
		
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

			controller.OnFormClosed();
		}

		public bool IsToolVisible()
		{
			// Visible here means being the current bottom tool, not the Control.Visible flag.
			return TabToolsOrchestrator.CurrentBottomTool == this;
		}

		private void PageImgsWindow_Enter(object sender, EventArgs e)
		{
			controller.LoadContent();
		}

		private void dataGrid_Sorted(object sender, EventArgs e)
		{
			dataGrid.ClearSelection();
		}

		private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Header cells arrive with index -1 and are left alone.
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			DataGridViewRow row = dataGrid.Rows[e.RowIndex];
			// Rows not bound to an ImgDescriptor keep the default formatting.
			ImgDescriptor imgDescriptor = row.DataBoundItem as ImgDescriptor;
			if (imgDescriptor == null) return;

			if (e.ColumnIndex == colIsInternal.Index)
			{
				// A true flag shows the grey tick; false shows the external-link icon, or for
				// Embedded the blank 16x16 bitmap, so the cell looks empty.
				e.Value = imgDescriptor.Internal ? internalIcon : externalIcon;
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colIsEmbedded.Index)
			{
				e.Value = imgDescriptor.Embedded ? embeddedIcon : linkedIcon;
				e.FormattingApplied = true;
			}else if (e.ColumnIndex == colSrc.Index && imgDescriptor.Embedded)
			{
				// Only embedded images get controller-truncated text in the Src column; linked
				// images show Src unchanged.
				e.Value = controller.GetEmbeddedImageTruncatedText(imgDescriptor);
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == colRobotsTxt.Index || e.ColumnIndex == colBlockingDirective.Index) //robotsTxt
			{
				// These columns are unbound, so the displayed value is supplied here; each of
				// the two cells asks the controller for the same block result.
				DataGridViewCell cell = row.Cells[e.ColumnIndex];
				RobotsTxtBlockResult blockResult = controller.GetBlockingPathDirectiveItem(imgDescriptor);
				bool allowed = blockResult?.Allowed ?? true;
				PathDirectiveItem blockingPathDirective = blockResult?.BlockingDirective;
				e.FormattingApplied = true;
				if (allowed || blockingPathDirective == null)
				{ // Not blocked by robots.txt
					if (e.ColumnIndex == colRobotsTxt.Index)
					{
						e.Value = allowedIcon;
					}
					else
					{
						e.Value = null;
					}
				}
				else
				{ // Blocked
					if (e.ColumnIndex == colRobotsTxt.Index)
					{
						e.Value = blockedIcon;
					}
					else
					{ // colBlockingDirective
						e.Value = String.Format(CultureInfo.CurrentCulture, BrameVel.Spider.LocStrings.BlockingDirectiveDetail, blockingPathDirective.LineNumber, blockingPathDirective.LineText);
					}
				}
			}
		}

		public void SortableBind(List<ImgDescriptor> list)
		{
			dataGrid.SortableBind(list, null);
		}

		private void miBrowseUrl_Click(object sender, EventArgs e)
		{
			controller.BrowseUrl(this.Handle);
		}

		private void miShowInCode_Click(object sender, EventArgs e)
		{
			controller.DoShowInCode();
		}

		private void miShowInDom_Click(object sender, EventArgs e)
		{
			controller.DoShowInDom();
		}

		#region IPageImgsWindowView Members

		public ImgDescriptor GetCurrentRowItemInView()
		{
			// The controller's Do* calls take no row argument, so the image they act on is this
			// current row.
			return GridToolsHelper.GetCurrentRowItem<ImgDescriptor>(dataGrid);
		}
		#endregion

		#region Context Menu

		private void miShowBlockingRobotsTxt_Click(object sender, System.EventArgs e)
		{
			controller.DoShowBlockingRobotsTxt();
		}
		#endregion

		private void miOptimizeImage_Click(object sender, EventArgs e)
		{
			controller.DoOptimizeImage();
		}

		void IPageImgsWindowView.ShowImageOptimizeDialog(ImageResource imgResource)
		{
			// The controller receives the image before the modal dialog opens, and the dialog is
			// disposed once ShowDialog returns.
			using (var dialog = new ImageOptimizerDialog())
			{
				var dialogController = ((IImageOptimizerDialogView)dialog).GetController();
				dialogController.SetImageResource(imgResource);
				dialog.ShowDialog(this);
			}
		}

		private void dataGrid_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			// Header clicks are ignored, and only the right button opens the menu.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

			if (e.Button == System.Windows.Forms.MouseButtons.Right)
				SetCellContextMenu(e, dataGrid, contextMenuStrip);
		}

		protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
		{
			// The clicked cell must become current first, because the menu handlers read the row
			// through GetCurrentRowItemInView.
			grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			ImgDescriptor imgDescriptor = grid.Rows[e.RowIndex].DataBoundItem as ImgDescriptor;
			if (imgDescriptor == null) return;
			List<MenuItemExch<PageImgsWindowController.ContextMenuItem>> menuItemList = controller.ChoseMenuItemsForCell(imgDescriptor);
			// With no items chosen for the row, no menu is shown.
			if (menuItemList.Count == 0) return;
			this.SetMenuItemsVisibility(contextMenu, menuItemList);
			Rectangle cellDisplayRectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
			// e.X and e.Y are relative to the cell, so they are offset by the cell rectangle to
			// give grid coordinates.
			contextMenu.Show(grid, new Point(cellDisplayRectangle.Left + e.X, cellDisplayRectangle.Top + e.Y));
		}

		private void SetMenuItemsVisibility(ContextMenuStrip contextMenu, List<MenuItemExch<PageImgsWindowController.ContextMenuItem>> menuItemList)
		{
			List<ToolStripItem> menuItems = GetPlatformSpecificMenuItemList(menuItemList);
			SiteTree.SetMenuItemsVisibility(contextMenu, menuItems);
		}

		private List<ToolStripItem> GetPlatformSpecificMenuItemList(List<MenuItemExch<PageImgsWindowController.ContextMenuItem>> menuItemList)
		{
			var retList = new List<ToolStripItem>();
			foreach (var menuItemExch in menuItemList)
			{
				var menuItem = GetPlatformSpecificMenuItem(menuItemExch.MenuItemEnum);
				// Separators keep their Enabled state; other items take the flag the controller
				// chose.
				if (!(menuItem is ToolStripSeparator))
				{
					menuItem.Enabled = menuItemExch.Enabled;
				}
				retList.Add(menuItem);
			}
			return retList;
		}

		private ToolStripItem GetPlatformSpecificMenuItem(PageImgsWindowController.ContextMenuItem itemEnum)
		{
			switch (itemEnum)
			{
				case PageImgsWindowController.ContextMenuItem.BrowseUrl:
					return this.miBrowseUrl;
				case PageImgsWindowController.ContextMenuItem.ShowInCode:
					return this.miShowInCode;
				case PageImgsWindowController.ContextMenuItem.ShowInDOM:
					return this.miShowInDom;
				case PageImgsWindowController.ContextMenuItem.ShowBlockingRobotsTxt:
					return this.miShowBlockingRobotsTxt;
				case PageImgsWindowController.ContextMenuItem.OptimizeImage_Sep:
					return this.miOptimizeImage_Sep;
				case PageImgsWindowController.ContextMenuItem.OptimizeImage:
					return this.miOptimizeImage;
				default:
					// An enum value with no matching item throws instead of being skipped, so each
					// new controller menu entry needs a case here.
					throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture, "Menu item for PageImgsWindowController.ContextMenuItem.{0} is not implemented in WinForms version", itemEnum));
			}
		}

		public static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, ToolStripItem[] menuItems)
		{
			foreach (ToolStripItem menuItem in contextMenu.Items)
			{
				// Items missing from the array are hidden; menu order stays the designer's order
				// whatever the array order.
				int idx = Array.IndexOf(menuItems, menuItem);
				menuItem.Visible = idx != -1;
			}
		}

		#region Dialog related

		private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
			// Clicking the directive link acts on the current row, as the context-menu item does.
			if (e.ColumnIndex == colBlockingDirective.Index)
			{
				DataGridViewRow row = dataGrid.Rows[e.RowIndex];
				ImgDescriptor imgDescriptor = row.DataBoundItem as ImgDescriptor;
				if (imgDescriptor == null) return;
				controller.DoShowBlockingRobotsTxt();
			}
			else if (e.ColumnIndex == colLine.Index || e.ColumnIndex == colPosition.Index)
			{
				// A line or position link offers only Show in code and Show in DOM, without asking
				// the controller, and opens the menu at the cell's centre.
				var menuItemList = new List<MenuItemExch<PageImgsWindowController.ContextMenuItem>>();
				menuItemList.Add(new MenuItemExch<PageImgsWindowController.ContextMenuItem>(PageImgsWindowController.ContextMenuItem.ShowInCode, true));
				menuItemList.Add(new MenuItemExch<PageImgsWindowController.ContextMenuItem>(PageImgsWindowController.ContextMenuItem.ShowInDOM, true));
				this.SetMenuItemsVisibility(contextMenuStrip, menuItemList);
				Rectangle cellDisplayRectangle = dataGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
				var cell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
				contextMenuStrip.Show(dataGrid, new Point(cellDisplayRectangle.Left + cell.Size.Width / 2, cellDisplayRectangle.Top + cell.Size.Height / 2));
			}
		}

		#endregion


		#region ICloseView Members

		public void CloseForm()
		{
			//No work here, because the form is docked
		}

		public void DisposeForm()
		{
			//No work here, because the form is docked
		}

		public bool IsFormDisposed
		{
			get {return base.IsDisposed; }
		}
		#endregion

		#region IView Members

		public bool IsSomethingDisposed()
		{
			return dataGrid.IsDisposed;
		}

		public IController Controller
		{
			get
			{
				return controller;
			}
			set
			{
				// A controller of any other type throws InvalidCastException here.
				controller = (PageImgsWindowController)value;
			}
		}

		#endregion
	}
}
