namespace BrameVel.WinFormGui.Controls
{
    partial class Legend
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Legend));
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
			this.miHtmlPage = new System.Windows.Forms.ToolStripMenuItem();
			this.miWarning = new System.Windows.Forms.ToolStripMenuItem();
			this.miError = new System.Windows.Forms.ToolStripMenuItem();
			this.miNonCanonical = new System.Windows.Forms.ToolStripMenuItem();
			this.miNoIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.linkLegend = new System.Windows.Forms.LinkLabel();
			this.miNonCrawled = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRobotsTxt,
            this.miHtmlPage,
            this.miWarning,
            this.miError,
            this.miNonCanonical,
            this.miNoIndex,
            this.miNonCrawled});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// miRobotsTxt
			// 
			resources.ApplyResources(this.miRobotsTxt, "miRobotsTxt");
			this.miRobotsTxt.Name = "miRobotsTxt";
			// 
			// miHtmlPage
			// 
			resources.ApplyResources(this.miHtmlPage, "miHtmlPage");
			this.miHtmlPage.Name = "miHtmlPage";
			// 
			// miWarning
			// 
			resources.ApplyResources(this.miWarning, "miWarning");
			this.miWarning.Name = "miWarning";
			// 
			// miError
			// 
			resources.ApplyResources(this.miError, "miError");
			this.miError.Name = "miError";
			// 
			// miNonCanonical
			// 
			resources.ApplyResources(this.miNonCanonical, "miNonCanonical");
			this.miNonCanonical.Name = "miNonCanonical";
			// 
			// miNoIndex
			// 
			resources.ApplyResources(this.miNoIndex, "miNoIndex");
			this.miNoIndex.Name = "miNoIndex";
			// 
			// linkLegend
			// 
			resources.ApplyResources(this.linkLegend, "linkLegend");
			this.linkLegend.Name = "linkLegend";
			this.linkLegend.TabStop = true;
			this.linkLegend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLegend_LinkClicked);
			// 
			// miNonCrawled
			// 
			resources.ApplyResources(this.miNonCrawled, "miNonCrawled");
			this.miNonCrawled.Name = "miNonCrawled";
			// 
			// Legend
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.linkLegend);
			this.Name = "Legend";
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem miRobotsTxt;
		private System.Windows.Forms.ToolStripMenuItem miHtmlPage;
		private System.Windows.Forms.ToolStripMenuItem miWarning;
		private System.Windows.Forms.ToolStripMenuItem miError;
		private System.Windows.Forms.ToolStripMenuItem miNonCanonical;
		private System.Windows.Forms.ToolStripMenuItem miNoIndex;
		private System.Windows.Forms.LinkLabel linkLegend;
		private System.Windows.Forms.ToolStripMenuItem miNonCrawled;
    }
}
