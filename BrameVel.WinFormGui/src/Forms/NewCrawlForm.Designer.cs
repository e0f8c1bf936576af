namespace BrameVel.WinFormGui.Forms
{
    partial class NewCrawlForm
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (controller != null)
                {
                    ObjectModel.TheApp.Instance.EditionChanged -= controller.Instance_EditionChanged;
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCrawlForm));
            this.cmbAddress = new System.Windows.Forms.ComboBox();
            this.btnFetch = new System.Windows.Forms.Button();
            this.lblUrl = new System.Windows.Forms.Label();
            this.lblSessionName = new System.Windows.Forms.Label();
            this.txtSessionName = new System.Windows.Forms.TextBox();
            this.lblMaxRedirects = new System.Windows.Forms.Label();
            this.lblMaxDownloadSize = new System.Windows.Forms.Label();
            this.lblMaxUrlNumber = new System.Windows.Forms.Label();
            this.lblMaxCrawlDepth = new System.Windows.Forms.Label();
            this.chkOverrideCrawlRate = new System.Windows.Forms.CheckBox();
            this.btnAdministeredSites = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkIgnoreDisallow = new System.Windows.Forms.CheckBox();
            this.lblUserAgent = new System.Windows.Forms.Label();
            this.lblExplainCourtesyDelay = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabCrawlSettings = new System.Windows.Forms.TabPage();
            this.chkCrawlExternalLinks = new System.Windows.Forms.CheckBox();
            this.chkStoreImages = new System.Windows.Forms.CheckBox();
            this.chkCrawlImages = new System.Windows.Forms.CheckBox();
            this.cmbAcceptLanguage = new BrameVel.WinFormGui.Controls.MultiColumnComboBox();
            this.chkCrossProtocol = new System.Windows.Forms.CheckBox();
            this.lblAcceptLanguage = new System.Windows.Forms.Label();
            this.chkCrawlOutsideOfStartFolder = new System.Windows.Forms.CheckBox();
            this.chkCrawlSubDomains = new System.Windows.Forms.CheckBox();
            this.nudMaxCrawlDepth = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.nudMaxUrlNumber = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.nudMaxRedirects = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.nudMaxDownloadSize = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.tabCrawlSpeed = new System.Windows.Forms.TabPage();
            this.lblMaxThreadExplain = new System.Windows.Forms.Label();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblMaxThreads = new System.Windows.Forms.Label();
            this.nudMaxThreads = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.nudCrawlRate = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.tabAdvSettings = new System.Windows.Forms.TabPage();
            this.chkTreatRobotsTxtRedCrossAs404 = new System.Windows.Forms.CheckBox();
            this.chkTreatRobotsTxtRed2RootAs404 = new System.Windows.Forms.CheckBox();
            this.chkTreatRobotsTxt4xxAs404 = new System.Windows.Forms.CheckBox();
            this.chkDownloadNon200Contents = new System.Windows.Forms.CheckBox();
            this.chkAddReferrer = new System.Windows.Forms.CheckBox();
            this.lblAdditionalDisallowPaths = new System.Windows.Forms.Label();
            this.txtAdditionalDisallowPaths = new System.Windows.Forms.TextBox();
            this.chkUseCompression = new System.Windows.Forms.CheckBox();
            this.chkCaseInsensitive = new System.Windows.Forms.CheckBox();
            this.chkUseCookies = new System.Windows.Forms.CheckBox();
            this.tabAdminOnly = new System.Windows.Forms.TabPage();
            this.pnlAdmSitesOnly = new System.Windows.Forms.Panel();
            this.cmbUserAgent = new BrameVel.WinFormGui.Controls.MultiColumnComboBox();
            this.chkIgnoreNoFollow = new System.Windows.Forms.CheckBox();
            this.chkIgnoreRelNoFollow = new System.Windows.Forms.CheckBox();
            this.lblLocalOrAdmSites = new System.Windows.Forms.Label();
            this.tabAuthentication = new System.Windows.Forms.TabPage();
            this.pnlHttpAuth = new BrameVel.WinFormGui.Controls.HttpAuthPanel();
            this.lnkCrawlOptions = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabCrawlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCrawlDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRedirects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloadSize)).BeginInit();
            this.tabCrawlSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlRate)).BeginInit();
            this.tabAdvSettings.SuspendLayout();
            this.tabAdminOnly.SuspendLayout();
            this.pnlAdmSitesOnly.SuspendLayout();
            this.tabAuthentication.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbAddress
            // 
            resources.ApplyResources(this.cmbAddress, "cmbAddress");
            this.cmbAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAddress.FormattingEnabled = true;
            this.cmbAddress.Name = "cmbAddress";
            this.cmbAddress.TextChanged += new System.EventHandler(this.cmbAddress_TextChanged);
            this.cmbAddress.Validating += new System.ComponentModel.CancelEventHandler(this.cmbAddress_Validating);
            // 
            // btnFetch
            // 
            resources.ApplyResources(this.btnFetch, "btnFetch");
            this.btnFetch.BackColor = System.Drawing.Color.Lime;
            this.btnFetch.Name = "btnFetch";
            this.btnFetch.UseVisualStyleBackColor = false;
            this.btnFetch.Click += new System.EventHandler(this.btnFetch_Click);
            // 
            // lblUrl
            // 
            resources.ApplyResources(this.lblUrl, "lblUrl");
            this.lblUrl.Name = "lblUrl";
            // 
            // lblSessionName
            // 
            resources.ApplyResources(this.lblSessionName, "lblSessionName");
            this.lblSessionName.Name = "lblSessionName";
            // 
            // txtSessionName
            // 
            resources.ApplyResources(this.txtSessionName, "txtSessionName");
            this.txtSessionName.Name = "txtSessionName";
            // 
            // lblMaxRedirects
            // 
            resources.ApplyResources(this.lblMaxRedirects, "lblMaxRedirects");
            this.lblMaxRedirects.Name = "lblMaxRedirects";
            // 
            // lblMaxDownloadSize
            // 
            resources.ApplyResources(this.lblMaxDownloadSize, "lblMaxDownloadSize");
            this.lblMaxDownloadSize.Name = "lblMaxDownloadSize";
            // 
            // lblMaxUrlNumber
            // 
            resources.ApplyResources(this.lblMaxUrlNumber, "lblMaxUrlNumber");
            this.lblMaxUrlNumber.Name = "lblMaxUrlNumber";
            // 
            // lblMaxCrawlDepth
            // 
            resources.ApplyResources(this.lblMaxCrawlDepth, "lblMaxCrawlDepth");
            this.lblMaxCrawlDepth.Name = "lblMaxCrawlDepth";
            // 
            // chkOverrideCrawlRate
            // 
            resources.ApplyResources(this.chkOverrideCrawlRate, "chkOverrideCrawlRate");
            this.chkOverrideCrawlRate.Name = "chkOverrideCrawlRate";
            this.chkOverrideCrawlRate.UseVisualStyleBackColor = true;
            this.chkOverrideCrawlRate.CheckedChanged += new System.EventHandler(this.chkOverrideCrawlRate_CheckedChanged);
            // 
            // btnAdministeredSites
            // 
            this.btnAdministeredSites.Image = global::BrameVel.WinFormGui.Properties.Resources.verified_sites_16;
            resources.ApplyResources(this.btnAdministeredSites, "btnAdministeredSites");
            this.btnAdministeredSites.Name = "btnAdministeredSites";
            this.btnAdministeredSites.UseVisualStyleBackColor = true;
            this.btnAdministeredSites.Click += new System.EventHandler(this.btnAdministeredSites_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreDisallow
            // 
            resources.ApplyResources(this.chkIgnoreDisallow, "chkIgnoreDisallow");
            this.chkIgnoreDisallow.Name = "chkIgnoreDisallow";
            this.chkIgnoreDisallow.UseVisualStyleBackColor = true;
            // 
            // lblUserAgent
            // 
            resources.ApplyResources(this.lblUserAgent, "lblUserAgent");
            this.lblUserAgent.Name = "lblUserAgent";
            // 
            // lblExplainCourtesyDelay
            // 
            resources.ApplyResources(this.lblExplainCourtesyDelay, "lblExplainCourtesyDelay");
            this.lblExplainCourtesyDelay.Name = "lblExplainCourtesyDelay";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabCrawlSettings);
            this.tabControl.Controls.Add(this.tabCrawlSpeed);
            this.tabControl.Controls.Add(this.tabAdvSettings);
            this.tabControl.Controls.Add(this.tabAdminOnly);
            this.tabControl.Controls.Add(this.tabAuthentication);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabCrawlSettings
            // 
            this.tabCrawlSettings.Controls.Add(this.chkCrawlExternalLinks);
            this.tabCrawlSettings.Controls.Add(this.chkStoreImages);
            this.tabCrawlSettings.Controls.Add(this.chkCrawlImages);
            this.tabCrawlSettings.Controls.Add(this.cmbAcceptLanguage);
            this.tabCrawlSettings.Controls.Add(this.chkCrossProtocol);
            this.tabCrawlSettings.Controls.Add(this.lblAcceptLanguage);
            this.tabCrawlSettings.Controls.Add(this.chkCrawlOutsideOfStartFolder);
            this.tabCrawlSettings.Controls.Add(this.chkCrawlSubDomains);
            this.tabCrawlSettings.Controls.Add(this.lblMaxDownloadSize);
            this.tabCrawlSettings.Controls.Add(this.nudMaxCrawlDepth);
            this.tabCrawlSettings.Controls.Add(this.lblMaxCrawlDepth);
            this.tabCrawlSettings.Controls.Add(this.nudMaxUrlNumber);
            this.tabCrawlSettings.Controls.Add(this.lblMaxRedirects);
            this.tabCrawlSettings.Controls.Add(this.lblMaxUrlNumber);
            this.tabCrawlSettings.Controls.Add(this.nudMaxRedirects);
            this.tabCrawlSettings.Controls.Add(this.nudMaxDownloadSize);
            resources.ApplyResources(this.tabCrawlSettings, "tabCrawlSettings");
            this.tabCrawlSettings.Name = "tabCrawlSettings";
            this.tabCrawlSettings.UseVisualStyleBackColor = true;
            // 
            // chkCrawlExternalLinks
            // 
            resources.ApplyResources(this.chkCrawlExternalLinks, "chkCrawlExternalLinks");
            this.chkCrawlExternalLinks.Checked = true;
            this.chkCrawlExternalLinks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCrawlExternalLinks.Name = "chkCrawlExternalLinks";
            this.chkCrawlExternalLinks.UseVisualStyleBackColor = true;
            // 
            // chkStoreImages
            // 
            resources.ApplyResources(this.chkStoreImages, "chkStoreImages");
            this.chkStoreImages.Name = "chkStoreImages";
            this.chkStoreImages.UseVisualStyleBackColor = true;
            // 
            // chkCrawlImages
            // 
            resources.ApplyResources(this.chkCrawlImages, "chkCrawlImages");
            this.chkCrawlImages.Checked = true;
            this.chkCrawlImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCrawlImages.Name = "chkCrawlImages";
            this.chkCrawlImages.UseVisualStyleBackColor = true;
            this.chkCrawlImages.CheckedChanged += new System.EventHandler(this.chkCrawlImages_CheckedChanged);
            // 
            // cmbAcceptLanguage
            // 
            this.cmbAcceptLanguage.DisplayMember = "Column1";
            this.cmbAcceptLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAcceptLanguage.DropDownHorizontalAlignment = BrameVel.WinFormGui.Controls.MultiColumnComboBox.DropDownAlignment.Left;
            this.cmbAcceptLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAcceptLanguage.DropDownWidth = 121;
            this.cmbAcceptLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAcceptLanguage, "cmbAcceptLanguage");
            this.cmbAcceptLanguage.Name = "cmbAcceptLanguage";
            // 
            // chkCrossProtocol
            // 
            resources.ApplyResources(this.chkCrossProtocol, "chkCrossProtocol");
            this.chkCrossProtocol.Checked = true;
            this.chkCrossProtocol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCrossProtocol.Name = "chkCrossProtocol";
            this.chkCrossProtocol.UseVisualStyleBackColor = true;
            // 
            // lblAcceptLanguage
            // 
            resources.ApplyResources(this.lblAcceptLanguage, "lblAcceptLanguage");
            this.lblAcceptLanguage.Name = "lblAcceptLanguage";
            // 
            // chkCrawlOutsideOfStartFolder
            // 
            resources.ApplyResources(this.chkCrawlOutsideOfStartFolder, "chkCrawlOutsideOfStartFolder");
            this.chkCrawlOutsideOfStartFolder.Checked = true;
            this.chkCrawlOutsideOfStartFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCrawlOutsideOfStartFolder.Name = "chkCrawlOutsideOfStartFolder";
            this.chkCrawlOutsideOfStartFolder.UseVisualStyleBackColor = true;
            this.chkCrawlOutsideOfStartFolder.CheckedChanged += new System.EventHandler(this.chkCrawlOutsideOfStartFolder_CheckedChanged);
            // 
            // chkCrawlSubDomains
            // 
            resources.ApplyResources(this.chkCrawlSubDomains, "chkCrawlSubDomains");
            this.chkCrawlSubDomains.Checked = true;
            this.chkCrawlSubDomains.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCrawlSubDomains.Name = "chkCrawlSubDomains";
            this.chkCrawlSubDomains.UseVisualStyleBackColor = true;
            this.chkCrawlSubDomains.CheckedChanged += new System.EventHandler(this.chkCrawlSubDomains_CheckedChanged);
            // 
            // nudMaxCrawlDepth
            // 
            resources.ApplyResources(this.nudMaxCrawlDepth, "nudMaxCrawlDepth");
            this.nudMaxCrawlDepth.DecimalPlaces = 0;
            this.nudMaxCrawlDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxCrawlDepth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudMaxCrawlDepth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudMaxCrawlDepth.Name = "nudMaxCrawlDepth";
            this.nudMaxCrawlDepth.SliderBackColor = System.Drawing.SystemColors.Window;
            this.nudMaxCrawlDepth.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // nudMaxUrlNumber
            // 
            resources.ApplyResources(this.nudMaxUrlNumber, "nudMaxUrlNumber");
            this.nudMaxUrlNumber.DecimalPlaces = 0;
            this.nudMaxUrlNumber.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudMaxUrlNumber.Maximum = new decimal(new int[] {
            150000,
            0,
            0,
            0});
            this.nudMaxUrlNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxUrlNumber.Name = "nudMaxUrlNumber";
            this.nudMaxUrlNumber.SliderBackColor = System.Drawing.SystemColors.Window;
            this.nudMaxUrlNumber.Value = new decimal(new int[] {
            75000,
            0,
            0,
            0});
            // 
            // nudMaxRedirects
            // 
            resources.ApplyResources(this.nudMaxRedirects, "nudMaxRedirects");
            this.nudMaxRedirects.DecimalPlaces = 0;
            this.nudMaxRedirects.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxRedirects.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMaxRedirects.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxRedirects.Name = "nudMaxRedirects";
            this.nudMaxRedirects.SliderBackColor = System.Drawing.SystemColors.Window;
            this.nudMaxRedirects.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // nudMaxDownloadSize
            // 
            resources.ApplyResources(this.nudMaxDownloadSize, "nudMaxDownloadSize");
            this.nudMaxDownloadSize.DecimalPlaces = 0;
            this.nudMaxDownloadSize.Increment = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.nudMaxDownloadSize.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.nudMaxDownloadSize.Minimum = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.nudMaxDownloadSize.Name = "nudMaxDownloadSize";
            this.nudMaxDownloadSize.SliderBackColor = System.Drawing.SystemColors.Window;
            this.nudMaxDownloadSize.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // tabCrawlSpeed
            // 
            this.tabCrawlSpeed.Controls.Add(this.lblMaxThreadExplain);
            this.tabCrawlSpeed.Controls.Add(this.pnlLine);
            this.tabCrawlSpeed.Controls.Add(this.lblMaxThreads);
            this.tabCrawlSpeed.Controls.Add(this.lblExplainCourtesyDelay);
            this.tabCrawlSpeed.Controls.Add(this.chkOverrideCrawlRate);
            this.tabCrawlSpeed.Controls.Add(this.nudMaxThreads);
            this.tabCrawlSpeed.Controls.Add(this.nudCrawlRate);
            resources.ApplyResources(this.tabCrawlSpeed, "tabCrawlSpeed");
            this.tabCrawlSpeed.Name = "tabCrawlSpeed";
            this.tabCrawlSpeed.UseVisualStyleBackColor = true;
            // 
            // lblMaxThreadExplain
            // 
            resources.ApplyResources(this.lblMaxThreadExplain, "lblMaxThreadExplain");
            this.lblMaxThreadExplain.Name = "lblMaxThreadExplain";
            // 
            // pnlLine
            // 
            resources.ApplyResources(this.pnlLine, "pnlLine");
            this.pnlLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLine.Name = "pnlLine";
            // 
            // lblMaxThreads
            // 
            resources.ApplyResources(this.lblMaxThreads, "lblMaxThreads");
            this.lblMaxThreads.Name = "lblMaxThreads";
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
            this.nudMaxThreads.SliderBackColor = System.Drawing.SystemColors.Window;
            this.nudMaxThreads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudCrawlRate
            // 
            resources.ApplyResources(this.nudCrawlRate, "nudCrawlRate");
            this.nudCrawlRate.DecimalPlaces = 1;
            this.nudCrawlRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudCrawlRate.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudCrawlRate.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudCrawlRate.Name = "nudCrawlRate";
            this.nudCrawlRate.SliderBackColor = System.Drawing.SystemColors.Window;
            this.nudCrawlRate.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tabAdvSettings
            // 
            this.tabAdvSettings.Controls.Add(this.chkTreatRobotsTxtRedCrossAs404);
            this.tabAdvSettings.Controls.Add(this.chkTreatRobotsTxtRed2RootAs404);
            this.tabAdvSettings.Controls.Add(this.chkTreatRobotsTxt4xxAs404);
            this.tabAdvSettings.Controls.Add(this.chkDownloadNon200Contents);
            this.tabAdvSettings.Controls.Add(this.chkAddReferrer);
            this.tabAdvSettings.Controls.Add(this.lblAdditionalDisallowPaths);
            this.tabAdvSettings.Controls.Add(this.txtAdditionalDisallowPaths);
            this.tabAdvSettings.Controls.Add(this.chkUseCompression);
            this.tabAdvSettings.Controls.Add(this.chkCaseInsensitive);
            this.tabAdvSettings.Controls.Add(this.chkUseCookies);
            resources.ApplyResources(this.tabAdvSettings, "tabAdvSettings");
            this.tabAdvSettings.Name = "tabAdvSettings";
            this.tabAdvSettings.UseVisualStyleBackColor = true;
            // 
            // chkTreatRobotsTxtRedCrossAs404
            // 
            resources.ApplyResources(this.chkTreatRobotsTxtRedCrossAs404, "chkTreatRobotsTxtRedCrossAs404");
            this.chkTreatRobotsTxtRedCrossAs404.Checked = true;
            this.chkTreatRobotsTxtRedCrossAs404.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTreatRobotsTxtRedCrossAs404.Name = "chkTreatRobotsTxtRedCrossAs404";
            this.chkTreatRobotsTxtRedCrossAs404.UseVisualStyleBackColor = true;
            // 
            // chkTreatRobotsTxtRed2RootAs404
            // 
            resources.ApplyResources(this.chkTreatRobotsTxtRed2RootAs404, "chkTreatRobotsTxtRed2RootAs404");
            this.chkTreatRobotsTxtRed2RootAs404.Name = "chkTreatRobotsTxtRed2RootAs404";
            this.chkTreatRobotsTxtRed2RootAs404.UseVisualStyleBackColor = true;
            // 
            // chkTreatRobotsTxt4xxAs404
            // 
            resources.ApplyResources(this.chkTreatRobotsTxt4xxAs404, "chkTreatRobotsTxt4xxAs404");
            this.chkTreatRobotsTxt4xxAs404.Name = "chkTreatRobotsTxt4xxAs404";
            this.chkTreatRobotsTxt4xxAs404.UseVisualStyleBackColor = true;
            // 
            // chkDownloadNon200Contents
            // 
            resources.ApplyResources(this.chkDownloadNon200Contents, "chkDownloadNon200Contents");
            this.chkDownloadNon200Contents.Checked = true;
            this.chkDownloadNon200Contents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDownloadNon200Contents.Name = "chkDownloadNon200Contents";
            this.chkDownloadNon200Contents.UseVisualStyleBackColor = true;
            // 
            // chkAddReferrer
            // 
            resources.ApplyResources(this.chkAddReferrer, "chkAddReferrer");
            this.chkAddReferrer.Checked = true;
            this.chkAddReferrer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddReferrer.Name = "chkAddReferrer";
            this.chkAddReferrer.UseVisualStyleBackColor = true;
            // 
            // lblAdditionalDisallowPaths
            // 
            resources.ApplyResources(this.lblAdditionalDisallowPaths, "lblAdditionalDisallowPaths");
            this.lblAdditionalDisallowPaths.Name = "lblAdditionalDisallowPaths";
            // 
            // txtAdditionalDisallowPaths
            // 
            this.txtAdditionalDisallowPaths.AcceptsReturn = true;
            resources.ApplyResources(this.txtAdditionalDisallowPaths, "txtAdditionalDisallowPaths");
            this.txtAdditionalDisallowPaths.Name = "txtAdditionalDisallowPaths";
            this.txtAdditionalDisallowPaths.Enter += new System.EventHandler(this.txtAdditionalDisallowPaths_Enter);
            this.txtAdditionalDisallowPaths.Leave += new System.EventHandler(this.txtAdditionalDisallowPaths_Leave);
            // 
            // chkUseCompression
            // 
            resources.ApplyResources(this.chkUseCompression, "chkUseCompression");
            this.chkUseCompression.Checked = true;
            this.chkUseCompression.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseCompression.Name = "chkUseCompression";
            this.chkUseCompression.UseVisualStyleBackColor = true;
            // 
            // chkCaseInsensitive
            // 
            resources.ApplyResources(this.chkCaseInsensitive, "chkCaseInsensitive");
            this.chkCaseInsensitive.Name = "chkCaseInsensitive";
            this.chkCaseInsensitive.UseVisualStyleBackColor = true;
            // 
            // chkUseCookies
            // 
            resources.ApplyResources(this.chkUseCookies, "chkUseCookies");
            this.chkUseCookies.Checked = true;
            this.chkUseCookies.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseCookies.Name = "chkUseCookies";
            this.chkUseCookies.UseVisualStyleBackColor = true;
            // 
            // tabAdminOnly
            // 
            this.tabAdminOnly.Controls.Add(this.pnlAdmSitesOnly);
            this.tabAdminOnly.Controls.Add(this.btnAdministeredSites);
            this.tabAdminOnly.Controls.Add(this.lblLocalOrAdmSites);
            resources.ApplyResources(this.tabAdminOnly, "tabAdminOnly");
            this.tabAdminOnly.Name = "tabAdminOnly";
            this.tabAdminOnly.UseVisualStyleBackColor = true;
            // 
            // pnlAdmSitesOnly
            // 
            resources.ApplyResources(this.pnlAdmSitesOnly, "pnlAdmSitesOnly");
            this.pnlAdmSitesOnly.Controls.Add(this.cmbUserAgent);
            this.pnlAdmSitesOnly.Controls.Add(this.chkIgnoreNoFollow);
            this.pnlAdmSitesOnly.Controls.Add(this.chkIgnoreRelNoFollow);
            this.pnlAdmSitesOnly.Controls.Add(this.lblUserAgent);
            this.pnlAdmSitesOnly.Controls.Add(this.chkIgnoreDisallow);
            this.pnlAdmSitesOnly.Name = "pnlAdmSitesOnly";
            // 
            // cmbUserAgent
            // 
            this.cmbUserAgent.DisplayMember = "Column1";
            this.cmbUserAgent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUserAgent.DropDownHorizontalAlignment = BrameVel.WinFormGui.Controls.MultiColumnComboBox.DropDownAlignment.Left;
            this.cmbUserAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserAgent.DropDownWidth = 121;
            this.cmbUserAgent.FormattingEnabled = true;
            resources.ApplyResources(this.cmbUserAgent, "cmbUserAgent");
            this.cmbUserAgent.Name = "cmbUserAgent";
            // 
            // chkIgnoreNoFollow
            // 
            resources.ApplyResources(this.chkIgnoreNoFollow, "chkIgnoreNoFollow");
            this.chkIgnoreNoFollow.Name = "chkIgnoreNoFollow";
            this.chkIgnoreNoFollow.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreRelNoFollow
            // 
            resources.ApplyResources(this.chkIgnoreRelNoFollow, "chkIgnoreRelNoFollow");
            this.chkIgnoreRelNoFollow.Name = "chkIgnoreRelNoFollow";
            this.chkIgnoreRelNoFollow.UseVisualStyleBackColor = true;
            // 
            // lblLocalOrAdmSites
            // 
            resources.ApplyResources(this.lblLocalOrAdmSites, "lblLocalOrAdmSites");
            this.lblLocalOrAdmSites.Name = "lblLocalOrAdmSites";
            // 
            // tabAuthentication
            // 
            this.tabAuthentication.Controls.Add(this.pnlHttpAuth);
            resources.ApplyResources(this.tabAuthentication, "tabAuthentication");
            this.tabAuthentication.Name = "tabAuthentication";
            this.tabAuthentication.UseVisualStyleBackColor = true;
            // 
            // pnlHttpAuth
            // 
            resources.ApplyResources(this.pnlHttpAuth, "pnlHttpAuth");
            this.pnlHttpAuth.Name = "pnlHttpAuth";
            // 
            // lnkCrawlOptions
            // 
            resources.ApplyResources(this.lnkCrawlOptions, "lnkCrawlOptions");
            this.lnkCrawlOptions.Name = "lnkCrawlOptions";
            this.lnkCrawlOptions.TabStop = true;
            this.lnkCrawlOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCrawlOptions_LinkClicked);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlMiddle, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkCrawlOptions);
            this.pnlTop.Controls.Add(this.cmbAddress);
            this.pnlTop.Controls.Add(this.lblUrl);
            this.pnlTop.Controls.Add(this.lblSessionName);
            this.pnlTop.Controls.Add(this.txtSessionName);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.tabControl);
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnFetch);
            this.pnlBottom.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // NewCrawlForm
            // 
            this.AcceptButton = this.btnFetch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewCrawlForm";
            this.Load += new System.EventHandler(this.NewCrawlForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabCrawlSettings.ResumeLayout(false);
            this.tabCrawlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCrawlDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRedirects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloadSize)).EndInit();
            this.tabCrawlSpeed.ResumeLayout(false);
            this.tabCrawlSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlRate)).EndInit();
            this.tabAdvSettings.ResumeLayout(false);
            this.tabAdvSettings.PerformLayout();
            this.tabAdminOnly.ResumeLayout(false);
            this.pnlAdmSitesOnly.ResumeLayout(false);
            this.pnlAdmSitesOnly.PerformLayout();
            this.tabAuthentication.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbAddress;
        private System.Windows.Forms.Button btnFetch;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.Label lblSessionName;
        private System.Windows.Forms.TextBox txtSessionName;
        private System.Windows.Forms.Button btnAdministeredSites;
        private Controls.NumericPicker nudCrawlRate;
        private System.Windows.Forms.Label lblMaxDownloadSize;
        private Controls.NumericPicker nudMaxDownloadSize;
        private System.Windows.Forms.Label lblMaxUrlNumber;
        private Controls.NumericPicker nudMaxUrlNumber;
        private System.Windows.Forms.Label lblMaxCrawlDepth;
        private Controls.NumericPicker nudMaxCrawlDepth;
        private System.Windows.Forms.CheckBox chkOverrideCrawlRate;
        private System.Windows.Forms.Label lblMaxRedirects;
        private Controls.NumericPicker nudMaxRedirects;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkIgnoreDisallow;
        private System.Windows.Forms.Label lblUserAgent;
        private System.Windows.Forms.Label lblExplainCourtesyDelay;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabCrawlSettings;
        private System.Windows.Forms.TabPage tabCrawlSpeed;
        private System.Windows.Forms.TabPage tabAdminOnly;
        private System.Windows.Forms.Label lblLocalOrAdmSites;
        private System.Windows.Forms.Panel pnlAdmSitesOnly;
        private System.Windows.Forms.CheckBox chkCrawlSubDomains;
        private System.Windows.Forms.CheckBox chkCrawlOutsideOfStartFolder;
        private System.Windows.Forms.TextBox txtAdditionalDisallowPaths;
        private System.Windows.Forms.Label lblAdditionalDisallowPaths;

        private int minAdditionalDisallowPathsRowHeight = 20;
        private System.Windows.Forms.TabPage tabAuthentication;
        private System.Windows.Forms.CheckBox chkCaseInsensitive;
        private System.Windows.Forms.CheckBox chkUseCookies;
        private System.Windows.Forms.Label lblAcceptLanguage;
        private System.Windows.Forms.CheckBox chkIgnoreNoFollow;
        private System.Windows.Forms.CheckBox chkIgnoreRelNoFollow;
        private Controls.HttpAuthPanel pnlHttpAuth;
        private System.Windows.Forms.CheckBox chkCrossProtocol;
        private System.Windows.Forms.CheckBox chkUseCompression;
        private System.Windows.Forms.CheckBox chkAddReferrer;
        private System.Windows.Forms.TabPage tabAdvSettings;
        private System.Windows.Forms.CheckBox chkDownloadNon200Contents;
        private System.Windows.Forms.LinkLabel lnkCrawlOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlMiddle;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.CheckBox chkTreatRobotsTxt4xxAs404;
        private System.Windows.Forms.CheckBox chkTreatRobotsTxtRed2RootAs404;
        private System.Windows.Forms.CheckBox chkTreatRobotsTxtRedCrossAs404;
        private System.Windows.Forms.Label lblMaxThreadExplain;
        private Controls.NumericPicker nudMaxThreads;
        private System.Windows.Forms.Label lblMaxThreads;
        private System.Windows.Forms.Panel pnlLine;
        private Controls.MultiColumnComboBox cmbAcceptLanguage;
        private Controls.MultiColumnComboBox cmbUserAgent;
        private System.Windows.Forms.CheckBox chkStoreImages;
        private System.Windows.Forms.CheckBox chkCrawlImages;
        private System.Windows.Forms.CheckBox chkCrawlExternalLinks;
    }
}
