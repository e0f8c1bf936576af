namespace BrameVel.WinFormGui.Tools
{
	partial class HRefLangWindow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrameVel.WinFormGui.Tools.HRefLangWindow));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
			this.colIsMeta = new System.Windows.Forms.DataGridViewImageColumn();
			this.colIsHttp = new System.Windows.Forms.DataGridViewImageColumn();
			this.colIsXml = new System.Windows.Forms.DataGridViewImageColumn();
			this.colHreflang = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLanguageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAbsoluteURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colHasUnknownLanguageCode = new System.Windows.Forms.DataGridViewImageColumn();
			this.colHasUnknownCountryCode = new System.Windows.Forms.DataGridViewImageColumn();
			this.colHasUnusualLanguageCountryPair = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToOutOfSessionUrls = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToNonCrawledUrls = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToNonHtmlPages = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToNoIndexPages = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToNonCanonicalPages = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToHttpIssueUrls = new System.Windows.Forms.DataGridViewImageColumn();
			this.colPointsToNoReturnTag = new System.Windows.Forms.DataGridViewImageColumn();
			this.colXDefaultPointsToCachableRedirect = new System.Windows.Forms.DataGridViewImageColumn();
			this.colHref = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLine = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colPosition = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colRobotsTxt = new System.Windows.Forms.DataGridViewImageColumn();
			this.colBlockingDirective = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colInternal = new System.Windows.Forms.DataGridViewImageColumn();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowInDom = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowBlockingRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsLblShowWhat = new System.Windows.Forms.ToolStripLabel();
			this.tsCmbShowWhat = new System.Windows.Forms.ToolStripComboBox();
			this.tsSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsLblShown = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtShown = new System.Windows.Forms.ToolStripTextBox();
			this.tsSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsLblGenLangMissing = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtGenLangMissing = new System.Windows.Forms.ToolStripTextBox();
			this.tsSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsLblPageUrl = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtPageUrl = new Controls.ToolStripSpringTextBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToOrderColumns = true;
			this.dataGrid.AllowUserToResizeRows = false;
			resources.ApplyResources(this.dataGrid, "dataGrid");
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIsMeta,
            this.colIsHttp,
            this.colIsXml,
            this.colHreflang,
            this.colLanguageName,
            this.colAbsoluteURL,
            this.colHasUnknownLanguageCode,
            this.colHasUnknownCountryCode,
            this.colHasUnusualLanguageCountryPair,
            this.colPointsToOutOfSessionUrls,
            this.colPointsToNonCrawledUrls,
            this.colPointsToNonHtmlPages,
            this.colPointsToNoIndexPages,
            this.colPointsToNonCanonicalPages,
            this.colPointsToHttpIssueUrls,
            this.colPointsToNoReturnTag,
            this.colXDefaultPointsToCachableRedirect,
            this.colHref,
            this.colLine,
            this.colPosition,
            this.colRobotsTxt,
            this.colBlockingDirective,
            this.colInternal});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGrid.EnableColumnsSelection = true;
			this.dataGrid.MandatoryColumns = null;
			this.dataGrid.MultiSelect = false;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.RowContextMenu = null;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGrid.ShowRowNumbers = true;
			this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
			this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
			// 
			// colIsMeta
			// 
			this.colIsMeta.DataPropertyName = "IsMeta";
			resources.ApplyResources(this.colIsMeta, "colIsMeta");
			this.colIsMeta.Name = "colIsMeta";
			this.colIsMeta.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colIsMeta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colIsHttp
			// 
			this.colIsHttp.DataPropertyName = "IsHttp";
			resources.ApplyResources(this.colIsHttp, "colIsHttp");
			this.colIsHttp.Name = "colIsHttp";
			this.colIsHttp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colIsHttp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colIsXml
			// 
			this.colIsXml.DataPropertyName = "IsXml";
			resources.ApplyResources(this.colIsXml, "colIsXml");
			this.colIsXml.Name = "colIsXml";
			this.colIsXml.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colHreflang
			// 
			this.colHreflang.DataPropertyName = "HRefLang";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colHreflang.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.colHreflang, "colHreflang");
			this.colHreflang.Name = "colHreflang";
			// 
			// colLanguageName
			// 
			this.colLanguageName.DataPropertyName = "LanguageName";
			resources.ApplyResources(this.colLanguageName, "colLanguageName");
			this.colLanguageName.Name = "colLanguageName";
			// 
			// colAbsoluteURL
			// 
			this.colAbsoluteURL.DataPropertyName = "AbsoluteUrl";
			resources.ApplyResources(this.colAbsoluteURL, "colAbsoluteURL");
			this.colAbsoluteURL.Name = "colAbsoluteURL";
			// 
			// colHasUnknownLanguageCode
			// 
			this.colHasUnknownLanguageCode.DataPropertyName = "HasUnknownLanguageCode";
			resources.ApplyResources(this.colHasUnknownLanguageCode, "colHasUnknownLanguageCode");
			this.colHasUnknownLanguageCode.Name = "colHasUnknownLanguageCode";
			this.colHasUnknownLanguageCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colHasUnknownLanguageCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colHasUnknownCountryCode
			// 
			this.colHasUnknownCountryCode.DataPropertyName = "HasUnknownCountryCode";
			resources.ApplyResources(this.colHasUnknownCountryCode, "colHasUnknownCountryCode");
			this.colHasUnknownCountryCode.Name = "colHasUnknownCountryCode";
			this.colHasUnknownCountryCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colHasUnknownCountryCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colHasUnusualLanguageCountryPair
			// 
			this.colHasUnusualLanguageCountryPair.DataPropertyName = "HasUnusualLanguageCountryPair";
			resources.ApplyResources(this.colHasUnusualLanguageCountryPair, "colHasUnusualLanguageCountryPair");
			this.colHasUnusualLanguageCountryPair.Name = "colHasUnusualLanguageCountryPair";
			this.colHasUnusualLanguageCountryPair.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colHasUnusualLanguageCountryPair.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToOutOfSessionUrls
			// 
			this.colPointsToOutOfSessionUrls.DataPropertyName = "PointsToOutOfSessionUrls";
			resources.ApplyResources(this.colPointsToOutOfSessionUrls, "colPointsToOutOfSessionUrls");
			this.colPointsToOutOfSessionUrls.Name = "colPointsToOutOfSessionUrls";
			this.colPointsToOutOfSessionUrls.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToOutOfSessionUrls.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToNonCrawledUrls
			// 
			this.colPointsToNonCrawledUrls.DataPropertyName = "PointsToNonCrawledUrls";
			resources.ApplyResources(this.colPointsToNonCrawledUrls, "colPointsToNonCrawledUrls");
			this.colPointsToNonCrawledUrls.Name = "colPointsToNonCrawledUrls";
			this.colPointsToNonCrawledUrls.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToNonCrawledUrls.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToNonHtmlPages
			// 
			this.colPointsToNonHtmlPages.DataPropertyName = "PointsToNonHtmlPages";
			resources.ApplyResources(this.colPointsToNonHtmlPages, "colPointsToNonHtmlPages");
			this.colPointsToNonHtmlPages.Name = "colPointsToNonHtmlPages";
			this.colPointsToNonHtmlPages.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToNonHtmlPages.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToNoIndexPages
			// 
			this.colPointsToNoIndexPages.DataPropertyName = "PointsToNoIndexPages";
			resources.ApplyResources(this.colPointsToNoIndexPages, "colPointsToNoIndexPages");
			this.colPointsToNoIndexPages.Name = "colPointsToNoIndexPages";
			this.colPointsToNoIndexPages.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToNoIndexPages.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToNonCanonicalPages
			// 
			this.colPointsToNonCanonicalPages.DataPropertyName = "PointsToNonCanonicalPages";
			resources.ApplyResources(this.colPointsToNonCanonicalPages, "colPointsToNonCanonicalPages");
			this.colPointsToNonCanonicalPages.Name = "colPointsToNonCanonicalPages";
			this.colPointsToNonCanonicalPages.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToNonCanonicalPages.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToHttpIssueUrls
			// 
			this.colPointsToHttpIssueUrls.DataPropertyName = "PointsToHttpIssueUrls";
			resources.ApplyResources(this.colPointsToHttpIssueUrls, "colPointsToHttpIssueUrls");
			this.colPointsToHttpIssueUrls.Name = "colPointsToHttpIssueUrls";
			this.colPointsToHttpIssueUrls.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToHttpIssueUrls.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPointsToNoReturnTag
			// 
			this.colPointsToNoReturnTag.DataPropertyName = "PointsToNoReturnTag";
			resources.ApplyResources(this.colPointsToNoReturnTag, "colPointsToNoReturnTag");
			this.colPointsToNoReturnTag.Name = "colPointsToNoReturnTag";
			this.colPointsToNoReturnTag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPointsToNoReturnTag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colXDefaultPointsToCachableRedirect
			// 
			this.colXDefaultPointsToCachableRedirect.DataPropertyName = "XDefaultPointsToCachableRedirect";
			resources.ApplyResources(this.colXDefaultPointsToCachableRedirect, "colXDefaultPointsToCachableRedirect");
			this.colXDefaultPointsToCachableRedirect.Name = "colXDefaultPointsToCachableRedirect";
			this.colXDefaultPointsToCachableRedirect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colXDefaultPointsToCachableRedirect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colHref
			// 
			this.colHref.DataPropertyName = "HRef";
			resources.ApplyResources(this.colHref, "colHref");
			this.colHref.Name = "colHref";
			// 
			// colLine
			// 
			this.colLine.DataPropertyName = "LineNumber";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colLine.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.colLine, "colLine");
			this.colLine.Name = "colLine";
			// 
			// colPosition
			// 
			this.colPosition.DataPropertyName = "LinePosition";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colPosition.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.colPosition, "colPosition");
			this.colPosition.Name = "colPosition";
			// 
			// colRobotsTxt
			// 
			resources.ApplyResources(this.colRobotsTxt, "colRobotsTxt");
			this.colRobotsTxt.Name = "colRobotsTxt";
			// 
			// colBlockingDirective
			// 
			resources.ApplyResources(this.colBlockingDirective, "colBlockingDirective");
			this.colBlockingDirective.Name = "colBlockingDirective";
			// 
			// colInternal
			// 
			this.colInternal.DataPropertyName = "Internal";
			resources.ApplyResources(this.colInternal, "colInternal");
			this.colInternal.Name = "colInternal";
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBrowseUrl,
            this.miShowInCode,
            this.miShowInDom,
            this.miShowBlockingRobotsTxt});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// miBrowseUrl
			// 
			this.miBrowseUrl.Name = "miBrowseUrl";
			resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
			this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
			// 
			// miShowInCode
			// 
			this.miShowInCode.Name = "miShowInCode";
			resources.ApplyResources(this.miShowInCode, "miShowInCode");
			this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
			// 
			// miShowInDom
			// 
			this.miShowInDom.Name = "miShowInDom";
			resources.ApplyResources(this.miShowInDom, "miShowInDom");
			this.miShowInDom.Click += new System.EventHandler(this.miShowInDom_Click);
			// 
			// miShowBlockingRobotsTxt
			// 
			this.miShowBlockingRobotsTxt.Name = "miShowBlockingRobotsTxt";
			resources.ApplyResources(this.miShowBlockingRobotsTxt, "miShowBlockingRobotsTxt");
			this.miShowBlockingRobotsTxt.Click += new System.EventHandler(this.miShowBlockingRobotsTxt_Click);
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblShowWhat,
            this.tsCmbShowWhat,
            this.tsSep1,
            this.tsLblShown,
            this.tsTxtShown,
            this.tsSep2,
            this.tsLblGenLangMissing,
            this.tsTxtGenLangMissing,
            this.tsSep3,
            this.tsLblPageUrl,
            this.tsTxtPageUrl});
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Name = "toolStrip";
			// 
			// tsLblShowWhat
			// 
			this.tsLblShowWhat.Name = "tsLblShowWhat";
			resources.ApplyResources(this.tsLblShowWhat, "tsLblShowWhat");
			// 
			// tsCmbShowWhat
			// 
			this.tsCmbShowWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCmbShowWhat.DropDownWidth = 400;
			resources.ApplyResources(this.tsCmbShowWhat, "tsCmbShowWhat");
			this.tsCmbShowWhat.Name = "tsCmbShowWhat";
			this.tsCmbShowWhat.SelectedIndexChanged += new System.EventHandler(this.tsCmbShowWhat_SelectedIndexChanged);
			// 
			// tsSep1
			// 
			this.tsSep1.Name = "tsSep1";
			resources.ApplyResources(this.tsSep1, "tsSep1");
			// 
			// tsLblShown
			// 
			this.tsLblShown.Name = "tsLblShown";
			resources.ApplyResources(this.tsLblShown, "tsLblShown");
			// 
			// tsTxtShown
			// 
			resources.ApplyResources(this.tsTxtShown, "tsTxtShown");
			this.tsTxtShown.Name = "tsTxtShown";
			this.tsTxtShown.ReadOnly = true;
			// 
			// tsSep2
			// 
			this.tsSep2.Name = "tsSep2";
			resources.ApplyResources(this.tsSep2, "tsSep2");
			// 
			// tsLblGenLangMissing
			// 
			this.tsLblGenLangMissing.Name = "tsLblGenLangMissing";
			resources.ApplyResources(this.tsLblGenLangMissing, "tsLblGenLangMissing");
			// 
			// tsTxtGenLangMissing
			// 
			this.tsTxtGenLangMissing.Name = "tsTxtGenLangMissing";
			this.tsTxtGenLangMissing.ReadOnly = true;
			resources.ApplyResources(this.tsTxtGenLangMissing, "tsTxtGenLangMissing");
			// 
			// tsSep3
			// 
			this.tsSep3.Name = "tsSep3";
			resources.ApplyResources(this.tsSep3, "tsSep3");
			// 
			// tsLblPageUrl
			// 
			this.tsLblPageUrl.Name = "tsLblPageUrl";
			resources.ApplyResources(this.tsLblPageUrl, "tsLblPageUrl");
			// 
			// tsTxtPageUrl
			// 
			this.tsTxtPageUrl.Name = "tsTxtPageUrl";
			this.tsTxtPageUrl.ReadOnly = true;
			resources.ApplyResources(this.tsTxtPageUrl, "tsTxtPageUrl");
			// 
			// HRefLangWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.dataGrid);
			this.Name = "HRefLangWindow";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion


        private BrameVel.WinFormGui.Controls.DataGridViewEx dataGrid;

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowInDom;
        private System.Windows.Forms.ToolStripMenuItem miShowBlockingRobotsTxt;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblShowWhat;
        private System.Windows.Forms.ToolStripComboBox tsCmbShowWhat;
        private System.Windows.Forms.ToolStripSeparator tsSep1;
        private System.Windows.Forms.ToolStripLabel tsLblShown;
        private System.Windows.Forms.ToolStripTextBox tsTxtShown;
        private System.Windows.Forms.ToolStripSeparator tsSep2;
        private System.Windows.Forms.ToolStripLabel tsLblGenLangMissing;
        private System.Windows.Forms.ToolStripTextBox tsTxtGenLangMissing;
        private System.Windows.Forms.ToolStripSeparator tsSep3;
        private System.Windows.Forms.ToolStripLabel tsLblPageUrl;
        private System.Windows.Forms.DataGridViewImageColumn colIsMeta;
        private System.Windows.Forms.DataGridViewImageColumn colIsHttp;
        private System.Windows.Forms.DataGridViewImageColumn colIsXml;
		private System.Windows.Forms.DataGridViewTextBoxColumn colHreflang;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLanguageName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAbsoluteURL;
        private System.Windows.Forms.DataGridViewImageColumn colHasUnknownLanguageCode;
        private System.Windows.Forms.DataGridViewImageColumn colHasUnknownCountryCode;
        private System.Windows.Forms.DataGridViewImageColumn colHasUnusualLanguageCountryPair;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToOutOfSessionUrls;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToNonCrawledUrls;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToNonHtmlPages;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToNoIndexPages;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToNonCanonicalPages;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToHttpIssueUrls;
        private System.Windows.Forms.DataGridViewImageColumn colPointsToNoReturnTag;
        private System.Windows.Forms.DataGridViewImageColumn colXDefaultPointsToCachableRedirect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHref;
        private System.Windows.Forms.DataGridViewLinkColumn colLine;
        private System.Windows.Forms.DataGridViewLinkColumn colPosition;
        private System.Windows.Forms.DataGridViewImageColumn colRobotsTxt;
        private System.Windows.Forms.DataGridViewLinkColumn colBlockingDirective;
        private System.Windows.Forms.DataGridViewImageColumn colInternal;
        private BrameVel.WinFormGui.Controls.ToolStripSpringTextBox tsTxtPageUrl;
    }

}
