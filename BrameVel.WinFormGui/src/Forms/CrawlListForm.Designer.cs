namespace BrameVel.WinFormGui.Forms
{
    partial class CrawlListForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblUrls = new System.Windows.Forms.Label();
            this.gridUrls = new System.Windows.Forms.DataGridView();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnPaste = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.menuImport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pbLoad = new BrameVel.WinFormGui.Controls.TextProgressBar();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkDestinationDomain = new System.Windows.Forms.CheckBox();
            this.txtDestinationDomain = new System.Windows.Forms.TextBox();
            this.lblMaxThreads = new System.Windows.Forms.Label();
            this.nudMaxThreads = new System.Windows.Forms.NumericUpDown();
            this.lblSessionName = new System.Windows.Forms.Label();
            this.txtSessionName = new System.Windows.Forms.TextBox();
            this.chkDownloadNon200Contents = new System.Windows.Forms.CheckBox();
            this.chkIgnoreDisallow = new System.Windows.Forms.CheckBox();
            this.chkTreatRobotsTxt4xxAs404 = new System.Windows.Forms.CheckBox();
            this.chkTreatRobotsTxtRed2RootAs404 = new System.Windows.Forms.CheckBox();
            this.chkTreatRobotsTxtRedCrossAs404 = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridUrls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUrls
            // 
            this.lblUrls.AutoSize = true;
            this.lblUrls.Location = new System.Drawing.Point(12, 12);
            this.lblUrls.Name = "lblUrls";
            this.lblUrls.Text = "Addresses to crawl:";
            // 
            // gridUrls
            // 
            this.gridUrls.AllowUserToAddRows = false;
            this.gridUrls.AllowUserToDeleteRows = false;
            this.gridUrls.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridUrls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUrl});
            this.gridUrls.Location = new System.Drawing.Point(12, 30);
            this.gridUrls.Name = "gridUrls";
            this.gridUrls.ReadOnly = true;
            this.gridUrls.RowHeadersVisible = false;
            this.gridUrls.Size = new System.Drawing.Size(480, 200);
            this.gridUrls.TabIndex = 0;
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "FullString";
            this.colUrl.HeaderText = "URL";
            this.colUrl.Name = "colUrl";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 236);
            this.lblCount.Name = "lblCount";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(500, 30);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(120, 23);
            this.btnPaste.TabIndex = 1;
            this.btnPaste.Text = "Paste from clipboard";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(500, 59);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(120, 23);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Import from file...";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(500, 88);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 23);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "Clear list";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // menuImport
            // 
            this.menuImport.Name = "menuImport";
            // 
            // pbLoad
            // 
            this.pbLoad.Location = new System.Drawing.Point(12, 256);
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.Size = new System.Drawing.Size(608, 18);
            this.pbLoad.Visible = false;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkDestinationDomain);
            this.grpOptions.Controls.Add(this.txtDestinationDomain);
            this.grpOptions.Controls.Add(this.lblMaxThreads);
            this.grpOptions.Controls.Add(this.nudMaxThreads);
            this.grpOptions.Controls.Add(this.lblSessionName);
            this.grpOptions.Controls.Add(this.txtSessionName);
            this.grpOptions.Controls.Add(this.chkDownloadNon200Contents);
            this.grpOptions.Controls.Add(this.chkIgnoreDisallow);
            this.grpOptions.Controls.Add(this.chkTreatRobotsTxt4xxAs404);
            this.grpOptions.Controls.Add(this.chkTreatRobotsTxtRed2RootAs404);
            this.grpOptions.Controls.Add(this.chkTreatRobotsTxtRedCrossAs404);
            this.grpOptions.Location = new System.Drawing.Point(12, 280);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(608, 226);
            this.grpOptions.TabIndex = 4;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Crawl options";
            // 
            // chkDestinationDomain
            // 
            this.chkDestinationDomain.AutoSize = true;
            this.chkDestinationDomain.Location = new System.Drawing.Point(10, 22);
            this.chkDestinationDomain.Name = "chkDestinationDomain";
            this.chkDestinationDomain.Text = "Only links pointing to:";
            this.chkDestinationDomain.UseVisualStyleBackColor = true;
            this.chkDestinationDomain.CheckedChanged += new System.EventHandler(this.chkDestinationDomain_CheckedChanged);
            // 
            // txtDestinationDomain
            // 
            this.txtDestinationDomain.Enabled = false;
            this.txtDestinationDomain.Location = new System.Drawing.Point(180, 20);
            this.txtDestinationDomain.Name = "txtDestinationDomain";
            this.txtDestinationDomain.Size = new System.Drawing.Size(400, 20);
            this.txtDestinationDomain.Validating += new System.ComponentModel.CancelEventHandler(this.txtDestinationDomain_Validating);
            // 
            // lblMaxThreads
            // 
            this.lblMaxThreads.AutoSize = true;
            this.lblMaxThreads.Location = new System.Drawing.Point(10, 50);
            this.lblMaxThreads.Name = "lblMaxThreads";
            this.lblMaxThreads.Text = "Threads:";
            // 
            // nudMaxThreads
            // 
            this.nudMaxThreads.Location = new System.Drawing.Point(180, 48);
            this.nudMaxThreads.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxThreads.Name = "nudMaxThreads";
            this.nudMaxThreads.Size = new System.Drawing.Size(60, 20);
            // 
            // lblSessionName
            // 
            this.lblSessionName.AutoSize = true;
            this.lblSessionName.Location = new System.Drawing.Point(10, 76);
            this.lblSessionName.Name = "lblSessionName";
            this.lblSessionName.Text = "Session name:";
            // 
            // txtSessionName
            // 
            this.txtSessionName.Location = new System.Drawing.Point(180, 74);
            this.txtSessionName.Name = "txtSessionName";
            this.txtSessionName.Size = new System.Drawing.Size(400, 20);
            // 
            // chkDownloadNon200Contents
            // 
            this.chkDownloadNon200Contents.AutoSize = true;
            this.chkDownloadNon200Contents.Location = new System.Drawing.Point(10, 100);
            this.chkDownloadNon200Contents.Name = "chkDownloadNon200Contents";
            this.chkDownloadNon200Contents.Text = "Download the content of pages not answering 200 OK";
            this.chkDownloadNon200Contents.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreDisallow
            // 
            this.chkIgnoreDisallow.AutoSize = true;
            this.chkIgnoreDisallow.Location = new System.Drawing.Point(10, 124);
            this.chkIgnoreDisallow.Name = "chkIgnoreDisallow";
            this.chkIgnoreDisallow.Text = "Ignore robots.txt (administered sites only)";
            this.chkIgnoreDisallow.UseVisualStyleBackColor = true;
            // 
            // chkTreatRobotsTxt4xxAs404
            // 
            this.chkTreatRobotsTxt4xxAs404.AutoSize = true;
            this.chkTreatRobotsTxt4xxAs404.Location = new System.Drawing.Point(10, 148);
            this.chkTreatRobotsTxt4xxAs404.Name = "chkTreatRobotsTxt4xxAs404";
            this.chkTreatRobotsTxt4xxAs404.Text = "Treat a robots.txt answering 4xx as missing";
            this.chkTreatRobotsTxt4xxAs404.UseVisualStyleBackColor = true;
            // 
            // chkTreatRobotsTxtRed2RootAs404
            // 
            this.chkTreatRobotsTxtRed2RootAs404.AutoSize = true;
            this.chkTreatRobotsTxtRed2RootAs404.Location = new System.Drawing.Point(10, 172);
            this.chkTreatRobotsTxtRed2RootAs404.Name = "chkTreatRobotsTxtRed2RootAs404";
            this.chkTreatRobotsTxtRed2RootAs404.Text = "Treat a robots.txt redirected to the home page as missing";
            this.chkTreatRobotsTxtRed2RootAs404.UseVisualStyleBackColor = true;
            // 
            // chkTreatRobotsTxtRedCrossAs404
            // 
            this.chkTreatRobotsTxtRedCrossAs404.AutoSize = true;
            this.chkTreatRobotsTxtRedCrossAs404.Location = new System.Drawing.Point(10, 196);
            this.chkTreatRobotsTxtRedCrossAs404.Name = "chkTreatRobotsTxtRedCrossAs404";
            this.chkTreatRobotsTxtRedCrossAs404.Text = "Treat a robots.txt redirected to another host as missing";
            this.chkTreatRobotsTxtRedCrossAs404.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(464, 516);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "Crawl";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(545, 516);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // CrawlListForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 551);
            this.Controls.Add(this.lblUrls);
            this.Controls.Add(this.gridUrls);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.pbLoad);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrawlListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Crawl a list of URLs";
            ((System.ComponentModel.ISupportInitialize)(this.gridUrls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUrls;
        private System.Windows.Forms.DataGridView gridUrls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnPaste;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ContextMenuStrip menuImport;
        private BrameVel.WinFormGui.Controls.TextProgressBar pbLoad;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.CheckBox chkDestinationDomain;
        private System.Windows.Forms.TextBox txtDestinationDomain;
        private System.Windows.Forms.Label lblMaxThreads;
        private System.Windows.Forms.NumericUpDown nudMaxThreads;
        private System.Windows.Forms.Label lblSessionName;
        private System.Windows.Forms.TextBox txtSessionName;
        private System.Windows.Forms.CheckBox chkDownloadNon200Contents;
        private System.Windows.Forms.CheckBox chkIgnoreDisallow;
        private System.Windows.Forms.CheckBox chkTreatRobotsTxt4xxAs404;
        private System.Windows.Forms.CheckBox chkTreatRobotsTxtRed2RootAs404;
        private System.Windows.Forms.CheckBox chkTreatRobotsTxtRedCrossAs404;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
