namespace BrameVel.WinFormGui.Forms {
	partial class InternationalSuggestionsForm {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region [Component Designer generated code]

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InternationalSuggestionsForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabSummary = new System.Windows.Forms.TabPage();
			this.pieChartViewer = new BrameVel.WinFormGui.Controls.PieChartViewer();
			this.lblReports = new System.Windows.Forms.Label();
			this.lblBreakdown = new System.Windows.Forms.Label();
			this.gridSummary = new Controls.DataGridViewEx();
			this.colSummaryDescription = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colSummaryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTotValidPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
			this.gridBreakDown = new Controls.DataGridViewEx();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabWithHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridWithHRefLang = new Controls.SuggestionGridP();
			this.tabWithoutHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridWithoutHRefLang = new Controls.SuggestionGridP();
			this.tabNotSelfReferringHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridNotSelfReferringHRefLang = new Controls.SuggestionGridP();
			this.tabOnlyOneHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridOnlyOneHRefLang = new Controls.SuggestionGridP();
			this.tabInconsistentHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridInconsistentHRefLang = new Controls.SuggestionGridP();
			this.tabNoIndexWithHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridNoIndexWithHRefLang = new Controls.SuggestionGridP();
			this.tabNonCanonicalWithHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridNonCanonicalWithHRefLang = new Controls.SuggestionGridP();
			this.tabMissingGenericHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridMissingGenericHRefLang = new Controls.SuggestionGridP();
			this.tabMissingXDefaultHRefLang = new System.Windows.Forms.TabPage();
			this.suggGridMissingXDefaultHRefLang = new Controls.SuggestionGridP();
			this.tabWithUnknownLanguageCodes = new System.Windows.Forms.TabPage();
			this.suggGridWithUnknownLanguageCodes = new Controls.SuggestionGridP();
			this.tabWithUnknownCountryCodes = new System.Windows.Forms.TabPage();
			this.suggGridWithUnknownCountryCodes = new Controls.SuggestionGridP();
			this.tabWithUnusualLanguageCountryPairs = new System.Windows.Forms.TabPage();
			this.suggGridWithUnusualLanguageCountryPairs = new Controls.SuggestionGridP();
			this.tabHRefLangToOutOfSessionUrls = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToOutOfSessionUrls = new Controls.SuggestionGridP();
			this.tabHRefLangToNonCrawledUrls = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToNonCrawledUrls = new Controls.SuggestionGridP();
			this.tabHRefLangToNonHtmlPages = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToNonHtmlPages = new Controls.SuggestionGridP();
			this.tabHRefLangToNoIndexPages = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToNoIndexPages = new Controls.SuggestionGridP();
			this.tabHRefLangToNonCanonicalPages = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToNonCanonicalPages = new Controls.SuggestionGridP();
			this.tabHRefLangToHttpIssueUrls = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToHttpIssueUrls = new Controls.SuggestionGridP();
			this.tabHRefLangToNoReturnTag = new System.Windows.Forms.TabPage();
			this.suggGridHRefLangToNoReturnTag = new Controls.SuggestionGridP();
			this.tabXDefaultToCachableRedirect = new System.Windows.Forms.TabPage();
			this.suggGridXDefaultToCachableRedirect = new Controls.SuggestionGridP();
			this.tabNonMatchingLanguageDirectives = new System.Windows.Forms.TabPage();
			this.suggGridNonMatchingLanguageDirectives = new Controls.SuggestionGridP();
			this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
			this.tabControl.SuspendLayout();
			this.tabSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).BeginInit();
			this.tabWithHRefLang.SuspendLayout();
			this.tabWithoutHRefLang.SuspendLayout();
			this.tabNotSelfReferringHRefLang.SuspendLayout();
			this.tabOnlyOneHRefLang.SuspendLayout();
			this.tabInconsistentHRefLang.SuspendLayout();
			this.tabNoIndexWithHRefLang.SuspendLayout();
			this.tabNonCanonicalWithHRefLang.SuspendLayout();
			this.tabMissingGenericHRefLang.SuspendLayout();
			this.tabMissingXDefaultHRefLang.SuspendLayout();
			this.tabWithUnknownLanguageCodes.SuspendLayout();
			this.tabWithUnknownCountryCodes.SuspendLayout();
			this.tabWithUnusualLanguageCountryPairs.SuspendLayout();
			this.tabHRefLangToOutOfSessionUrls.SuspendLayout();
			this.tabHRefLangToNonCrawledUrls.SuspendLayout();
			this.tabHRefLangToNonHtmlPages.SuspendLayout();
			this.tabHRefLangToNoIndexPages.SuspendLayout();
			this.tabHRefLangToNonCanonicalPages.SuspendLayout();
			this.tabHRefLangToHttpIssueUrls.SuspendLayout();
			this.tabHRefLangToNoReturnTag.SuspendLayout();
			this.tabXDefaultToCachableRedirect.SuspendLayout();
			this.tabNonMatchingLanguageDirectives.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabSummary);
			this.tabControl.Controls.Add(this.tabWithHRefLang);
			this.tabControl.Controls.Add(this.tabWithoutHRefLang);
			this.tabControl.Controls.Add(this.tabNotSelfReferringHRefLang);
			this.tabControl.Controls.Add(this.tabOnlyOneHRefLang);
			this.tabControl.Controls.Add(this.tabInconsistentHRefLang);
			this.tabControl.Controls.Add(this.tabNoIndexWithHRefLang);
			this.tabControl.Controls.Add(this.tabNonCanonicalWithHRefLang);
			this.tabControl.Controls.Add(this.tabMissingGenericHRefLang);
			this.tabControl.Controls.Add(this.tabMissingXDefaultHRefLang);
			this.tabControl.Controls.Add(this.tabWithUnknownLanguageCodes);
			this.tabControl.Controls.Add(this.tabWithUnknownCountryCodes);
			this.tabControl.Controls.Add(this.tabWithUnusualLanguageCountryPairs);
			this.tabControl.Controls.Add(this.tabHRefLangToOutOfSessionUrls);
			this.tabControl.Controls.Add(this.tabHRefLangToNonCrawledUrls);
			this.tabControl.Controls.Add(this.tabHRefLangToNonHtmlPages);
			this.tabControl.Controls.Add(this.tabHRefLangToNoIndexPages);
			this.tabControl.Controls.Add(this.tabHRefLangToNonCanonicalPages);
			this.tabControl.Controls.Add(this.tabHRefLangToHttpIssueUrls);
			this.tabControl.Controls.Add(this.tabHRefLangToNoReturnTag);
			this.tabControl.Controls.Add(this.tabXDefaultToCachableRedirect);
			this.tabControl.Controls.Add(this.tabNonMatchingLanguageDirectives);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
			this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
			// 
			// tabSummary
			// 
			this.tabSummary.Controls.Add(this.pieChartViewer);
			this.tabSummary.Controls.Add(this.lblReports);
			this.tabSummary.Controls.Add(this.lblBreakdown);
			this.tabSummary.Controls.Add(this.gridSummary);
			this.tabSummary.Controls.Add(this.gridBreakDown);
			resources.ApplyResources(this.tabSummary, "tabSummary");
			this.tabSummary.Name = "tabSummary";
			this.tabSummary.UseVisualStyleBackColor = true;
			// 
			// pieChartViewer
			// 
			resources.ApplyResources(this.pieChartViewer, "pieChartViewer");
			this.pieChartViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pieChartViewer.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pieChartViewer.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
			this.pieChartViewer.MinDistanceFromBorder = 0;
			this.pieChartViewer.Name = "pieChartViewer";
			this.pieChartViewer.NavigateEnabled = false;
			this.pieChartViewer.NormalizedDistanceFromBorder = 0.2F;
			this.pieChartViewer.ShowLegend = false;
			this.pieChartViewer.ShowTotal = false;
			this.pieChartViewer.Title = null;
			this.pieChartViewer.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.pieChartViewer.UseValues = false;
			// 
			// lblReports
			// 
			resources.ApplyResources(this.lblReports, "lblReports");
			this.lblReports.Name = "lblReports";
			// 
			// lblBreakdown
			// 
			resources.ApplyResources(this.lblBreakdown, "lblBreakdown");
			this.lblBreakdown.Name = "lblBreakdown";
			// 
			// gridSummary
			// 
			this.gridSummary.AllowUserToAddRows = false;
			this.gridSummary.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.gridSummary, "gridSummary");
			this.gridSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSummaryDescription,
            this.colSummaryCount,
            this.colTotValidPages,
            this.colPercentage,
            this.colBitmap});
			this.gridSummary.EnableColumnsSelection = false;
			this.gridSummary.MandatoryColumns = null;
			this.gridSummary.MultiSelect = false;
			this.gridSummary.Name = "gridSummary";
			this.gridSummary.ReadOnly = true;
			this.gridSummary.RowContextMenu = null;
			this.gridSummary.ShowRowNumbers = true;
			this.gridSummary.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSummary_CellContentClick);
			this.gridSummary.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSummary_CellFormatting);
			// 
			// colSummaryDescription
			// 
			this.colSummaryDescription.DataPropertyName = "Description";
			resources.ApplyResources(this.colSummaryDescription, "colSummaryDescription");
			this.colSummaryDescription.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.colSummaryDescription.Name = "colSummaryDescription";
			this.colSummaryDescription.ReadOnly = true;
			this.colSummaryDescription.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colSummaryDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colSummaryCount
			// 
			this.colSummaryCount.DataPropertyName = "Count";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colSummaryCount.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.colSummaryCount, "colSummaryCount");
			this.colSummaryCount.Name = "colSummaryCount";
			this.colSummaryCount.ReadOnly = true;
			// 
			// colTotValidPages
			// 
			this.colTotValidPages.DataPropertyName = "TotValidPages";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colTotValidPages.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.colTotValidPages, "colTotValidPages");
			this.colTotValidPages.Name = "colTotValidPages";
			this.colTotValidPages.ReadOnly = true;
			// 
			// colPercentage
			// 
			this.colPercentage.DataPropertyName = "Percentage";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.Format = "0.##%";
			dataGridViewCellStyle3.NullValue = null;
			this.colPercentage.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.colPercentage, "colPercentage");
			this.colPercentage.Name = "colPercentage";
			this.colPercentage.ReadOnly = true;
			// 
			// colBitmap
			// 
			this.colBitmap.DataPropertyName = "Bitmap";
			resources.ApplyResources(this.colBitmap, "colBitmap");
			this.colBitmap.Name = "colBitmap";
			this.colBitmap.ReadOnly = true;
			// 
			// gridBreakDown
			// 
			this.gridBreakDown.AllowUserToAddRows = false;
			this.gridBreakDown.AllowUserToDeleteRows = false;
			this.gridBreakDown.AllowUserToResizeRows = false;
			resources.ApplyResources(this.gridBreakDown, "gridBreakDown");
			this.gridBreakDown.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridBreakDown.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colValue,
            this.colDescription});
			this.gridBreakDown.EnableColumnsSelection = true;
			this.gridBreakDown.MandatoryColumns = null;
			this.gridBreakDown.MultiSelect = false;
			this.gridBreakDown.Name = "gridBreakDown";
			this.gridBreakDown.ReadOnly = true;
			this.gridBreakDown.RowContextMenu = null;
			this.gridBreakDown.RowHeadersVisible = false;
			this.gridBreakDown.ShowRowNumbers = false;
			// 
			// colValue
			// 
			this.colValue.DataPropertyName = "Value";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.colValue.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colValue, "colValue");
			this.colValue.Name = "colValue";
			this.colValue.ReadOnly = true;
			// 
			// colDescription
			// 
			this.colDescription.DataPropertyName = "Description";
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.Name = "colDescription";
			this.colDescription.ReadOnly = true;
			// 
			// tabWithHRefLang
			// 
			this.tabWithHRefLang.Controls.Add(this.suggGridWithHRefLang);
			resources.ApplyResources(this.tabWithHRefLang, "tabWithHRefLang");
			this.tabWithHRefLang.Name = "tabWithHRefLang";
			this.tabWithHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridWithHRefLang
			// 
			resources.ApplyResources(this.suggGridWithHRefLang, "suggGridWithHRefLang");
			this.suggGridWithHRefLang.Name = "suggGridWithHRefLang";
			this.suggGridWithHRefLang.ShowDescription = false;
			this.suggGridWithHRefLang.ShowTitle = true;
			// 
			// tabWithoutHRefLang
			// 
			this.tabWithoutHRefLang.Controls.Add(this.suggGridWithoutHRefLang);
			resources.ApplyResources(this.tabWithoutHRefLang, "tabWithoutHRefLang");
			this.tabWithoutHRefLang.Name = "tabWithoutHRefLang";
			this.tabWithoutHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridWithoutHRefLang
			// 
			resources.ApplyResources(this.suggGridWithoutHRefLang, "suggGridWithoutHRefLang");
			this.suggGridWithoutHRefLang.Name = "suggGridWithoutHRefLang";
			this.suggGridWithoutHRefLang.ShowDescription = false;
			this.suggGridWithoutHRefLang.ShowTitle = true;
			// 
			// tabNotSelfReferringHRefLang
			// 
			this.tabNotSelfReferringHRefLang.Controls.Add(this.suggGridNotSelfReferringHRefLang);
			resources.ApplyResources(this.tabNotSelfReferringHRefLang, "tabNotSelfReferringHRefLang");
			this.tabNotSelfReferringHRefLang.Name = "tabNotSelfReferringHRefLang";
			this.tabNotSelfReferringHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridNotSelfReferringHRefLang
			// 
			resources.ApplyResources(this.suggGridNotSelfReferringHRefLang, "suggGridNotSelfReferringHRefLang");
			this.suggGridNotSelfReferringHRefLang.Name = "suggGridNotSelfReferringHRefLang";
			this.suggGridNotSelfReferringHRefLang.ShowDescription = false;
			this.suggGridNotSelfReferringHRefLang.ShowTitle = true;
			// 
			// tabOnlyOneHRefLang
			// 
			this.tabOnlyOneHRefLang.Controls.Add(this.suggGridOnlyOneHRefLang);
			resources.ApplyResources(this.tabOnlyOneHRefLang, "tabOnlyOneHRefLang");
			this.tabOnlyOneHRefLang.Name = "tabOnlyOneHRefLang";
			this.tabOnlyOneHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridOnlyOneHRefLang
			// 
			resources.ApplyResources(this.suggGridOnlyOneHRefLang, "suggGridOnlyOneHRefLang");
			this.suggGridOnlyOneHRefLang.Name = "suggGridOnlyOneHRefLang";
			this.suggGridOnlyOneHRefLang.ShowDescription = false;
			this.suggGridOnlyOneHRefLang.ShowTitle = true;
			// 
			// tabInconsistentHRefLang
			// 
			this.tabInconsistentHRefLang.Controls.Add(this.suggGridInconsistentHRefLang);
			resources.ApplyResources(this.tabInconsistentHRefLang, "tabInconsistentHRefLang");
			this.tabInconsistentHRefLang.Name = "tabInconsistentHRefLang";
			this.tabInconsistentHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridInconsistentHRefLang
			// 
			resources.ApplyResources(this.suggGridInconsistentHRefLang, "suggGridInconsistentHRefLang");
			this.suggGridInconsistentHRefLang.Name = "suggGridInconsistentHRefLang";
			this.suggGridInconsistentHRefLang.ShowDescription = false;
			this.suggGridInconsistentHRefLang.ShowTitle = true;
			// 
			// tabNoIndexWithHRefLang
			// 
			this.tabNoIndexWithHRefLang.Controls.Add(this.suggGridNoIndexWithHRefLang);
			resources.ApplyResources(this.tabNoIndexWithHRefLang, "tabNoIndexWithHRefLang");
			this.tabNoIndexWithHRefLang.Name = "tabNoIndexWithHRefLang";
			this.tabNoIndexWithHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridNoIndexWithHRefLang
			// 
			resources.ApplyResources(this.suggGridNoIndexWithHRefLang, "suggGridNoIndexWithHRefLang");
			this.suggGridNoIndexWithHRefLang.Name = "suggGridNoIndexWithHRefLang";
			this.suggGridNoIndexWithHRefLang.ShowDescription = false;
			this.suggGridNoIndexWithHRefLang.ShowTitle = true;
			// 
			// tabNonCanonicalWithHRefLang
			// 
			this.tabNonCanonicalWithHRefLang.Controls.Add(this.suggGridNonCanonicalWithHRefLang);
			resources.ApplyResources(this.tabNonCanonicalWithHRefLang, "tabNonCanonicalWithHRefLang");
			this.tabNonCanonicalWithHRefLang.Name = "tabNonCanonicalWithHRefLang";
			this.tabNonCanonicalWithHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridNonCanonicalWithHRefLang
			// 
			resources.ApplyResources(this.suggGridNonCanonicalWithHRefLang, "suggGridNonCanonicalWithHRefLang");
			this.suggGridNonCanonicalWithHRefLang.Name = "suggGridNonCanonicalWithHRefLang";
			this.suggGridNonCanonicalWithHRefLang.ShowDescription = false;
			this.suggGridNonCanonicalWithHRefLang.ShowTitle = true;
			// 
			// tabMissingGenericHRefLang
			// 
			this.tabMissingGenericHRefLang.Controls.Add(this.suggGridMissingGenericHRefLang);
			resources.ApplyResources(this.tabMissingGenericHRefLang, "tabMissingGenericHRefLang");
			this.tabMissingGenericHRefLang.Name = "tabMissingGenericHRefLang";
			this.tabMissingGenericHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridMissingGenericHRefLang
			// 
			resources.ApplyResources(this.suggGridMissingGenericHRefLang, "suggGridMissingGenericHRefLang");
			this.suggGridMissingGenericHRefLang.Name = "suggGridMissingGenericHRefLang";
			this.suggGridMissingGenericHRefLang.ShowDescription = false;
			this.suggGridMissingGenericHRefLang.ShowTitle = true;
			// 
			// tabMissingXDefaultHRefLang
			// 
			this.tabMissingXDefaultHRefLang.Controls.Add(this.suggGridMissingXDefaultHRefLang);
			resources.ApplyResources(this.tabMissingXDefaultHRefLang, "tabMissingXDefaultHRefLang");
			this.tabMissingXDefaultHRefLang.Name = "tabMissingXDefaultHRefLang";
			this.tabMissingXDefaultHRefLang.UseVisualStyleBackColor = true;
			// 
			// suggGridMissingXDefaultHRefLang
			// 
			resources.ApplyResources(this.suggGridMissingXDefaultHRefLang, "suggGridMissingXDefaultHRefLang");
			this.suggGridMissingXDefaultHRefLang.Name = "suggGridMissingXDefaultHRefLang";
			this.suggGridMissingXDefaultHRefLang.ShowDescription = false;
			this.suggGridMissingXDefaultHRefLang.ShowTitle = true;
			// 
			// tabWithUnknownLanguageCodes
			// 
			this.tabWithUnknownLanguageCodes.Controls.Add(this.suggGridWithUnknownLanguageCodes);
			resources.ApplyResources(this.tabWithUnknownLanguageCodes, "tabWithUnknownLanguageCodes");
			this.tabWithUnknownLanguageCodes.Name = "tabWithUnknownLanguageCodes";
			this.tabWithUnknownLanguageCodes.UseVisualStyleBackColor = true;
			// 
			// suggGridWithUnknownLanguageCodes
			// 
			resources.ApplyResources(this.suggGridWithUnknownLanguageCodes, "suggGridWithUnknownLanguageCodes");
			this.suggGridWithUnknownLanguageCodes.Name = "suggGridWithUnknownLanguageCodes";
			this.suggGridWithUnknownLanguageCodes.ShowDescription = false;
			this.suggGridWithUnknownLanguageCodes.ShowTitle = true;
			// 
			// tabWithUnknownCountryCodes
			// 
			this.tabWithUnknownCountryCodes.Controls.Add(this.suggGridWithUnknownCountryCodes);
			resources.ApplyResources(this.tabWithUnknownCountryCodes, "tabWithUnknownCountryCodes");
			this.tabWithUnknownCountryCodes.Name = "tabWithUnknownCountryCodes";
			this.tabWithUnknownCountryCodes.UseVisualStyleBackColor = true;
			// 
			// suggGridWithUnknownCountryCodes
			// 
			resources.ApplyResources(this.suggGridWithUnknownCountryCodes, "suggGridWithUnknownCountryCodes");
			this.suggGridWithUnknownCountryCodes.Name = "suggGridWithUnknownCountryCodes";
			this.suggGridWithUnknownCountryCodes.ShowDescription = false;
			this.suggGridWithUnknownCountryCodes.ShowTitle = true;
			// 
			// tabWithUnusualLanguageCountryPairs
			// 
			this.tabWithUnusualLanguageCountryPairs.Controls.Add(this.suggGridWithUnusualLanguageCountryPairs);
			resources.ApplyResources(this.tabWithUnusualLanguageCountryPairs, "tabWithUnusualLanguageCountryPairs");
			this.tabWithUnusualLanguageCountryPairs.Name = "tabWithUnusualLanguageCountryPairs";
			this.tabWithUnusualLanguageCountryPairs.UseVisualStyleBackColor = true;
			// 
			// suggGridWithUnusualLanguageCountryPairs
			// 
			resources.ApplyResources(this.suggGridWithUnusualLanguageCountryPairs, "suggGridWithUnusualLanguageCountryPairs");
			this.suggGridWithUnusualLanguageCountryPairs.Name = "suggGridWithUnusualLanguageCountryPairs";
			this.suggGridWithUnusualLanguageCountryPairs.ShowDescription = false;
			this.suggGridWithUnusualLanguageCountryPairs.ShowTitle = true;
			// 
			// tabHRefLangToOutOfSessionUrls
			// 
			this.tabHRefLangToOutOfSessionUrls.Controls.Add(this.suggGridHRefLangToOutOfSessionUrls);
			resources.ApplyResources(this.tabHRefLangToOutOfSessionUrls, "tabHRefLangToOutOfSessionUrls");
			this.tabHRefLangToOutOfSessionUrls.Name = "tabHRefLangToOutOfSessionUrls";
			this.tabHRefLangToOutOfSessionUrls.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToOutOfSessionUrls
			// 
			resources.ApplyResources(this.suggGridHRefLangToOutOfSessionUrls, "suggGridHRefLangToOutOfSessionUrls");
			this.suggGridHRefLangToOutOfSessionUrls.Name = "suggGridHRefLangToOutOfSessionUrls";
			this.suggGridHRefLangToOutOfSessionUrls.ShowDescription = false;
			this.suggGridHRefLangToOutOfSessionUrls.ShowTitle = true;
			// 
			// tabHRefLangToNonCrawledUrls
			// 
			this.tabHRefLangToNonCrawledUrls.Controls.Add(this.suggGridHRefLangToNonCrawledUrls);
			resources.ApplyResources(this.tabHRefLangToNonCrawledUrls, "tabHRefLangToNonCrawledUrls");
			this.tabHRefLangToNonCrawledUrls.Name = "tabHRefLangToNonCrawledUrls";
			this.tabHRefLangToNonCrawledUrls.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToNonCrawledUrls
			// 
			resources.ApplyResources(this.suggGridHRefLangToNonCrawledUrls, "suggGridHRefLangToNonCrawledUrls");
			this.suggGridHRefLangToNonCrawledUrls.Name = "suggGridHRefLangToNonCrawledUrls";
			this.suggGridHRefLangToNonCrawledUrls.ShowDescription = false;
			this.suggGridHRefLangToNonCrawledUrls.ShowTitle = true;
			// 
			// tabHRefLangToNonHtmlPages
			// 
			this.tabHRefLangToNonHtmlPages.Controls.Add(this.suggGridHRefLangToNonHtmlPages);
			resources.ApplyResources(this.tabHRefLangToNonHtmlPages, "tabHRefLangToNonHtmlPages");
			this.tabHRefLangToNonHtmlPages.Name = "tabHRefLangToNonHtmlPages";
			this.tabHRefLangToNonHtmlPages.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToNonHtmlPages
			// 
			resources.ApplyResources(this.suggGridHRefLangToNonHtmlPages, "suggGridHRefLangToNonHtmlPages");
			this.suggGridHRefLangToNonHtmlPages.Name = "suggGridHRefLangToNonHtmlPages";
			this.suggGridHRefLangToNonHtmlPages.ShowDescription = false;
			this.suggGridHRefLangToNonHtmlPages.ShowTitle = true;
			// 
			// tabHRefLangToNoIndexPages
			// 
			this.tabHRefLangToNoIndexPages.Controls.Add(this.suggGridHRefLangToNoIndexPages);
			resources.ApplyResources(this.tabHRefLangToNoIndexPages, "tabHRefLangToNoIndexPages");
			this.tabHRefLangToNoIndexPages.Name = "tabHRefLangToNoIndexPages";
			this.tabHRefLangToNoIndexPages.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToNoIndexPages
			// 
			resources.ApplyResources(this.suggGridHRefLangToNoIndexPages, "suggGridHRefLangToNoIndexPages");
			this.suggGridHRefLangToNoIndexPages.Name = "suggGridHRefLangToNoIndexPages";
			this.suggGridHRefLangToNoIndexPages.ShowDescription = false;
			this.suggGridHRefLangToNoIndexPages.ShowTitle = true;
			// 
			// tabHRefLangToNonCanonicalPages
			// 
			this.tabHRefLangToNonCanonicalPages.Controls.Add(this.suggGridHRefLangToNonCanonicalPages);
			resources.ApplyResources(this.tabHRefLangToNonCanonicalPages, "tabHRefLangToNonCanonicalPages");
			this.tabHRefLangToNonCanonicalPages.Name = "tabHRefLangToNonCanonicalPages";
			this.tabHRefLangToNonCanonicalPages.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToNonCanonicalPages
			// 
			resources.ApplyResources(this.suggGridHRefLangToNonCanonicalPages, "suggGridHRefLangToNonCanonicalPages");
			this.suggGridHRefLangToNonCanonicalPages.Name = "suggGridHRefLangToNonCanonicalPages";
			this.suggGridHRefLangToNonCanonicalPages.ShowDescription = false;
			this.suggGridHRefLangToNonCanonicalPages.ShowTitle = true;
			// 
			// tabHRefLangToHttpIssueUrls
			// 
			this.tabHRefLangToHttpIssueUrls.Controls.Add(this.suggGridHRefLangToHttpIssueUrls);
			resources.ApplyResources(this.tabHRefLangToHttpIssueUrls, "tabHRefLangToHttpIssueUrls");
			this.tabHRefLangToHttpIssueUrls.Name = "tabHRefLangToHttpIssueUrls";
			this.tabHRefLangToHttpIssueUrls.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToHttpIssueUrls
			// 
			resources.ApplyResources(this.suggGridHRefLangToHttpIssueUrls, "suggGridHRefLangToHttpIssueUrls");
			this.suggGridHRefLangToHttpIssueUrls.Name = "suggGridHRefLangToHttpIssueUrls";
			this.suggGridHRefLangToHttpIssueUrls.ShowDescription = false;
			this.suggGridHRefLangToHttpIssueUrls.ShowTitle = true;
			// 
			// tabHRefLangToNoReturnTag
			// 
			this.tabHRefLangToNoReturnTag.Controls.Add(this.suggGridHRefLangToNoReturnTag);
			resources.ApplyResources(this.tabHRefLangToNoReturnTag, "tabHRefLangToNoReturnTag");
			this.tabHRefLangToNoReturnTag.Name = "tabHRefLangToNoReturnTag";
			this.tabHRefLangToNoReturnTag.UseVisualStyleBackColor = true;
			// 
			// suggGridHRefLangToNoReturnTag
			// 
			resources.ApplyResources(this.suggGridHRefLangToNoReturnTag, "suggGridHRefLangToNoReturnTag");
			this.suggGridHRefLangToNoReturnTag.Name = "suggGridHRefLangToNoReturnTag";
			this.suggGridHRefLangToNoReturnTag.ShowDescription = false;
			this.suggGridHRefLangToNoReturnTag.ShowTitle = true;
			// 
			// tabXDefaultToCachableRedirect
			// 
			this.tabXDefaultToCachableRedirect.Controls.Add(this.suggGridXDefaultToCachableRedirect);
			resources.ApplyResources(this.tabXDefaultToCachableRedirect, "tabXDefaultToCachableRedirect");
			this.tabXDefaultToCachableRedirect.Name = "tabXDefaultToCachableRedirect";
			this.tabXDefaultToCachableRedirect.UseVisualStyleBackColor = true;
			// 
			// suggGridXDefaultToCachableRedirect
			// 
			resources.ApplyResources(this.suggGridXDefaultToCachableRedirect, "suggGridXDefaultToCachableRedirect");
			this.suggGridXDefaultToCachableRedirect.Name = "suggGridXDefaultToCachableRedirect";
			this.suggGridXDefaultToCachableRedirect.ShowDescription = false;
			this.suggGridXDefaultToCachableRedirect.ShowTitle = true;
			// 
			// tabNonMatchingLanguageDirectives
			// 
			this.tabNonMatchingLanguageDirectives.Controls.Add(this.suggGridNonMatchingLanguageDirectives);
			resources.ApplyResources(this.tabNonMatchingLanguageDirectives, "tabNonMatchingLanguageDirectives");
			this.tabNonMatchingLanguageDirectives.Name = "tabNonMatchingLanguageDirectives";
			this.tabNonMatchingLanguageDirectives.UseVisualStyleBackColor = true;
			// 
			// suggGridNonMatchingLanguageDirectives
			// 
			resources.ApplyResources(this.suggGridNonMatchingLanguageDirectives, "suggGridNonMatchingLanguageDirectives");
			this.suggGridNonMatchingLanguageDirectives.Name = "suggGridNonMatchingLanguageDirectives";
			this.suggGridNonMatchingLanguageDirectives.ShowDescription = false;
			this.suggGridNonMatchingLanguageDirectives.ShowTitle = true;
			// 
			// lnkShowSummary
			// 
			resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
			this.lnkShowSummary.Name = "lnkShowSummary";
			this.lnkShowSummary.TabStop = true;
			this.lnkShowSummary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSummary_LinkClicked);
			// 
			// InternationalSuggestionsForm
			// 
			this.AutoHideRightPanes = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lnkShowSummary);
			this.Controls.Add(this.tabControl);
			this.Name = "InternationalSuggestionsForm";
			this.Controls.SetChildIndex(this.tabControl, 0);
			this.Controls.SetChildIndex(this.lnkShowSummary, 0);
			this.tabControl.ResumeLayout(false);
			this.tabSummary.ResumeLayout(false);
			this.tabSummary.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).EndInit();
			this.tabWithHRefLang.ResumeLayout(false);
			this.tabWithoutHRefLang.ResumeLayout(false);
			this.tabNotSelfReferringHRefLang.ResumeLayout(false);
			this.tabOnlyOneHRefLang.ResumeLayout(false);
			this.tabInconsistentHRefLang.ResumeLayout(false);
			this.tabNoIndexWithHRefLang.ResumeLayout(false);
			this.tabNonCanonicalWithHRefLang.ResumeLayout(false);
			this.tabMissingGenericHRefLang.ResumeLayout(false);
			this.tabMissingXDefaultHRefLang.ResumeLayout(false);
			this.tabWithUnknownLanguageCodes.ResumeLayout(false);
			this.tabWithUnknownCountryCodes.ResumeLayout(false);
			this.tabWithUnusualLanguageCountryPairs.ResumeLayout(false);
			this.tabHRefLangToOutOfSessionUrls.ResumeLayout(false);
			this.tabHRefLangToNonCrawledUrls.ResumeLayout(false);
			this.tabHRefLangToNonHtmlPages.ResumeLayout(false);
			this.tabHRefLangToNoIndexPages.ResumeLayout(false);
			this.tabHRefLangToNonCanonicalPages.ResumeLayout(false);
			this.tabHRefLangToHttpIssueUrls.ResumeLayout(false);
			this.tabHRefLangToNoReturnTag.ResumeLayout(false);
			this.tabXDefaultToCachableRedirect.ResumeLayout(false);
			this.tabNonMatchingLanguageDirectives.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabSummary;
		private System.Windows.Forms.TabPage tabWithHRefLang;
		private System.Windows.Forms.LinkLabel lnkShowSummary;
		private System.Windows.Forms.TabPage tabWithoutHRefLang;
		private System.Windows.Forms.TabPage tabNotSelfReferringHRefLang;
		private System.Windows.Forms.TabPage tabOnlyOneHRefLang;
		private System.Windows.Forms.TabPage tabInconsistentHRefLang;
		private System.Windows.Forms.TabPage tabNoIndexWithHRefLang;
		private System.Windows.Forms.TabPage tabNonCanonicalWithHRefLang;
		private System.Windows.Forms.TabPage tabMissingGenericHRefLang;
		private System.Windows.Forms.TabPage tabHRefLangToOutOfSessionUrls;
		private System.Windows.Forms.TabPage tabHRefLangToNonCrawledUrls;
		private System.Windows.Forms.TabPage tabHRefLangToNonHtmlPages;
		private System.Windows.Forms.TabPage tabHRefLangToNoIndexPages;
		private System.Windows.Forms.TabPage tabHRefLangToNonCanonicalPages;
		private System.Windows.Forms.TabPage tabHRefLangToHttpIssueUrls;
		private System.Windows.Forms.TabPage tabHRefLangToNoReturnTag;
		private System.Windows.Forms.TabPage tabXDefaultToCachableRedirect;
		private System.Windows.Forms.Label lblReports;
		private Controls.DataGridViewEx gridSummary;
		private Controls.SuggestionGridP suggGridWithHRefLang;
		private Controls.SuggestionGridP suggGridWithoutHRefLang;
		private Controls.SuggestionGridP suggGridNotSelfReferringHRefLang;
		private Controls.SuggestionGridP suggGridOnlyOneHRefLang;
		private Controls.SuggestionGridP suggGridInconsistentHRefLang;
		private Controls.SuggestionGridP suggGridNoIndexWithHRefLang;
		private Controls.SuggestionGridP suggGridNonCanonicalWithHRefLang;
		private Controls.SuggestionGridP suggGridMissingGenericHRefLang;
		private Controls.SuggestionGridP suggGridHRefLangToOutOfSessionUrls;
		private Controls.SuggestionGridP suggGridHRefLangToNonCrawledUrls;
		private Controls.SuggestionGridP suggGridHRefLangToNonHtmlPages;
		private Controls.SuggestionGridP suggGridHRefLangToNoIndexPages;
		private Controls.SuggestionGridP suggGridHRefLangToNonCanonicalPages;
		private Controls.SuggestionGridP suggGridHRefLangToHttpIssueUrls;
		private Controls.SuggestionGridP suggGridHRefLangToNoReturnTag;
		private Controls.SuggestionGridP suggGridXDefaultToCachableRedirect;
		private System.Windows.Forms.TabPage tabWithUnknownLanguageCodes;
		private Controls.SuggestionGridP suggGridWithUnknownLanguageCodes;
		private System.Windows.Forms.TabPage tabWithUnknownCountryCodes;
		private Controls.SuggestionGridP suggGridWithUnknownCountryCodes;
		private System.Windows.Forms.TabPage tabWithUnusualLanguageCountryPairs;
		private Controls.SuggestionGridP suggGridWithUnusualLanguageCountryPairs;
		private System.Windows.Forms.TabPage tabMissingXDefaultHRefLang;
		private Controls.SuggestionGridP suggGridMissingXDefaultHRefLang;
		private System.Windows.Forms.Label lblBreakdown;
		private Controls.DataGridViewEx gridBreakDown;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
		private System.Windows.Forms.TabPage tabNonMatchingLanguageDirectives;
		private Controls.SuggestionGridP suggGridNonMatchingLanguageDirectives;
		private System.Windows.Forms.DataGridViewLinkColumn colSummaryDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSummaryCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTotValidPages;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPercentage;
		private System.Windows.Forms.DataGridViewImageColumn colBitmap;
		private Controls.PieChartViewer pieChartViewer;
	}
}
