namespace BrameVel.WinFormGui.Forms
{
    partial class CrawlMultiForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrawlMultiForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblUrl = new System.Windows.Forms.Label();
            this.cmbAddress01 = new System.Windows.Forms.ComboBox();
            this.cmbAddress02 = new System.Windows.Forms.ComboBox();
            this.cmbAddress03 = new System.Windows.Forms.ComboBox();
            this.cmbAddress04 = new System.Windows.Forms.ComboBox();
            this.cmbAddress05 = new System.Windows.Forms.ComboBox();
            this.txtSessionName01 = new System.Windows.Forms.TextBox();
            this.lblSessionName = new System.Windows.Forms.Label();
            this.txtSessionName02 = new System.Windows.Forms.TextBox();
            this.txtSessionName03 = new System.Windows.Forms.TextBox();
            this.txtSessionName04 = new System.Windows.Forms.TextBox();
            this.txtSessionName05 = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.nudMaxCrawlDepth = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.lblMaxCrawlDepth = new System.Windows.Forms.Label();
            this.nudMaxUrlNumber = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.lblMaxUrlNumber = new System.Windows.Forms.Label();
            this.lblExplain = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkCrawlOptions = new System.Windows.Forms.LinkLabel();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.nudMaxThreads = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.lblMaxThreads = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCrawlDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlNumber)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.Lime;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblUrl
            // 
            resources.ApplyResources(this.lblUrl, "lblUrl");
            this.lblUrl.Name = "lblUrl";
            // 
            // cmbAddress01
            // 
            this.cmbAddress01.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbAddress01.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAddress01.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAddress01, "cmbAddress01");
            this.cmbAddress01.Name = "cmbAddress01";
            this.cmbAddress01.Validating += new System.ComponentModel.CancelEventHandler(this.cmbAddress_Validating);
            // 
            // cmbAddress02
            // 
            this.cmbAddress02.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbAddress02.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAddress02.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAddress02, "cmbAddress02");
            this.cmbAddress02.Name = "cmbAddress02";
            this.cmbAddress02.Validating += new System.ComponentModel.CancelEventHandler(this.cmbAddress_Validating);
            // 
            // cmbAddress03
            // 
            this.cmbAddress03.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbAddress03.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAddress03.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAddress03, "cmbAddress03");
            this.cmbAddress03.Name = "cmbAddress03";
            this.cmbAddress03.Validating += new System.ComponentModel.CancelEventHandler(this.cmbAddress_Validating);
            // 
            // cmbAddress04
            // 
            this.cmbAddress04.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbAddress04.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAddress04.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAddress04, "cmbAddress04");
            this.cmbAddress04.Name = "cmbAddress04";
            this.cmbAddress04.Validating += new System.ComponentModel.CancelEventHandler(this.cmbAddress_Validating);
            // 
            // cmbAddress05
            // 
            this.cmbAddress05.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbAddress05.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAddress05.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAddress05, "cmbAddress05");
            this.cmbAddress05.Name = "cmbAddress05";
            this.cmbAddress05.Validating += new System.ComponentModel.CancelEventHandler(this.cmbAddress_Validating);
            // 
            // txtSessionName01
            // 
            resources.ApplyResources(this.txtSessionName01, "txtSessionName01");
            this.txtSessionName01.Name = "txtSessionName01";
            // 
            // lblSessionName
            // 
            resources.ApplyResources(this.lblSessionName, "lblSessionName");
            this.lblSessionName.Name = "lblSessionName";
            // 
            // txtSessionName02
            // 
            resources.ApplyResources(this.txtSessionName02, "txtSessionName02");
            this.txtSessionName02.Name = "txtSessionName02";
            // 
            // txtSessionName03
            // 
            resources.ApplyResources(this.txtSessionName03, "txtSessionName03");
            this.txtSessionName03.Name = "txtSessionName03";
            // 
            // txtSessionName04
            // 
            resources.ApplyResources(this.txtSessionName04, "txtSessionName04");
            this.txtSessionName04.Name = "txtSessionName04";
            // 
            // txtSessionName05
            // 
            resources.ApplyResources(this.txtSessionName05, "txtSessionName05");
            this.txtSessionName05.Name = "txtSessionName05";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // nudMaxCrawlDepth
            // 
            this.nudMaxCrawlDepth.DecimalPlaces = 0;
            this.nudMaxCrawlDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaxCrawlDepth, "nudMaxCrawlDepth");
            this.nudMaxCrawlDepth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMaxCrawlDepth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxCrawlDepth.Name = "nudMaxCrawlDepth";
            this.nudMaxCrawlDepth.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaxCrawlDepth.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblMaxCrawlDepth
            // 
            resources.ApplyResources(this.lblMaxCrawlDepth, "lblMaxCrawlDepth");
            this.lblMaxCrawlDepth.Name = "lblMaxCrawlDepth";
            // 
            // nudMaxUrlNumber
            // 
            this.nudMaxUrlNumber.DecimalPlaces = 0;
            this.nudMaxUrlNumber.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaxUrlNumber, "nudMaxUrlNumber");
            this.nudMaxUrlNumber.Maximum = new decimal(new int[] {
            75000,
            0,
            0,
            0});
            this.nudMaxUrlNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxUrlNumber.Name = "nudMaxUrlNumber";
            this.nudMaxUrlNumber.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaxUrlNumber.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // lblMaxUrlNumber
            // 
            resources.ApplyResources(this.lblMaxUrlNumber, "lblMaxUrlNumber");
            this.lblMaxUrlNumber.Name = "lblMaxUrlNumber";
            // 
            // lblExplain
            // 
            resources.ApplyResources(this.lblExplain, "lblExplain");
            this.lblExplain.Name = "lblExplain";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkCrawlOptions);
            this.pnlTop.Controls.Add(this.lblExplain);
            this.pnlTop.Controls.Add(this.cmbAddress01);
            this.pnlTop.Controls.Add(this.lblUrl);
            this.pnlTop.Controls.Add(this.cmbAddress02);
            this.pnlTop.Controls.Add(this.cmbAddress03);
            this.pnlTop.Controls.Add(this.cmbAddress04);
            this.pnlTop.Controls.Add(this.txtSessionName05);
            this.pnlTop.Controls.Add(this.cmbAddress05);
            this.pnlTop.Controls.Add(this.txtSessionName04);
            this.pnlTop.Controls.Add(this.lblSessionName);
            this.pnlTop.Controls.Add(this.txtSessionName03);
            this.pnlTop.Controls.Add(this.txtSessionName01);
            this.pnlTop.Controls.Add(this.txtSessionName02);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // lnkCrawlOptions
            // 
            resources.ApplyResources(this.lnkCrawlOptions, "lnkCrawlOptions");
            this.lnkCrawlOptions.CausesValidation = false;
            this.lnkCrawlOptions.Name = "lnkCrawlOptions";
            this.lnkCrawlOptions.TabStop = true;
            this.lnkCrawlOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCrawlOptions_LinkClicked);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMiddle.Controls.Add(this.nudMaxThreads);
            this.pnlMiddle.Controls.Add(this.lblMaxThreads);
            this.pnlMiddle.Controls.Add(this.lblMaxUrlNumber);
            this.pnlMiddle.Controls.Add(this.nudMaxUrlNumber);
            this.pnlMiddle.Controls.Add(this.nudMaxCrawlDepth);
            this.pnlMiddle.Controls.Add(this.lblMaxCrawlDepth);
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // nudMaxThreads
            // 
            this.nudMaxThreads.DecimalPlaces = 0;
            this.nudMaxThreads.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaxThreads, "nudMaxThreads");
            this.nudMaxThreads.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMaxThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxThreads.Name = "nudMaxThreads";
            this.nudMaxThreads.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaxThreads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblMaxThreads
            // 
            resources.ApplyResources(this.lblMaxThreads, "lblMaxThreads");
            this.lblMaxThreads.Name = "lblMaxThreads";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.pnlMiddle, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // CrawlMultiForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrawlMultiForm";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCrawlDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlNumber)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.ComboBox cmbAddress01;
        private System.Windows.Forms.ComboBox cmbAddress02;
        private System.Windows.Forms.ComboBox cmbAddress03;
        private System.Windows.Forms.ComboBox cmbAddress04;
        private System.Windows.Forms.ComboBox cmbAddress05;
        private System.Windows.Forms.TextBox txtSessionName01;
        private System.Windows.Forms.Label lblSessionName;
        private System.Windows.Forms.TextBox txtSessionName02;
        private System.Windows.Forms.TextBox txtSessionName03;
        private System.Windows.Forms.TextBox txtSessionName04;
        private System.Windows.Forms.TextBox txtSessionName05;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaxCrawlDepth;
        private System.Windows.Forms.Label lblMaxCrawlDepth;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaxUrlNumber;
        private System.Windows.Forms.Label lblMaxUrlNumber;
        private System.Windows.Forms.Label lblExplain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlMiddle;
        private System.Windows.Forms.Label lblMaxThreads;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaxThreads;
        private System.Windows.Forms.LinkLabel lnkCrawlOptions;
    }
}
