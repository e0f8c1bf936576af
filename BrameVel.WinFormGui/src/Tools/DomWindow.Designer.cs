using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools
{
	partial class DomWindow
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DomWindow));
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyXPath = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyOuterHTML = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyInnerHTML = new System.Windows.Forms.ToolStripMenuItem();
			this.dummyPanel = new System.Windows.Forms.Panel();
			this.domTree = new BrameVel.WinFormGui.Controls.XPathNavigatorTreeView();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsLblUrl = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtUrl = new BrameVel.WinFormGui.Controls.ToolStripSpringTextBox();
			this.contextMenuStrip.SuspendLayout();
			this.dummyPanel.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShowInCode,
            this.miCopyXPath,
            this.miCopyOuterHTML,
            this.miCopyInnerHTML});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// miShowInCode
			// 
			this.miShowInCode.Name = "miShowInCode";
			resources.ApplyResources(this.miShowInCode, "miShowInCode");
			this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
			// 
			// miCopyXPath
			// 
			this.miCopyXPath.Name = "miCopyXPath";
			resources.ApplyResources(this.miCopyXPath, "miCopyXPath");
			this.miCopyXPath.Click += new System.EventHandler(this.miCopyXPath_Click);
			// 
			// miCopyOuterHTML
			// 
			this.miCopyOuterHTML.Name = "miCopyOuterHTML";
			resources.ApplyResources(this.miCopyOuterHTML, "miCopyOuterHTML");
			this.miCopyOuterHTML.Click += new System.EventHandler(this.miCopyOuterHTML_Click);
			// 
			// miCopyInnerHTML
			// 
			this.miCopyInnerHTML.Name = "miCopyInnerHTML";
			resources.ApplyResources(this.miCopyInnerHTML, "miCopyInnerHTML");
			this.miCopyInnerHTML.Click += new System.EventHandler(this.miCopyInnerHTML_Click);
			// 
			// dummyPanel
			// 
			resources.ApplyResources(this.dummyPanel, "dummyPanel");
			this.dummyPanel.Controls.Add(this.domTree);
			this.dummyPanel.Name = "dummyPanel";
			// 
			// domTree
			// 
			resources.ApplyResources(this.domTree, "domTree");
			this.domTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.domTree.HideSelection = false;
			this.domTree.Name = "domTree";
			this.domTree.Navigator = null;
			this.domTree.Click += new System.EventHandler(this.domTree_Click);
			this.domTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.domTree_MouseUp);
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblUrl,
            this.tsTxtUrl});
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Stretch = true;
			// 
			// tsLblUrl
			// 
			this.tsLblUrl.Name = "tsLblUrl";
			resources.ApplyResources(this.tsLblUrl, "tsLblUrl");
			this.tsLblUrl.Click += new System.EventHandler(this.tsLblUrl_Click);
			// 
			// tsTxtUrl
			// 
			this.tsTxtUrl.Name = "tsTxtUrl";
			this.tsTxtUrl.ReadOnly = true;
			resources.ApplyResources(this.tsTxtUrl, "tsTxtUrl");
			this.tsTxtUrl.Click += new System.EventHandler(this.tsTxtUrl_Click);
			// 
			// DomWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dummyPanel);
			this.Controls.Add(this.toolStrip);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
			this.Name = "DomWindow";
			this.Enter += new System.EventHandler(this.DomWindow_Enter);
			this.contextMenuStrip.ResumeLayout(false);
			this.dummyPanel.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private XPathNavigatorTreeView domTree;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem miShowInCode;
		private ToolStripMenuItem miCopyXPath;
		private ToolStripMenuItem miCopyOuterHTML;
		private ToolStripMenuItem miCopyInnerHTML;
		private ToolStrip toolStrip;
		private ToolStripLabel tsLblUrl;
		private ToolStripSpringTextBox tsTxtUrl;
		private Panel dummyPanel;
	}
}
