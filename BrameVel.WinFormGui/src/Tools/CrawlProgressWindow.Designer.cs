namespace BrameVel.WinFormGui.Tools
{
    partial class CrawlProgressWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrawlProgressWindow));
            this.lblQueuedUrls = new System.Windows.Forms.Label();
            this.txtQueuedUrls = new System.Windows.Forms.TextBox();
            this.txtTotalHttpRequests = new System.Windows.Forms.TextBox();
            this.lblTotalHttpRequests = new System.Windows.Forms.Label();
            this.txtVisitedPages = new System.Windows.Forms.TextBox();
            this.lblVisitedPages = new System.Windows.Forms.Label();
            this.txtMaxRequestsNr = new System.Windows.Forms.TextBox();
            this.lblMaxRequestsNr = new System.Windows.Forms.Label();
            this.txtElapsedTime = new System.Windows.Forms.TextBox();
            this.lblElapsedTime = new System.Windows.Forms.Label();
            this.txtSimulatedGTime = new System.Windows.Forms.TextBox();
            this.lblSimulatedGTime = new System.Windows.Forms.Label();
            this.txtCrawlDelay = new System.Windows.Forms.TextBox();
            this.lblCrawlDelay = new System.Windows.Forms.Label();
            this.txtGCrawlDelay = new System.Windows.Forms.TextBox();
            this.lblGCrawlDelay = new System.Windows.Forms.Label();
            this.sessionVisualSummary = new BrameVel.WinFormGui.Controls.SessionVisualSummaryView();
            this.SuspendLayout();
            // 
            // lblQueuedUrls
            // 
            resources.ApplyResources(this.lblQueuedUrls, "lblQueuedUrls");
            this.lblQueuedUrls.Name = "lblQueuedUrls";
            this.lblQueuedUrls.Click += new System.EventHandler(this.lblQueuedUrls_Click);
            // 
            // txtQueuedUrls
            // 
            resources.ApplyResources(this.txtQueuedUrls, "txtQueuedUrls");
            this.txtQueuedUrls.BackColor = System.Drawing.Color.White;
            this.txtQueuedUrls.ForeColor = System.Drawing.Color.Blue;
            this.txtQueuedUrls.Name = "txtQueuedUrls";
            this.txtQueuedUrls.ReadOnly = true;
            this.txtQueuedUrls.Click += new System.EventHandler(this.txtQueuedUrls_Click);
            // 
            // txtTotalHttpRequests
            // 
            resources.ApplyResources(this.txtTotalHttpRequests, "txtTotalHttpRequests");
            this.txtTotalHttpRequests.BackColor = System.Drawing.Color.White;
            this.txtTotalHttpRequests.ForeColor = System.Drawing.Color.Blue;
            this.txtTotalHttpRequests.Name = "txtTotalHttpRequests";
            this.txtTotalHttpRequests.ReadOnly = true;
            this.txtTotalHttpRequests.Click += new System.EventHandler(this.txtTotalHttpRequests_Click);
            // 
            // lblTotalHttpRequests
            // 
            resources.ApplyResources(this.lblTotalHttpRequests, "lblTotalHttpRequests");
            this.lblTotalHttpRequests.Name = "lblTotalHttpRequests";
            this.lblTotalHttpRequests.Click += new System.EventHandler(this.lblTotalHttpRequests_Click);
            // 
            // txtVisitedPages
            // 
            resources.ApplyResources(this.txtVisitedPages, "txtVisitedPages");
            this.txtVisitedPages.BackColor = System.Drawing.Color.White;
            this.txtVisitedPages.ForeColor = System.Drawing.Color.Blue;
            this.txtVisitedPages.Name = "txtVisitedPages";
            this.txtVisitedPages.ReadOnly = true;
            this.txtVisitedPages.Click += new System.EventHandler(this.txtVisitedPages_Click);
            // 
            // lblVisitedPages
            // 
            resources.ApplyResources(this.lblVisitedPages, "lblVisitedPages");
            this.lblVisitedPages.Name = "lblVisitedPages";
            this.lblVisitedPages.Click += new System.EventHandler(this.lblVisitedPages_Click);
            // 
            // txtMaxRequestsNr
            // 
            resources.ApplyResources(this.txtMaxRequestsNr, "txtMaxRequestsNr");
            this.txtMaxRequestsNr.BackColor = System.Drawing.Color.White;
            this.txtMaxRequestsNr.ForeColor = System.Drawing.Color.Blue;
            this.txtMaxRequestsNr.Name = "txtMaxRequestsNr";
            this.txtMaxRequestsNr.ReadOnly = true;
            this.txtMaxRequestsNr.Click += new System.EventHandler(this.txtMaxRequestsNr_Click);
            // 
            // lblMaxRequestsNr
            // 
            resources.ApplyResources(this.lblMaxRequestsNr, "lblMaxRequestsNr");
            this.lblMaxRequestsNr.Name = "lblMaxRequestsNr";
            this.lblMaxRequestsNr.Click += new System.EventHandler(this.lblMaxRequestsNr_Click);
            // 
            // txtElapsedTime
            // 
            resources.ApplyResources(this.txtElapsedTime, "txtElapsedTime");
            this.txtElapsedTime.BackColor = System.Drawing.Color.White;
            this.txtElapsedTime.ForeColor = System.Drawing.Color.Blue;
            this.txtElapsedTime.Name = "txtElapsedTime";
            this.txtElapsedTime.ReadOnly = true;
            this.txtElapsedTime.Click += new System.EventHandler(this.txtElapsedTime_Click);
            // 
            // lblElapsedTime
            // 
            resources.ApplyResources(this.lblElapsedTime, "lblElapsedTime");
            this.lblElapsedTime.Name = "lblElapsedTime";
            this.lblElapsedTime.Click += new System.EventHandler(this.lblElapsedTime_Click);
            // 
            // txtSimulatedGTime
            // 
            resources.ApplyResources(this.txtSimulatedGTime, "txtSimulatedGTime");
            this.txtSimulatedGTime.BackColor = System.Drawing.Color.White;
            this.txtSimulatedGTime.ForeColor = System.Drawing.Color.Blue;
            this.txtSimulatedGTime.Name = "txtSimulatedGTime";
            this.txtSimulatedGTime.ReadOnly = true;
            this.txtSimulatedGTime.Click += new System.EventHandler(this.txtSimulatedGTime_Click);
            // 
            // lblSimulatedGTime
            // 
            resources.ApplyResources(this.lblSimulatedGTime, "lblSimulatedGTime");
            this.lblSimulatedGTime.Name = "lblSimulatedGTime";
            this.lblSimulatedGTime.Click += new System.EventHandler(this.lblSimulatedGTime_Click);
            // 
            // txtCrawlDelay
            // 
            resources.ApplyResources(this.txtCrawlDelay, "txtCrawlDelay");
            this.txtCrawlDelay.BackColor = System.Drawing.Color.White;
            this.txtCrawlDelay.ForeColor = System.Drawing.Color.Blue;
            this.txtCrawlDelay.Name = "txtCrawlDelay";
            this.txtCrawlDelay.ReadOnly = true;
            this.txtCrawlDelay.Click += new System.EventHandler(this.txtCrawlDelay_Click);
            // 
            // lblCrawlDelay
            // 
            resources.ApplyResources(this.lblCrawlDelay, "lblCrawlDelay");
            this.lblCrawlDelay.Name = "lblCrawlDelay";
            this.lblCrawlDelay.Click += new System.EventHandler(this.lblCrawlDelay_Click);
            // 
            // txtGCrawlDelay
            // 
            resources.ApplyResources(this.txtGCrawlDelay, "txtGCrawlDelay");
            this.txtGCrawlDelay.BackColor = System.Drawing.Color.White;
            this.txtGCrawlDelay.ForeColor = System.Drawing.Color.Blue;
            this.txtGCrawlDelay.Name = "txtGCrawlDelay";
            this.txtGCrawlDelay.ReadOnly = true;
            this.txtGCrawlDelay.Click += new System.EventHandler(this.txtGCrawlDelay_Click);
            // 
            // lblGCrawlDelay
            // 
            resources.ApplyResources(this.lblGCrawlDelay, "lblGCrawlDelay");
            this.lblGCrawlDelay.Name = "lblGCrawlDelay";
            this.lblGCrawlDelay.Click += new System.EventHandler(this.lblGCrawlDelay_Click);
            // 
            // sessionVisualSummary
            // 
            resources.ApplyResources(this.sessionVisualSummary, "sessionVisualSummary");
            this.sessionVisualSummary.HelpPrefix = null;
            this.sessionVisualSummary.Name = "sessionVisualSummary";
            // 
            // CrawlProgressWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sessionVisualSummary);
            this.Controls.Add(this.txtGCrawlDelay);
            this.Controls.Add(this.lblGCrawlDelay);
            this.Controls.Add(this.txtCrawlDelay);
            this.Controls.Add(this.lblCrawlDelay);
            this.Controls.Add(this.txtSimulatedGTime);
            this.Controls.Add(this.lblSimulatedGTime);
            this.Controls.Add(this.txtElapsedTime);
            this.Controls.Add(this.lblElapsedTime);
            this.Controls.Add(this.txtMaxRequestsNr);
            this.Controls.Add(this.lblMaxRequestsNr);
            this.Controls.Add(this.txtVisitedPages);
            this.Controls.Add(this.lblVisitedPages);
            this.Controls.Add(this.txtTotalHttpRequests);
            this.Controls.Add(this.lblTotalHttpRequests);
            this.Controls.Add(this.txtQueuedUrls);
            this.Controls.Add(this.lblQueuedUrls);

            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
            this.Name = "CrawlProgressWindow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblQueuedUrls;
        private System.Windows.Forms.TextBox txtQueuedUrls;
        private System.Windows.Forms.TextBox txtTotalHttpRequests;
        private System.Windows.Forms.Label lblTotalHttpRequests;
        private System.Windows.Forms.TextBox txtVisitedPages;
        private System.Windows.Forms.Label lblVisitedPages;
        private System.Windows.Forms.TextBox txtMaxRequestsNr;
        private System.Windows.Forms.Label lblMaxRequestsNr;
        private System.Windows.Forms.TextBox txtElapsedTime;
        private System.Windows.Forms.Label lblElapsedTime;
        private System.Windows.Forms.TextBox txtSimulatedGTime;
        private System.Windows.Forms.Label lblSimulatedGTime;
        private System.Windows.Forms.TextBox txtCrawlDelay;
        private System.Windows.Forms.Label lblCrawlDelay;
        private System.Windows.Forms.TextBox txtGCrawlDelay;
        private System.Windows.Forms.Label lblGCrawlDelay;
        private BrameVel.WinFormGui.Controls.SessionVisualSummaryView sessionVisualSummary;
    }
}
