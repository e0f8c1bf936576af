/*
 * Shows a crawled page's parsed structure as a tree and hands every user action to a controller
 * that drives it. Docking changes and focus entering the panel ask the controller to load content,
 * and the controller calls back into DisplayDomTree and HighlightNode. A right-click selects the
 * node under the pointer, picks the menu items that fit that node, hides the rest and opens the
 * menu. Each menu click goes to the controller, which reads the selection through
 * GetSelectedSourceCoordItem or GetSelectedDomNode and may call CopyToClipboard. Controller must
 * be set before any event fires, since the handlers use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using Aga.Controls.Tree;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Tools
{
	public partial class DomWindow : ToolWindow, IDomWindowView, ICloseView
	{
		DomWindowController controller;
		public DomWindow()
		{
			InitializeComponent();

			DockStateChanged += new EventHandler(DomWindow_DockStateChanged);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
		  controller.OnFormClosed();
		}

		void DomWindow_DockStateChanged(object sender, EventArgs e)
		{
			// Loading happens only when the controller reports pending content, this panel is the
			// current right-side tool, and it sits in a pane that is not auto-hidden, so hidden or
			// collapsed panels skip the work.
			if (controller.NeedsToBeLoaded() && IsToolVisible() && Pane != null && !Pane.IsAutoHide)
			{
				controller.LoadContent();
			}
		}

		public bool IsToolVisible()
		{
			return TabToolsOrchestrator.CurrentRightTool == this;
		}

		public void DisplayDomTree(string resourceUrl, XPathNavigator nav)
		{
			SafeGui.SetToolStripItemText(toolStrip, tsTxtUrl, resourceUrl);

			// Drawing and layout stay suspended while the navigator is assigned and every node
			// expanded, and the tree stays frozen unless EndUpdate and ResumeLayout run
			// afterwards.
			domTree.SuspendLayout();
			domTree.BeginUpdate();
			domTree.Navigator = nav;
			domTree.ExpandAll();

			// An empty tree is left with no selection.
			if (domTree.Nodes.Count > 0)
			{
				domTree.SelectedNode = domTree.Nodes[0];
				domTree.SelectedNode.EnsureVisible();
			}

			domTree.EndUpdate();
			domTree.ResumeLayout();
		}

		void DomWindow_Enter(object sender, EventArgs e)
		{
      controller.LoadContent();
		}

		public void HighlightNode(int line, int column)
		{
			domTree.HighlightNode(line, column);
		}

		void domTree_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right) return;

			// select the node below the cursor
			TreeNode nodeUnderPointer = domTree.GetNodeAt(e.Location);
			if (nodeUnderPointer == null) return;

			// ChoseMenuItems and the controller read SelectedNode, so the clicked node must be
			// selected before the menu is built.
			if (domTree.SelectedNode != nodeUnderPointer)
				domTree.SelectedNode = domTree.GetNodeAt(e.Location);

			ToolStripItem[] menuItems = ChoseMenuItems();
			SetMenuItemsVisibility(contextMenuStrip, menuItems);
			contextMenuStrip.Show(domTree, e.Location);
		}

		static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, ToolStripItem[] menuItems)
		{
			foreach (ToolStripItem item in contextMenu.Items)
			{
				// An item stays visible only if it appears in menuItems; for a node that cannot
				// give an XPath, only miCopyXPath is hidden.
				int ndx = Array.IndexOf(menuItems, item);
				item.Visible = ndx != -1;
			}
		}

		ToolStripItem[] ChoseMenuItems()
		{
			TreeNode node = domTree.SelectedNode;
			// A null selection or a node of another type yields an empty array, which hides every
			// item though the menu still opens.
			if (node == null) return new ToolStripItem[0];

			var nodeXps = node as XPathNavigatorTreeNode;
			if (nodeXps == null) return new ToolStripItem[0];

			var items = new List<ToolStripItem>();
			items.Add(miShowInCode);
			if (nodeXps.CanGetXPath)
				items.Add(miCopyXPath);
			items.Add(miCopyOuterHTML);
			items.Add(miCopyInnerHTML);

			return items.ToArray();
		}

		XPathNavigatorTreeNode GetSelectedXPathNavigatorTreeNode()
		{
			TreeNode node = domTree.SelectedNode;
			if (node == null) return null;

			var nodeXps = node as XPathNavigatorTreeNode;
			return nodeXps;
		}

		public ISourceCoordItem GetSelectedSourceCoordItem()
		{
			// Both getters return the same selected node through different interfaces, or null
			// when nothing suitable is selected.
			return GetSelectedXPathNavigatorTreeNode();
		}
		public IDomNode GetSelectedDomNode()
		{
			return GetSelectedXPathNavigatorTreeNode();
		}

		public void CopyToClipboard(string text)
		{
			SafeClipboard.SetText(this, text);
		}

		void miShowInCode_Click(object sender, EventArgs e)
		{
			controller.DoShowInCode();
		}

		void miCopyXPath_Click(object sender, EventArgs e)
		{
			controller.CopyXPath();
		}

		void miCopyOuterHTML_Click(object sender, EventArgs e)
		{
			controller.CopyOuterHTML();
		}

		void miCopyInnerHTML_Click(object sender, EventArgs e)
		{
			controller.CopyInnerHTML();
		}

		#region IDomWindowView Members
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

    public bool IsSomethingDisposed()
    {
      return domTree.IsDisposed;
    }

	  public BrameVel.WinFormGui.Forms.IController Controller
	  {
		  get { return controller; }
		  set
		  {
			  // The cast throws for any controller that is not a DomWindowController, while null
			  // passes through.
			  controller = (DomWindowController)value;
		  }
	  }

    #endregion

		void tsLblUrl_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_PageUrl();
		}
		void tsTxtUrl_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_PageUrl();
		}
		void domTree_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_DomContent();
		}
	}
}
