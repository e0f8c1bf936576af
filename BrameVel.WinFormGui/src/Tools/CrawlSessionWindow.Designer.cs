namespace BrameVel.WinFormGui.Tools
{
    partial class CrawlSessionWindow
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlFields = new System.Windows.Forms.TableLayoutPanel();
            this.lblSessionName = new System.Windows.Forms.Label();
            this.txtSessionName = new System.Windows.Forms.TextBox();
            this.lblBaseUri = new System.Windows.Forms.Label();
            this.txtBaseUri = new System.Windows.Forms.TextBox();
            this.lblCrawlType = new System.Windows.Forms.Label();
            this.txtCrawlType = new System.Windows.Forms.TextBox();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.lblDuration = new System.Windows.Forms.Label();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.lblFetchedUrls = new System.Windows.Forms.Label();
            this.txtFetchedUrls = new System.Windows.Forms.TextBox();
            this.lblCompletionReason = new System.Windows.Forms.Label();
            this.txtCompletionReason = new System.Windows.Forms.TextBox();
            this.lnkCrawlOptions = new System.Windows.Forms.LinkLabel();
            this.crawlOptionsView = new BrameVel.WinFormGui.Controls.CrawlOptionsView();
            this.sessionVisualSummary = new BrameVel.WinFormGui.Controls.SessionVisualSummaryView();
            this.pnlFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFields
            // 
            this.pnlFields.AutoSize = true;
            this.pnlFields.ColumnCount = 2;
            this.pnlFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlFields.Controls.Add(this.lblSessionName, 0, 0);
            this.pnlFields.Controls.Add(this.txtSessionName, 1, 0);
            this.pnlFields.Controls.Add(this.lblBaseUri, 0, 1);
            this.pnlFields.Controls.Add(this.txtBaseUri, 1, 1);
            this.pnlFields.Controls.Add(this.lblCrawlType, 0, 2);
            this.pnlFields.Controls.Add(this.txtCrawlType, 1, 2);
            this.pnlFields.Controls.Add(this.lblStartDate, 0, 3);
            this.pnlFields.Controls.Add(this.txtStartDate, 1, 3);
            this.pnlFields.Controls.Add(this.lblEndDate, 0, 4);
            this.pnlFields.Controls.Add(this.txtEndDate, 1, 4);
            this.pnlFields.Controls.Add(this.lblDuration, 0, 5);
            this.pnlFields.Controls.Add(this.txtDuration, 1, 5);
            this.pnlFields.Controls.Add(this.lblFetchedUrls, 0, 6);
            this.pnlFields.Controls.Add(this.txtFetchedUrls, 1, 6);
            this.pnlFields.Controls.Add(this.lblCompletionReason, 0, 7);
            this.pnlFields.Controls.Add(this.txtCompletionReason, 1, 7);
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.RowCount = 8;
            // 
            // lblSessionName
            // 
            this.lblSessionName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSessionName.AutoSize = true;
            this.lblSessionName.Name = "lblSessionName";
            this.lblSessionName.Text = "Session:";
            // 
            // txtSessionName
            // 
            this.txtSessionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSessionName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSessionName.Name = "txtSessionName";
            this.txtSessionName.ReadOnly = true;
            // 
            // lblBaseUri
            // 
            this.lblBaseUri.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBaseUri.AutoSize = true;
            this.lblBaseUri.Name = "lblBaseUri";
            this.lblBaseUri.Text = "Start address:";
            // 
            // txtBaseUri
            // 
            this.txtBaseUri.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBaseUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBaseUri.Name = "txtBaseUri";
            this.txtBaseUri.ReadOnly = true;
            // 
            // lblCrawlType
            // 
            this.lblCrawlType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCrawlType.AutoSize = true;
            this.lblCrawlType.Name = "lblCrawlType";
            this.lblCrawlType.Text = "Crawl type:";
            // 
            // txtCrawlType
            // 
            this.txtCrawlType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCrawlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCrawlType.Name = "txtCrawlType";
            this.txtCrawlType.ReadOnly = true;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Text = "Started:";
            // 
            // txtStartDate
            // 
            this.txtStartDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStartDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.ReadOnly = true;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Text = "Ended:";
            // 
            // txtEndDate
            // 
            this.txtEndDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEndDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.ReadOnly = true;
            // 
            // lblDuration
            // 
            this.lblDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDuration.AutoSize = true;
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Text = "Duration:";
            // 
            // txtDuration
            // 
            this.txtDuration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.ReadOnly = true;
            // 
            // lblFetchedUrls
            // 
            this.lblFetchedUrls.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFetchedUrls.AutoSize = true;
            this.lblFetchedUrls.Name = "lblFetchedUrls";
            this.lblFetchedUrls.Text = "Pages fetched:";
            // 
            // txtFetchedUrls
            // 
            this.txtFetchedUrls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFetchedUrls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFetchedUrls.Name = "txtFetchedUrls";
            this.txtFetchedUrls.ReadOnly = true;
            // 
            // lblCompletionReason
            // 
            this.lblCompletionReason.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompletionReason.AutoSize = true;
            this.lblCompletionReason.Name = "lblCompletionReason";
            this.lblCompletionReason.Text = "Completion:";
            // 
            // txtCompletionReason
            // 
            this.txtCompletionReason.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCompletionReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompletionReason.Name = "txtCompletionReason";
            this.txtCompletionReason.ReadOnly = true;
            // 
            // lnkCrawlOptions
            // 
            this.lnkCrawlOptions.AutoSize = true;
            this.lnkCrawlOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lnkCrawlOptions.Name = "lnkCrawlOptions";
            this.lnkCrawlOptions.Padding = new System.Windows.Forms.Padding(3);
            this.lnkCrawlOptions.Text = BrameVel.WinFormGui.Resources.Strings.CrawlSessionWindow_ShowCrawlOptions;
            this.lnkCrawlOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCrawlOptions_LinkClicked);
            // 
            // crawlOptionsView
            // 
            this.crawlOptionsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crawlOptionsView.Name = "crawlOptionsView";
            this.crawlOptionsView.Visible = false;
            // 
            // sessionVisualSummary
            // 
            this.sessionVisualSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sessionVisualSummary.Name = "sessionVisualSummary";
            this.sessionVisualSummary.Visible = false;
            // 
            // CrawlSessionWindow
            // 
            this.ClientSize = new System.Drawing.Size(300, 500);
            this.Controls.Add(this.sessionVisualSummary);
            this.Controls.Add(this.crawlOptionsView);
            this.Controls.Add(this.lnkCrawlOptions);
            this.Controls.Add(this.pnlFields);
            this.Name = "CrawlSessionWindow";
            this.Text = "Crawl session";
            this.pnlFields.ResumeLayout(false);
            this.pnlFields.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlFields;
        private System.Windows.Forms.Label lblSessionName;
        private System.Windows.Forms.TextBox txtSessionName;
        private System.Windows.Forms.Label lblBaseUri;
        private System.Windows.Forms.TextBox txtBaseUri;
        private System.Windows.Forms.Label lblCrawlType;
        private System.Windows.Forms.TextBox txtCrawlType;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.Label lblFetchedUrls;
        private System.Windows.Forms.TextBox txtFetchedUrls;
        private System.Windows.Forms.Label lblCompletionReason;
        private System.Windows.Forms.TextBox txtCompletionReason;
        private System.Windows.Forms.LinkLabel lnkCrawlOptions;
        private BrameVel.WinFormGui.Controls.CrawlOptionsView crawlOptionsView;
        private BrameVel.WinFormGui.Controls.SessionVisualSummaryView sessionVisualSummary;
    }
}
