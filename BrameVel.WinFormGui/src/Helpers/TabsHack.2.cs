/*
 * Adds a close, close-others and close-all context menu and a hover-sensitive close button to the
 * document tabs of a DockPanel. It reaches the docking library's non-public tab strip, hit test
 * and tab rectangle members through reflection. DecorateTabStrip attaches mouse handlers to the
 * strip of the first Document pane, and it must be called again whenever that strip may have
 * changed. Mouse moves swap each MyDockableDoc icon between its restored, passive and active
 * closing icons, and prevTabIdx remembers the hovered tab so leaving the strip can restore it. A
 * left release inside the close square computed from the tab rectangle, or a menu choice, closes
 * documents through their DockHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Helpers
{
	internal class TabsHack
	{
		/// <summary>
		/// Guards tsc while DecorateTabStrip swaps the strip and its handler subscriptions.
		/// </summary>
		private readonly object tscLocker = new object();
		/// <summary>
		/// Index of the tab the mouse was over on the last move, or -1 when none; with -1 the move
		/// handler skips restoring the other documents' icons.
		/// </summary>
		private volatile int prevTabIdx = -1;

		private DockPaneStripBase tsc;
		private PropertyInfo piTsc;
		private MethodInfo miHT;
		/// <summary>
		/// Resolved lazily from the strip's runtime type on first use and then cached.
		/// </summary>
		private MethodInfo miGetTabRectangle;
		private ContextMenuStrip contextMenuTabs;
		private ToolStripMenuItem miCloseTab;
		private ToolStripMenuItem miCloseAllButThisTab;
		private ToolStripMenuItem miCloseAllTab;

		private Form owner;
		private DockPanel dockPanel;

		public TabsHack(Form owner, DockPanel dockPanel, IContainer container)
		{
			this.owner = owner;
			this.dockPanel = dockPanel;

			// Both reflected members are checked here, so a docking library without them fails at
			// construction instead of later during mouse handling.
			piTsc = typeof(DockPane).GetProperty("TabStripControl", BindingFlags.NonPublic | BindingFlags.Instance);
			if (piTsc == null)
				throw new ApplicationException("Note for the developer: check for proper tab context menu working after updating docking library");

			// The parameterless HitTest overload is the one invoked; the code treats its int
			// result as a tab index, with -1 meaning no tab.
			miHT = typeof(DockPaneStripBase).GetMethod("HitTest", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null);
			if (miHT == null)
				throw new ApplicationException("Note for the developer: check for proper tab context menu working after updating docking library");

			contextMenuTabs = new ContextMenuStrip(container);
			miCloseTab = new ToolStripMenuItem();
			miCloseAllButThisTab = new ToolStripMenuItem();
			miCloseAllTab = new ToolStripMenuItem();

			miCloseTab.AutoSize = true;
			miCloseAllButThisTab.AutoSize = true;
			miCloseAllTab.AutoSize = true;

			contextMenuTabs.SuspendLayout();
			contextMenuTabs.Items.AddRange(new ToolStripItem[] { miCloseTab, miCloseAllButThisTab, miCloseAllTab });
			miCloseTab.Click += miCloseTab_Click;
			miCloseAllButThisTab.Click += miCloseAllButThisTab_Click;
			miCloseAllTab.Click += miCloseAllTab_Click;

			// Sets the item texts while the menu's layout is still suspended.
			RefreshMenuLanguage();
			contextMenuTabs.ResumeLayout(false);

			// Keeps the menu texts in step with later language switches.
			BrameVel.WinFormGui.ObjectModel.TheApp.Instance.LanguageChanged += (sender, e) => RefreshMenuLanguage();
		}

		/// <summary>
		/// Reads the three item texts from the localized resource strings; its own suspend/resume
		/// pair nests inside the constructor's.
		/// </summary>
		private void RefreshMenuLanguage()
		{
			contextMenuTabs.SuspendLayout();
			miCloseTab.Text = Resources.Strings.Tabs_CloseTab;
			miCloseAllButThisTab.Text = Resources.Strings.Tabs_CloseAllButThisTab;
			miCloseAllTab.Text = Resources.Strings.Tabs_CloseAllTab;
			contextMenuTabs.ResumeLayout();
		}

		internal void DecorateTabStrip()
		{
			lock (tscLocker)
			{
				// remove previous subscription
				if (tsc != null)
				{
					// Unsubscribing first matters when GetTabsStrip returns the same strip again;
					// without it each call would add another copy of every handler.
					tsc.MouseUp -= new MouseEventHandler(tsc_MouseUp);
					tsc.MouseMove -= new MouseEventHandler(tsc_MouseMove);
					tsc.MouseLeave -= new EventHandler(tsc_MouseLeave);
				}

				// save a new tabs strip and subscribe
				tsc = GetTabsStrip();
				if (tsc != null)
				{
					tsc.MouseUp += new MouseEventHandler(tsc_MouseUp);
					tsc.MouseMove += new MouseEventHandler(tsc_MouseMove);
					tsc.MouseLeave += new EventHandler(tsc_MouseLeave);
				}
			}
		}

		private DockPaneStripBase GetTabsStrip()
		{
			// Only the first pane in Document dock state is used; with no such pane there is no
			// strip, null is returned and the handlers stay detached.
			DockPane pane = dockPanel.Panes.FirstOrDefault(x => x.DockState == DockState.Document);
			if (pane == null)
				return null;

			DockPaneStripBase tsc = (DockPaneStripBase)piTsc.GetValue(pane, null);
			return tsc;
		}

		private void tsc_MouseMove(object sender, MouseEventArgs e)
		{
			bool isDocBeenModified = false;

			int curTabIndex = (int)miHT.Invoke(tsc, new object[0]);
			// When a tab was hovered before, every document except the one now hovered gets its
			// normal icon back; isDocBeenModified records whether any icon object actually
			// changed.
			if (prevTabIdx != -1)
			{
				var docs = dockPanel.DocumentsToArray();
				for (int i = 0; i < docs.Length; i++)
				{
					if (i != curTabIndex)
					{
						var doc = docs[i] as MyDockableDoc;
						if (doc != null)
						{
							var originalIcon = doc.Icon;
							var restoredIcon = doc.RestoreIcon();
							isDocBeenModified |= (restoredIcon != originalIcon);
						}
					}
				}
			}
			prevTabIdx = curTabIndex;
			// By design we can see that 1) the "x" button is valid only for the currently selected tab,
			// and 2) user has a mouse on the "x" button when he clicks on the tabs.
			// So, first, we determine which tab the user is hovering and set icon accordingly.
			// Note that if we are not going to close it, we have to change icons back.
			if (curTabIndex != -1)
			{
				MyDockableDoc curdoc = GetTabDoc(curTabIndex);
				if (curdoc != null)
				{
					var originalIcon = curdoc.Icon;
					Icon hotIcon;
					var rect = GetTabXRect(curTabIndex);
					// Over the close square the active closing icon is shown, elsewhere on the tab
					// the passive one.
					if (IsInRect(e.Location, rect))
					{
						hotIcon = curdoc.SetClosureActiveIcon();
					}
					else
					{
						hotIcon = curdoc.SetClosurePassiveIcon();
					}
					isDocBeenModified |= (hotIcon != originalIcon);
				}
			}
			// The strip is repainted only when an icon reference changed, so moves within one area
			// cause no redraw.
			if (isDocBeenModified)
			{
				tsc.Refresh();
			}
		}

		/// <summary>
		/// Checks is the point from the rectandgle
		/// </summary>
		/// <param name="point"></param>
		/// <param name="xRec"></param>
		/// <returns></returns>
		private bool IsInRect(Point point, Rectangle xRec)
		{
			// Both edges are inclusive, so a 13-pixel-wide rectangle at X 110 accepts X values 110
			// through 123.
			return (point.X >= xRec.X && point.X <= xRec.X + xRec.Width &&
				point.Y >= xRec.Y && point.Y <= xRec.Y + xRec.Height);
		}

		/// <summary>
		/// Derives the close square from a tab rectangle: a tab at (100, 0) gives a 13 by 13 square
		/// at (110, 4).
		/// </summary>
		private Rectangle GetTabXRect(Rectangle tabRec)
		{
			int rightBorder = 10;
			int topBorder = 4;
			int closeSide = 13;
			return new Rectangle(
				tabRec.X + rightBorder,
				tabRec.Y + topBorder,
				closeSide,
				closeSide);
		}

		private void tsc_MouseLeave(object sender, EventArgs e)
		{
			// Only the last hovered tab is restored here; the move handler already restored the
			// others.
			if (prevTabIdx != -1)
			{
				MyDockableDoc doc = GetTabDoc(prevTabIdx);
				if (doc != null)
				{
					doc.RestoreIcon();
					tsc.Refresh();
				}
			}
			prevTabIdx = -1;
		}

		private void tsc_MouseUp(object sender, MouseEventArgs e)
		{
			// Other buttons are ignored, and so is a release that the hit test places on no tab.
			if ((e.Button != MouseButtons.Right) && (e.Button != MouseButtons.Left))
				return;

			int tabIdx = (int)miHT.Invoke(tsc, new object[0]);
			if (tabIdx == -1)
				return;

			if (e.Button == MouseButtons.Right)
			{
				// Close needs an active document; the other two items need more than one document.
				miCloseTab.Enabled = (dockPanel.ActiveDocument != null);
				miCloseAllTab.Enabled = miCloseAllButThisTab.Enabled = (dockPanel.DocumentsCount > 1);
				contextMenuTabs.Show(tsc, new Point(e.X, e.Y));
			}
			else
			{
				// The close square is measured on the tab under the mouse, but it is the active
				// document that gets closed.
				var xRec = GetTabXRect(tabIdx);
				if (IsInRect(e.Location, xRec))
				{
					dockPanel.ActiveDocument.DockHandler.Close();
				}
			}
		}

		private MyDockableDoc GetTabDoc(int tabIdx)
		{
			IDockContent[] docs = dockPanel.DocumentsToArray();
			// Treats the hit-test index as a position in DocumentsToArray; an out-of-range index
			// or a document that is not a MyDockableDoc yields null.
			if ((tabIdx < 0) || (tabIdx >= docs.Length))
				return (null);

			IDockContent content = docs[tabIdx];
			MyDockableDoc doc = content as MyDockableDoc;
			return doc;
		}

		private Rectangle GetTabXRect(int tabIdx)
		{
			if (miGetTabRectangle == null)
			{
				var type = tsc.GetType();
				miGetTabRectangle = type.GetMethod("GetTabRectangle_Document", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(int) }, null);
			}
			Rectangle rec = (Rectangle)(miGetTabRectangle.Invoke(tsc, new object[] { tabIdx }));
			var recx = GetTabXRect(rec);
			return recx;
		}

		private void miCloseTab_Click(object sender, EventArgs e)
		{
			dockPanel.ActiveDocument.DockHandler.Close();
		}

		private void miCloseAllButThisTab_Click(object sender, EventArgs e)
		{
			foreach (IDockContent content in dockPanel.DocumentsToArray())
			{
				// Every document not currently activated is closed, leaving the active one open.
				if (!content.DockHandler.IsActivated)
					content.DockHandler.Close();
			}
		}

		private void miCloseAllTab_Click(object sender, EventArgs e)
		{
			foreach (IDockContent content in dockPanel.DocumentsToArray())
				content.DockHandler.Close();
		}
	}
}
