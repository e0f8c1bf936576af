/*
 * Shows a page's scripts and stylesheets in two grids: the controller pushes descriptor lists in
 * through the SortableBind methods, and the grids format their icon and robots.txt columns on
 * demand, asking the controller whether each item blocks rendering and which directive blocks it.
 * Right-clicks and clicks on link cells open one shared context menu, whose items call back into
 * the controller. The controller then reads the clicked row through GetCurrentRowCoord or
 * GetCurrentRowLink. The Controller property must be assigned before the window is entered,
 * formatted or closed, because those paths use the field without a null check.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Helpers;
using System.Windows.Forms;
using System.Drawing;
using BrameVel.WinFormGui.Images;
using BrameVel.BL.Descriptors;
using BrameVel.BL.RobotsTxtStuff;
using System.Globalization;

namespace BrameVel.WinFormGui.Tools
{
	public partial class PageCssJsWindow : ToolWindow, IPageCssJsWindowView, ICloseView, Forms.IView
	{
		/// <summary>
		/// Set only through the Controller property; null until then.
		/// </summary>
		PageCssJsWindowController controller;

		public PageCssJsWindow():base()
		{
			InitializeComponent();

			// Turning off column generation means binding fills only the designer columns, matched
			// by their DataPropertyName; the columns without one are filled in
			// grid_CellFormatting.
			gridScripts.AutoGenerateColumns = false;
			gridScripts.MandatoryColumns = new List<object>() { colNrScript, colAbsoluteUrlScript, colSrcScript };
			colNrScript.Tag					= "PageAssets_Scripts_colNrScript";
			colAbsoluteUrlScript.Tag		= "PageAssets_Scripts_colAbsoluteUrlScript";
			colSrcScript.Tag				= "PageAssets_Scripts_colSrcScript";
			colTypeScript.Tag				= "PageAssets_Scripts_colTypeScript";
			colAsyncScript.Tag				= "PageAssets_Scripts_colAsyncScript";
			colDeferScript.Tag				= "PageAssets_Scripts_colDeferScript";
			colIsInternalScript.Tag			= "PageAssets_Scripts_colIsInternalScript";
			colBlocksScripts.Tag			= "PageAssets_Scripts_colBlocksScripts";
			colLineScript.Tag				= "PageAssets_Scripts_colLineScript";
			colPositionScript.Tag			= "PageAssets_Scripts_colPositionScript";
			colRobotsTxtScript.Tag			= "PageAssets_Scripts_colRobotsTxtScript";
			colBlockingDirectiveScript.Tag	= "PageAssets_Scripts_colBlockingDirectiveScript";
			gridScripts.Sorted += grid_Sorted;
			// Clearing the selection after each bind means no row looks chosen until the user
			// clicks one; grid_Sorted does the same after a sort.
			gridScripts.DataBindingComplete += (sender, e) =>
			{
				((DataGridView)sender).ClearSelection();
			};
			gridScripts.CellFormatting += grid_CellFormatting;

			gridStyles.AutoGenerateColumns = false;
			gridStyles.MandatoryColumns = new List<object>() { colNrStyles, colAbsoluteUrlStyles, colHrefStyles };
			colNrStyles.Tag					= "PageAssets_Styles_colNrStyles";
			colAbsoluteUrlStyles.Tag		= "PageAssets_Styles_colAbsoluteUrlStyles";
			colHrefStyles.Tag				= "PageAssets_Styles_colHrefStyles";
			colTypeStyles.Tag				= "PageAssets_Styles_colTypeStyles";
			colInlineStyles.Tag				= "PageAssets_Styles_colInlineStyles";
			colIsInternalStyles.Tag			= "PageAssets_Styles_colIsInternalStyles";
			colBlocksStyles.Tag				= "PageAssets_Styles_colBlocksStyles";
			colLineStyles.Tag				= "PageAssets_Styles_colLineStyles";
			colPositionStyles.Tag			= "PageAssets_Styles_colPositionStyles";
			colRobotsTxtStyles.Tag			= "PageAssets_Styles_colRobotsTxtStyles";
			colBlockingDirectiveStyles.Tag	= "PageAssets_Styles_colBlockingDirectiveStyles";
			gridStyles.Sorted += grid_Sorted;
			gridStyles.DataBindingComplete += (sender, e) =>
			{
				((DataGridView)sender).ClearSelection();
			};
			gridStyles.CellFormatting += grid_CellFormatting;

			Enter += PageCssJsWindow_Enter;
			Icon = ImgResources.page_assets;	// do not put in the designer doesn't work on Dock There
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// The base handler runs first; the controller is notified afterwards.
			controller.OnFormClosed();
		}

		public bool IsToolVisible()
		{
			// Counts as visible only while this window is the orchestrator's current bottom tool,
			// matching the designer's DockBottom-only dock area.
			return TabToolsOrchestrator.CurrentBottomTool == this;
		}

		void PageCssJsWindow_Enter(object sender, EventArgs e)
		{
			// Content is reloaded every time the window gains focus, not once at construction.
			controller.LoadContent();
		}

		#region Implement the interface

		public void SortableBindScripts(List<ScriptDescriptor> list)
		{
			gridScripts.SortableBind<ScriptDescriptor>(list, null);
		}

		public void SortableBindStyles(List<CssBlockDescriptor> list)
		{
			gridStyles.SortableBind<CssBlockDescriptor>(list, null);
		}

		void grid_Sorted(object sender, EventArgs e)
		{
			if (sender is DataGridView)
				((DataGridView)sender).ClearSelection();
		}

		/// <summary>
		/// These images are static and so shared by every instance of the window; emptyImage is a
		/// blank 16x16 bitmap given to image cells that should show nothing, and allowedIcon is the
		/// same object.
		/// </summary>
		static Image emptyImage		= new Bitmap(16, 16);
		static Image blockedIcon	= ImgResources.Annotate_Blocked_tiny.ToBitmap();	// Mono's image cells take no Icon
		static Image allowedIcon	= emptyImage;
		static Image asyncDeferIcon	= ImgResources._112_Tick_Green_16x16_72;
		static Image internalIcon	= ImgResources._112_Tick_Grey_16x16_72;
		static Image externalIcon	= ImgResources.external_link;
		static Image blocksIcon		= ImgResources.snail_16x16;
		/// <summary>
		/// Columns are matched by Index, not DisplayIndex, so this still works after the user
		/// reorders columns (AllowUserToOrderColumns is on).
		/// </summary>
		void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)			// header row or row header column
				return;

			DataGridView	grid = (DataGridView)sender;
			DataGridViewRow	row = grid.Rows[e.RowIndex];

			ILink link = row.DataBoundItem as ILink;					// ScriptDescriptor and CssBlockDescriptor implement ILink
			if (link == null)
				return;

			if (	grid == gridScripts && e.ColumnIndex == colIsInternalScript.Index ||
					grid == gridStyles && e.ColumnIndex == colIsInternalStyles.Index)
			{
				e.Value = link.Internal ? internalIcon : externalIcon;
				// An internal link with a null or empty Href shows the blank image instead of the
				// internal tick.
				if (link.Internal && string.IsNullOrEmpty(link.Href))
					e.Value = emptyImage;
				e.FormattingApplied = true;
			}
			else if (grid == gridStyles && e.ColumnIndex == colInlineStyles.Index)
			{
				CssBlockDescriptor cssBlock = row.DataBoundItem as CssBlockDescriptor;
				if (cssBlock == null)
					return;

				e.Value = cssBlock.Inline ? internalIcon : emptyImage;
				e.FormattingApplied = true;
			}
			else if (grid == gridScripts && (e.ColumnIndex == colAsyncScript.Index || e.ColumnIndex == colDeferScript.Index))
			{
				ScriptDescriptor script = row.DataBoundItem as ScriptDescriptor;
				if (script == null)
					return;

				if (e.ColumnIndex == colAsyncScript.Index && script.Async ||
					e.ColumnIndex == colDeferScript.Index && script.Defer)
					e.Value = asyncDeferIcon;
				else
					e.Value = emptyImage;
				e.FormattingApplied = true;
			}
			else if (	grid == gridScripts && e.ColumnIndex == colBlocksScripts.Index ||
						grid == gridStyles && e.ColumnIndex == colBlocksStyles.Index)
			{
				// Without a page, the cell keeps its unformatted value.
				if (!controller.HasPage())
					return;

				bool isBlocking = false;
				if (grid == gridScripts)
				{
					ScriptDescriptor script = row.DataBoundItem as ScriptDescriptor;
					if (script == null)
						return;

					isBlocking = controller.IsBlockingScript(script);
				}
				else
				{
					CssBlockDescriptor cssBlock = row.DataBoundItem as CssBlockDescriptor;
					if (cssBlock == null)
						return;

					isBlocking = controller.IsBlockingStyle(cssBlock);
				}


				e.Value = isBlocking ? blocksIcon : emptyImage;
				e.FormattingApplied = true;
			}
			else if (	grid == gridScripts && (e.ColumnIndex == colRobotsTxtScript.Index || e.ColumnIndex == colBlockingDirectiveScript.Index) ||
						grid == gridStyles && (e.ColumnIndex == colRobotsTxtStyles.Index || e.ColumnIndex == colBlockingDirectiveStyles.Index))
			{
				// These columns have no DataPropertyName, so the code sets the formatted value
				// itself and leaves FormattingApplied unset; both columns of a row come from the
				// same controller lookup.
				DataGridViewImageColumn colRobotsTxt = colRobotsTxtScript;
				if (grid == gridStyles)
					colRobotsTxt = colRobotsTxtStyles;

				DataGridViewCell cell = row.Cells[e.ColumnIndex];
				PathDirectiveItem item = controller.GetBlockingPathDirectiveItem(link)?.BlockingDirective;
				if (item == null)
				{
					if (e.ColumnIndex == colRobotsTxt.Index)
						e.Value = allowedIcon;
					else
						e.Value = null;
				}
				else
				{
					if (e.ColumnIndex == colRobotsTxt.Index)	// value or icon
						e.Value = blockedIcon;
					else
						e.Value = string.Format(CultureInfo.CurrentCulture, LocStrings.BlockingDirectiveDetail, item.LineNumber, item.LineText);
				}
			}
		}

		private void miShowInCode_Click(object sender, EventArgs e)
		{
			controller.DoShowInCode();
		}

		private void miShowInDom_Click(object sender, EventArgs e)
		{
			controller.DoShowInDom();
		}

		private void miShowBlockingRobotsTxt_Click(object sender, EventArgs e)
		{
			controller.DoShowBlockingRobotsTxt();
		}

		/// <summary>
		/// The menu handlers reach the row through the controller via these two methods, so they
		/// rely on CurrentCell being set on the row that was clicked.
		/// </summary>
		public ISourceCoordItem GetCurrentRowCoord()
		{
			return GetCurrentRowItem<ISourceCoordItem>();
		}

		public ILink GetCurrentRowLink()
		{
			return GetCurrentRowItem<ILink>();
		}

		T GetCurrentRowItem<T>() where T: class
		{
			DataGridView	grid = GetActiveGrid();
			T				item = GridToolsHelper.GetCurrentRowItem<T>(grid);
			return item;
		}

		/// <summary>
		/// Returns null if no tab is selected or the tab is unknown.
		/// </summary>
		DataGridView GetActiveGrid()
		{
			TabPage page = tabControl.SelectedTab;
			if (page == null)
				return null;
			else if (page == tabScripts)
				return gridScripts;
			else if (page == tabStyles)
				return gridStyles;
			else
				return null;
		}

		/// <summary>
		/// Only right-clicks on data cells open the menu; header clicks carry a negative index and
		/// are skipped.
		/// </summary>
		private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			if (e.Button == MouseButtons.Right)
			{
				DataGridView grid = (DataGridView)sender;
				SetCellContextMenu(e, grid, contextMenuStrip);
			}
		}

		#endregion Implement the interface

		protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
		{
			// A right-click does not move the current cell by itself, so it is set here before the
			// menu opens. That way GetCurrentRowItem reads the clicked row.
			grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

			ILink link = grid.Rows[e.RowIndex].DataBoundItem as ILink;
			if (link == null)
				return;

			// The code and DOM items are always offered; the robots.txt item is added only when
			// the controller finds a blocking directive for this link.
			ToolStripItem[] items = ChoseMenuItemsForCell(link);
			if (items.Length == 0)
				return;

			SetMenuItemsVisibility(contextMenu, items);

			Rectangle rectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
			// e.X and e.Y are relative to the cell, so they are offset by the cell's display
			// rectangle to get grid coordinates.
			contextMenu.Show(grid, new Point(rectangle.Left + e.X, rectangle.Top + e.Y));
		}

		protected ToolStripItem[] ChoseMenuItemsForCell(ILink link)
		{
			List<ToolStripItem> items = new List<ToolStripItem>();
			items.Add(miShowInCode);
			items.Add(miShowInDom);

			PathDirectiveItem item = controller.GetBlockingPathDirectiveItem(link)?.BlockingDirective;
			if (item != null)
				items.Add(miShowBlockingRobotsTxt);

			return items.ToArray();
		}

		public static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, ToolStripItem[] menuItems)
		{
			foreach (var item in contextMenu.Items)
			{
				// Every menu item missing from the array is hidden. For example, passing only the
				// code and DOM items hides the robots.txt item left over from a previous
				// right-click.
				int index = Array.IndexOf(menuItems, item);
				((ToolStripItem)item).Visible = !(index == -1);
			}
		}

		/// <summary>
		/// A click on a directive link goes straight to the controller. A click on a line or
		/// position link opens the menu without the robots.txt item, centred in the cell.
		/// </summary>
		private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == -1 || e.RowIndex == -1)
				return;

			DataGridView	grid		= (DataGridView)sender;

			if (	grid == gridScripts && e.ColumnIndex == colBlockingDirectiveScript.Index ||
					grid == gridStyles && e.ColumnIndex == colBlockingDirectiveStyles.Index)
			{
				DataGridViewRow row = grid.Rows[e.RowIndex];

				ILink link = row.DataBoundItem as ILink;
				if (link == null)
					return;

				// The ILink check only confirms that the row is bound to a descriptor; the
				// controller reads the current row on its own.
				controller.DoShowBlockingRobotsTxt();
			}
			else if (	grid == gridScripts && (e.ColumnIndex == colLineScript.Index || e.ColumnIndex == colPositionScript.Index) ||
						grid == gridStyles && (e.ColumnIndex == colLineStyles.Index || e.ColumnIndex == colPositionStyles.Index))
			{
				List<ToolStripItem> items = new List<ToolStripItem>();
				items.Add(miShowInCode);
				items.Add(miShowInDom);

				ToolStripItem[] menuItems = items.ToArray();
				SetMenuItemsVisibility(contextMenuStrip, menuItems);

				Rectangle rectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
				DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
				// The menu is placed at the centre of the cell, worked out from its display
				// rectangle and size, because there is no mouse offset here.
				contextMenuStrip.Show(grid, new Point(rectangle.Left + cell.Size.Width / 2, rectangle.Top + cell.Size.Height / 2));
			}
		}

		#region Implement IView

		/// <summary>
		/// CloseForm and DisposeForm do nothing, and IsSomethingDisposed always returns false.
		/// </summary>
		public void CloseForm()
		{
		}

		public void DisposeForm()
		{
		}

		public bool IsFormDisposed
		{
			get { return base.IsDisposed; }
		}

		public bool IsSomethingDisposed()
		{
			return false;
		}

		public Forms.IController Controller
		{
			get
			{
				return controller;
			}
			set
			{
				// The setter casts, so a controller of any other type throws InvalidCastException.
				controller = (PageCssJsWindowController)value;
			}
		}

		#endregion

	}
}
