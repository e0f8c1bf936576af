namespace BrameVel.WinFormGui.Forms
{
  partial class CrawlSitemapForm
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrawlSitemapForm));
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.lblSitemapUrl = new System.Windows.Forms.Label();
      this.txtSitemapUrl = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblExplain = new System.Windows.Forms.Label();
      this.pbMap = new System.Windows.Forms.PictureBox();
      this.txtSessionName = new System.Windows.Forms.TextBox();
      this.lblSessionName = new System.Windows.Forms.Label();
      this.btnHTTPAuth = new System.Windows.Forms.Button();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.lnkCrawlOptions = new System.Windows.Forms.LinkLabel();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.pnlMiddle = new System.Windows.Forms.Panel();
      this.nudMaxThreads = new BrameVel.WinFormGui.Controls.NumericPicker();
      this.lblMaxDownloadSize = new System.Windows.Forms.Label();
      this.lblMaxThreads = new System.Windows.Forms.Label();
      this.nudMaxDownloadSize = new BrameVel.WinFormGui.Controls.NumericPicker();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbMap)).BeginInit();
      this.pnlTop.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      this.pnlMiddle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloadSize)).BeginInit();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // lblSitemapUrl
      // 
      resources.ApplyResources(this.lblSitemapUrl, "lblSitemapUrl");
      this.lblSitemapUrl.Name = "lblSitemapUrl";
      // 
      // txtSitemapUrl
      // 
      resources.ApplyResources(this.txtSitemapUrl, "txtSitemapUrl");
      this.txtSitemapUrl.Name = "txtSitemapUrl";
      this.txtSitemapUrl.TextChanged += new System.EventHandler(this.txtSitemapUrl_TextChanged);
      this.txtSitemapUrl.Validating += new System.ComponentModel.CancelEventHandler(this.txtSitemapUrl_Validating);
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
      // lblExplain
      // 
      resources.ApplyResources(this.lblExplain, "lblExplain");
      this.lblExplain.Name = "lblExplain";
      // 
      // pbMap
      // 
      resources.ApplyResources(this.pbMap, "pbMap");
      this.pbMap.Name = "pbMap";
      this.pbMap.TabStop = false;
      // 
      // txtSessionName
      // 
      resources.ApplyResources(this.txtSessionName, "txtSessionName");
      this.txtSessionName.Name = "txtSessionName";
      // 
      // lblSessionName
      // 
      resources.ApplyResources(this.lblSessionName, "lblSessionName");
      this.lblSessionName.Name = "lblSessionName";
      // 
      // btnHTTPAuth
      // 
      this.btnHTTPAuth.CausesValidation = false;
      this.btnHTTPAuth.Image = global::BrameVel.WinFormGui.Images.ImgResources.Auth;
      resources.ApplyResources(this.btnHTTPAuth, "btnHTTPAuth");
      this.btnHTTPAuth.Name = "btnHTTPAuth";
      this.btnHTTPAuth.UseVisualStyleBackColor = true;
      this.btnHTTPAuth.Click += new System.EventHandler(this.btnHTTPAuth_Click);
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.lnkCrawlOptions);
      this.pnlTop.Controls.Add(this.pbMap);
      this.pnlTop.Controls.Add(this.txtSitemapUrl);
      this.pnlTop.Controls.Add(this.txtSessionName);
      this.pnlTop.Controls.Add(this.lblSitemapUrl);
      this.pnlTop.Controls.Add(this.lblSessionName);
      this.pnlTop.Controls.Add(this.lblExplain);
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
      // pnlBottom
      // 
      this.pnlBottom.CausesValidation = false;
      this.pnlBottom.Controls.Add(this.btnOK);
      this.pnlBottom.Controls.Add(this.btnCancel);
      resources.ApplyResources(this.pnlBottom, "pnlBottom");
      this.pnlBottom.Name = "pnlBottom";
      // 
      // pnlMiddle
      // 
      this.pnlMiddle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlMiddle.Controls.Add(this.nudMaxThreads);
      this.pnlMiddle.Controls.Add(this.lblMaxDownloadSize);
      this.pnlMiddle.Controls.Add(this.lblMaxThreads);
      this.pnlMiddle.Controls.Add(this.nudMaxDownloadSize);
      this.pnlMiddle.Controls.Add(this.btnHTTPAuth);
      resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
      this.pnlMiddle.Name = "pnlMiddle";
      // 
      // nudMaxThreads
      // 
      resources.ApplyResources(this.nudMaxThreads, "nudMaxThreads");
      this.nudMaxThreads.DecimalPlaces = 0;
      this.nudMaxThreads.Increment = new decimal(new int[] { 1, 0, 0, 0 });
      this.nudMaxThreads.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
      this.nudMaxThreads.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nudMaxThreads.Name = "nudMaxThreads";
      this.nudMaxThreads.SliderBackColor = System.Drawing.SystemColors.Control;
      this.nudMaxThreads.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // lblMaxDownloadSize
      // 
      resources.ApplyResources(this.lblMaxDownloadSize, "lblMaxDownloadSize");
      this.lblMaxDownloadSize.Name = "lblMaxDownloadSize";
      // 
      // lblMaxThreads
      // 
      resources.ApplyResources(this.lblMaxThreads, "lblMaxThreads");
      this.lblMaxThreads.Name = "lblMaxThreads";
      // 
      // nudMaxDownloadSize
      // 
      resources.ApplyResources(this.nudMaxDownloadSize, "nudMaxDownloadSize");
      this.nudMaxDownloadSize.DecimalPlaces = 0;
      this.nudMaxDownloadSize.Increment = new decimal(new int[] { 16, 0, 0, 0 });
      this.nudMaxDownloadSize.Maximum = new decimal(new int[] { 2048, 0, 0, 0 });
      this.nudMaxDownloadSize.Minimum = new decimal(new int[] { 48, 0, 0, 0 });
      this.nudMaxDownloadSize.Name = "nudMaxDownloadSize";
      this.nudMaxDownloadSize.SliderBackColor = System.Drawing.SystemColors.Control;
      this.nudMaxDownloadSize.Value = new decimal(new int[] { 512, 0, 0, 0 });
      // 
      // tableLayoutPanel
      // 
      resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
      this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.pnlBottom, 0, 2);
      this.tableLayoutPanel.Controls.Add(this.pnlMiddle, 0, 1);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      // 
      // CrawlSitemapForm
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.tableLayoutPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CrawlSitemapForm";
      this.Load += new System.EventHandler(this.CrawlSitemapForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbMap)).EndInit();
      this.pnlTop.ResumeLayout(false);
      this.pnlTop.PerformLayout();
      this.pnlBottom.ResumeLayout(false);
      this.pnlMiddle.ResumeLayout(false);
      this.pnlMiddle.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloadSize)).EndInit();
      this.tableLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.Label lblSitemapUrl;
    private System.Windows.Forms.TextBox txtSitemapUrl;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblExplain;
    private System.Windows.Forms.PictureBox pbMap;
    private System.Windows.Forms.TextBox txtSessionName;
    private System.Windows.Forms.Label lblSessionName;
    private System.Windows.Forms.Button btnHTTPAuth;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Panel pnlMiddle;
    private BrameVel.WinFormGui.Controls.NumericPicker nudMaxThreads;
    private System.Windows.Forms.Label lblMaxThreads;
    private System.Windows.Forms.LinkLabel lnkCrawlOptions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label lblMaxDownloadSize;
    private BrameVel.WinFormGui.Controls.NumericPicker nudMaxDownloadSize;
  }
}
