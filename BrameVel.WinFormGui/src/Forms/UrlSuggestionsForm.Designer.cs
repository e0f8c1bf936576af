namespace BrameVel.WinFormGui.Forms
{
    partial class UrlSuggestionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UrlSuggestionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlUrl = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.pieChartViewer = new BrameVel.WinFormGui.Controls.PieChartViewer();
            this.lblReports = new System.Windows.Forms.Label();
            this.lblBreakdown = new System.Windows.Forms.Label();
            this.gridSummary = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colSummaryDescription = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colSummaryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotValidPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
            this.gridBreakDown = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabCanonicalizedToNoIndexPages = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalizedToNoIndexPages = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalizedToHttpIssueUrls = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalizedToHttpIssueUrls = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalizedToNonHtmlPages = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalizedToNonHtmlPages = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalizedToNonCanonicalPages = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalizedToNonCanonicalPages = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalizedToNonCrawledUrls = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalizedToNonCrawledUrls = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalizedToOutOfSessionUrls = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalizedToOutOfSessionUrls = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalAndNoIndex = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalAndNoIndex = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalMissing = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalMissing = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalNotMatchingPath = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalNotMatchingPath = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalNotMatchingPathCasingOnly = new System.Windows.Forms.TabPage();
            this.suggGridCanonicalNotMatchingPathCasingOnly = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabCanonicalDuplicated = new System.Windows.Forms.TabPage();
            this.suggTreeCanonicalDupes = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabCanonicalDuplicatedCI = new System.Windows.Forms.TabPage();
            this.suggTreeCanonicalDupesCI = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabUrlsDuplicatedCI = new System.Windows.Forms.TabPage();
            this.suggTreeUrlsDupesCI = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabUrlTooLong = new System.Windows.Forms.TabPage();
            this.suggGridUrlTooLong = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabUrlTooDeep = new System.Windows.Forms.TabPage();
            this.suggGridUrlTooDeep = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabQsTooManyParams = new System.Windows.Forms.TabPage();
            this.suggGridQsTooManyParams = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabTooManyTokens = new System.Windows.Forms.TabPage();
            this.suggGridTooManyTokens = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabUpperCaseFileName = new System.Windows.Forms.TabPage();
            this.suggGridUpperCaseFileName = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabNonAsciiCharacters = new System.Windows.Forms.TabPage();
            this.suggGridWeirdCharacters = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabEncodedPath = new System.Windows.Forms.TabPage();
            this.suggGridEncodedPath = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabEncodedFileName = new System.Windows.Forms.TabPage();
            this.suggGridEncodedFileName = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabQsEmptyValues = new System.Windows.Forms.TabPage();
            this.suggGridQsEmptyValues = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabQsRepeatedValues = new System.Windows.Forms.TabPage();
            this.suggGridQsRepeatedValues = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
            this.tabControlUrl.SuspendLayout();
            this.tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).BeginInit();
            this.tabCanonicalizedToNoIndexPages.SuspendLayout();
            this.tabCanonicalizedToHttpIssueUrls.SuspendLayout();
            this.tabCanonicalizedToNonHtmlPages.SuspendLayout();
            this.tabCanonicalizedToNonCanonicalPages.SuspendLayout();
            this.tabCanonicalizedToNonCrawledUrls.SuspendLayout();
            this.tabCanonicalizedToOutOfSessionUrls.SuspendLayout();
            this.tabCanonicalAndNoIndex.SuspendLayout();
            this.tabCanonicalMissing.SuspendLayout();
            this.tabCanonicalNotMatchingPath.SuspendLayout();
            this.tabCanonicalNotMatchingPathCasingOnly.SuspendLayout();
            this.tabCanonicalDuplicated.SuspendLayout();
            this.tabCanonicalDuplicatedCI.SuspendLayout();
            this.tabUrlsDuplicatedCI.SuspendLayout();
            this.tabUrlTooLong.SuspendLayout();
            this.tabUrlTooDeep.SuspendLayout();
            this.tabQsTooManyParams.SuspendLayout();
            this.tabTooManyTokens.SuspendLayout();
            this.tabUpperCaseFileName.SuspendLayout();
            this.tabNonAsciiCharacters.SuspendLayout();
            this.tabEncodedPath.SuspendLayout();
            this.tabEncodedFileName.SuspendLayout();
            this.tabQsEmptyValues.SuspendLayout();
            this.tabQsRepeatedValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlUrl
            // 
            resources.ApplyResources(this.tabControlUrl, "tabControlUrl");
            this.tabControlUrl.Controls.Add(this.tabSummary);
            this.tabControlUrl.Controls.Add(this.tabCanonicalizedToNoIndexPages);
            this.tabControlUrl.Controls.Add(this.tabCanonicalizedToHttpIssueUrls);
            this.tabControlUrl.Controls.Add(this.tabCanonicalizedToNonHtmlPages);
            this.tabControlUrl.Controls.Add(this.tabCanonicalizedToNonCanonicalPages);
            this.tabControlUrl.Controls.Add(this.tabCanonicalizedToNonCrawledUrls);
            this.tabControlUrl.Controls.Add(this.tabCanonicalizedToOutOfSessionUrls);
            this.tabControlUrl.Controls.Add(this.tabCanonicalAndNoIndex);
            this.tabControlUrl.Controls.Add(this.tabCanonicalMissing);
            this.tabControlUrl.Controls.Add(this.tabCanonicalNotMatchingPath);
            this.tabControlUrl.Controls.Add(this.tabCanonicalNotMatchingPathCasingOnly);
            this.tabControlUrl.Controls.Add(this.tabCanonicalDuplicated);
            this.tabControlUrl.Controls.Add(this.tabCanonicalDuplicatedCI);
            this.tabControlUrl.Controls.Add(this.tabUrlsDuplicatedCI);
            this.tabControlUrl.Controls.Add(this.tabUrlTooLong);
            this.tabControlUrl.Controls.Add(this.tabUrlTooDeep);
            this.tabControlUrl.Controls.Add(this.tabQsTooManyParams);
            this.tabControlUrl.Controls.Add(this.tabTooManyTokens);
            this.tabControlUrl.Controls.Add(this.tabUpperCaseFileName);
            this.tabControlUrl.Controls.Add(this.tabNonAsciiCharacters);
            this.tabControlUrl.Controls.Add(this.tabEncodedPath);
            this.tabControlUrl.Controls.Add(this.tabEncodedFileName);
            this.tabControlUrl.Controls.Add(this.tabQsEmptyValues);
            this.tabControlUrl.Controls.Add(this.tabQsRepeatedValues);
            this.tabControlUrl.Name = "tabControlUrl";
            this.tabControlUrl.SelectedIndex = 0;
            this.tabControlUrl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControlUrl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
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
            this.pieChartViewer.LabelFont =
                new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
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
            this.gridSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.colSummaryDescription,
                this.colSummaryCount,
                this.colTotValidPages,
                this.colPercentage,
                this.colBitmap
            });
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
            this.gridBreakDown.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.colValue,
                this.colDescription
            });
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
            // tabCanonicalizedToNoIndexPages
            // 
            this.tabCanonicalizedToNoIndexPages.Controls.Add(this.suggGridCanonicalizedToNoIndexPages);
            resources.ApplyResources(this.tabCanonicalizedToNoIndexPages, "tabCanonicalizedToNoIndexPages");
            this.tabCanonicalizedToNoIndexPages.Name = "tabCanonicalizedToNoIndexPages";
            this.tabCanonicalizedToNoIndexPages.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalizedToNoIndexPages
            // 
            resources.ApplyResources(this.suggGridCanonicalizedToNoIndexPages, "suggGridCanonicalizedToNoIndexPages");
            this.suggGridCanonicalizedToNoIndexPages.Name = "suggGridCanonicalizedToNoIndexPages";
            this.suggGridCanonicalizedToNoIndexPages.ShowDescription = true;
            this.suggGridCanonicalizedToNoIndexPages.ShowTitle = true;
            // 
            // tabCanonicalizedToHttpIssueUrls
            // 
            this.tabCanonicalizedToHttpIssueUrls.Controls.Add(this.suggGridCanonicalizedToHttpIssueUrls);
            resources.ApplyResources(this.tabCanonicalizedToHttpIssueUrls, "tabCanonicalizedToHttpIssueUrls");
            this.tabCanonicalizedToHttpIssueUrls.Name = "tabCanonicalizedToHttpIssueUrls";
            this.tabCanonicalizedToHttpIssueUrls.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalizedToHttpIssueUrls
            // 
            resources.ApplyResources(this.suggGridCanonicalizedToHttpIssueUrls, "suggGridCanonicalizedToHttpIssueUrls");
            this.suggGridCanonicalizedToHttpIssueUrls.Name = "suggGridCanonicalizedToHttpIssueUrls";
            this.suggGridCanonicalizedToHttpIssueUrls.ShowDescription = true;
            this.suggGridCanonicalizedToHttpIssueUrls.ShowTitle = true;
            // 
            // tabCanonicalizedToNonHtmlPages
            // 
            this.tabCanonicalizedToNonHtmlPages.Controls.Add(this.suggGridCanonicalizedToNonHtmlPages);
            resources.ApplyResources(this.tabCanonicalizedToNonHtmlPages, "tabCanonicalizedToNonHtmlPages");
            this.tabCanonicalizedToNonHtmlPages.Name = "tabCanonicalizedToNonHtmlPages";
            this.tabCanonicalizedToNonHtmlPages.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalizedToNonHtmlPages
            // 
            resources.ApplyResources(this.suggGridCanonicalizedToNonHtmlPages, "suggGridCanonicalizedToNonHtmlPages");
            this.suggGridCanonicalizedToNonHtmlPages.Name = "suggGridCanonicalizedToNonHtmlPages";
            this.suggGridCanonicalizedToNonHtmlPages.ShowDescription = true;
            this.suggGridCanonicalizedToNonHtmlPages.ShowTitle = true;
            // 
            // tabCanonicalizedToNonCanonicalPages
            // 
            this.tabCanonicalizedToNonCanonicalPages.Controls.Add(this.suggGridCanonicalizedToNonCanonicalPages);
            resources.ApplyResources(this.tabCanonicalizedToNonCanonicalPages, "tabCanonicalizedToNonCanonicalPages");
            this.tabCanonicalizedToNonCanonicalPages.Name = "tabCanonicalizedToNonCanonicalPages";
            this.tabCanonicalizedToNonCanonicalPages.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalizedToNonCanonicalPages
            // 
            resources.ApplyResources(this.suggGridCanonicalizedToNonCanonicalPages, "suggGridCanonicalizedToNonCanonicalPages");
            this.suggGridCanonicalizedToNonCanonicalPages.Name = "suggGridCanonicalizedToNonCanonicalPages";
            this.suggGridCanonicalizedToNonCanonicalPages.ShowDescription = true;
            this.suggGridCanonicalizedToNonCanonicalPages.ShowTitle = true;
            // 
            // tabCanonicalizedToNonCrawledUrls
            // 
            this.tabCanonicalizedToNonCrawledUrls.Controls.Add(this.suggGridCanonicalizedToNonCrawledUrls);
            resources.ApplyResources(this.tabCanonicalizedToNonCrawledUrls, "tabCanonicalizedToNonCrawledUrls");
            this.tabCanonicalizedToNonCrawledUrls.Name = "tabCanonicalizedToNonCrawledUrls";
            this.tabCanonicalizedToNonCrawledUrls.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalizedToNonCrawledUrls
            // 
            resources.ApplyResources(this.suggGridCanonicalizedToNonCrawledUrls, "suggGridCanonicalizedToNonCrawledUrls");
            this.suggGridCanonicalizedToNonCrawledUrls.Name = "suggGridCanonicalizedToNonCrawledUrls";
            this.suggGridCanonicalizedToNonCrawledUrls.ShowDescription = true;
            this.suggGridCanonicalizedToNonCrawledUrls.ShowTitle = true;
            // 
            // tabCanonicalizedToOutOfSessionUrls
            // 
            this.tabCanonicalizedToOutOfSessionUrls.Controls.Add(this.suggGridCanonicalizedToOutOfSessionUrls);
            resources.ApplyResources(this.tabCanonicalizedToOutOfSessionUrls, "tabCanonicalizedToOutOfSessionUrls");
            this.tabCanonicalizedToOutOfSessionUrls.Name = "tabCanonicalizedToOutOfSessionUrls";
            this.tabCanonicalizedToOutOfSessionUrls.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalizedToOutOfSessionUrls
            // 
            resources.ApplyResources(this.suggGridCanonicalizedToOutOfSessionUrls, "suggGridCanonicalizedToOutOfSessionUrls");
            this.suggGridCanonicalizedToOutOfSessionUrls.Name = "suggGridCanonicalizedToOutOfSessionUrls";
            this.suggGridCanonicalizedToOutOfSessionUrls.ShowDescription = true;
            this.suggGridCanonicalizedToOutOfSessionUrls.ShowTitle = true;
            // 
            // tabCanonicalAndNoIndex
            // 
            this.tabCanonicalAndNoIndex.Controls.Add(this.suggGridCanonicalAndNoIndex);
            resources.ApplyResources(this.tabCanonicalAndNoIndex, "tabCanonicalAndNoIndex");
            this.tabCanonicalAndNoIndex.Name = "tabCanonicalAndNoIndex";
            this.tabCanonicalAndNoIndex.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalAndNoIndex
            // 
            resources.ApplyResources(this.suggGridCanonicalAndNoIndex, "suggGridCanonicalAndNoIndex");
            this.suggGridCanonicalAndNoIndex.Name = "suggGridCanonicalAndNoIndex";
            this.suggGridCanonicalAndNoIndex.ShowDescription = true;
            this.suggGridCanonicalAndNoIndex.ShowTitle = true;
            // 
            // tabCanonicalMissing
            // 
            this.tabCanonicalMissing.Controls.Add(this.suggGridCanonicalMissing);
            resources.ApplyResources(this.tabCanonicalMissing, "tabCanonicalMissing");
            this.tabCanonicalMissing.Name = "tabCanonicalMissing";
            this.tabCanonicalMissing.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalMissing
            // 
            resources.ApplyResources(this.suggGridCanonicalMissing, "suggGridCanonicalMissing");
            this.suggGridCanonicalMissing.Name = "suggGridCanonicalMissing";
            this.suggGridCanonicalMissing.ShowDescription = true;
            this.suggGridCanonicalMissing.ShowTitle = true;
            // 
            // tabCanonicalNotMatchingPath
            // 
            this.tabCanonicalNotMatchingPath.Controls.Add(this.suggGridCanonicalNotMatchingPath);
            resources.ApplyResources(this.tabCanonicalNotMatchingPath, "tabCanonicalNotMatchingPath");
            this.tabCanonicalNotMatchingPath.Name = "tabCanonicalNotMatchingPath";
            this.tabCanonicalNotMatchingPath.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalNotMatchingPath
            // 
            resources.ApplyResources(this.suggGridCanonicalNotMatchingPath, "suggGridCanonicalNotMatchingPath");
            this.suggGridCanonicalNotMatchingPath.Name = "suggGridCanonicalNotMatchingPath";
            this.suggGridCanonicalNotMatchingPath.ShowDescription = true;
            this.suggGridCanonicalNotMatchingPath.ShowTitle = true;
            // 
            // tabCanonicalNotMatchingPathCasingOnly
            // 
            this.tabCanonicalNotMatchingPathCasingOnly.Controls.Add(this.suggGridCanonicalNotMatchingPathCasingOnly);
            resources.ApplyResources(this.tabCanonicalNotMatchingPathCasingOnly, "tabCanonicalNotMatchingPathCasingOnly");
            this.tabCanonicalNotMatchingPathCasingOnly.Name = "tabCanonicalNotMatchingPathCasingOnly";
            this.tabCanonicalNotMatchingPathCasingOnly.UseVisualStyleBackColor = true;
            // 
            // suggGridCanonicalNotMatchingPathCasingOnly
            // 
            resources.ApplyResources(this.suggGridCanonicalNotMatchingPathCasingOnly, "suggGridCanonicalNotMatchingPathCasingOnly");
            this.suggGridCanonicalNotMatchingPathCasingOnly.Name = "suggGridCanonicalNotMatchingPathCasingOnly";
            this.suggGridCanonicalNotMatchingPathCasingOnly.ShowDescription = true;
            this.suggGridCanonicalNotMatchingPathCasingOnly.ShowTitle = true;
            // 
            // tabCanonicalDuplicated
            // 
            this.tabCanonicalDuplicated.Controls.Add(this.suggTreeCanonicalDupes);
            resources.ApplyResources(this.tabCanonicalDuplicated, "tabCanonicalDuplicated");
            this.tabCanonicalDuplicated.Name = "tabCanonicalDuplicated";
            this.tabCanonicalDuplicated.UseVisualStyleBackColor = true;
            // 
            // suggTreeCanonicalDupes
            // 
            resources.ApplyResources(this.suggTreeCanonicalDupes, "suggTreeCanonicalDupes");
            this.suggTreeCanonicalDupes.CriteriaText = null;
            this.suggTreeCanonicalDupes.Name = "suggTreeCanonicalDupes";
            this.suggTreeCanonicalDupes.ShowCanonical = true;
            this.suggTreeCanonicalDupes.ShowCriteria = false;
            this.suggTreeCanonicalDupes.ShowReferrer = false;
            this.suggTreeCanonicalDupes.ShowStatusCode = true;
            this.suggTreeCanonicalDupes.ShowTitle = true;
            this.suggTreeCanonicalDupes.ShowTopItemChars = false;
            this.suggTreeCanonicalDupes.ShowTopItemLines = false;
            this.suggTreeCanonicalDupes.ShowTopItemWidth = false;
            this.suggTreeCanonicalDupes.ShowTopItemWords = false;
            // 
            // tabCanonicalDuplicatedCI
            // 
            this.tabCanonicalDuplicatedCI.Controls.Add(this.suggTreeCanonicalDupesCI);
            resources.ApplyResources(this.tabCanonicalDuplicatedCI, "tabCanonicalDuplicatedCI");
            this.tabCanonicalDuplicatedCI.Name = "tabCanonicalDuplicatedCI";
            this.tabCanonicalDuplicatedCI.UseVisualStyleBackColor = true;
            // 
            // suggTreeCanonicalDupesCI
            // 
            resources.ApplyResources(this.suggTreeCanonicalDupesCI, "suggTreeCanonicalDupesCI");
            this.suggTreeCanonicalDupesCI.CriteriaText = null;
            this.suggTreeCanonicalDupesCI.Name = "suggTreeCanonicalDupesCI";
            this.suggTreeCanonicalDupesCI.ShowCanonical = true;
            this.suggTreeCanonicalDupesCI.ShowCriteria = false;
            this.suggTreeCanonicalDupesCI.ShowReferrer = false;
            this.suggTreeCanonicalDupesCI.ShowStatusCode = true;
            this.suggTreeCanonicalDupesCI.ShowTitle = true;
            this.suggTreeCanonicalDupesCI.ShowTopItemChars = false;
            this.suggTreeCanonicalDupesCI.ShowTopItemLines = false;
            this.suggTreeCanonicalDupesCI.ShowTopItemWidth = false;
            this.suggTreeCanonicalDupesCI.ShowTopItemWords = false;
            // 
            // tabUrlsDuplicatedCI
            // 
            this.tabUrlsDuplicatedCI.Controls.Add(this.suggTreeUrlsDupesCI);
            resources.ApplyResources(this.tabUrlsDuplicatedCI, "tabUrlsDuplicatedCI");
            this.tabUrlsDuplicatedCI.Name = "tabUrlsDuplicatedCI";
            this.tabUrlsDuplicatedCI.UseVisualStyleBackColor = true;
            // 
            // suggTreeUrlsDupesCI
            // 
            resources.ApplyResources(this.suggTreeUrlsDupesCI, "suggTreeUrlsDupesCI");
            this.suggTreeUrlsDupesCI.CriteriaText = null;
            this.suggTreeUrlsDupesCI.Name = "suggTreeUrlsDupesCI";
            this.suggTreeUrlsDupesCI.ShowCanonical = true;
            this.suggTreeUrlsDupesCI.ShowCriteria = false;
            this.suggTreeUrlsDupesCI.ShowReferrer = false;
            this.suggTreeUrlsDupesCI.ShowStatusCode = true;
            this.suggTreeUrlsDupesCI.ShowTitle = true;
            this.suggTreeUrlsDupesCI.ShowTopItemChars = false;
            this.suggTreeUrlsDupesCI.ShowTopItemLines = false;
            this.suggTreeUrlsDupesCI.ShowTopItemWidth = false;
            this.suggTreeUrlsDupesCI.ShowTopItemWords = false;
            // 
            // tabUrlTooLong
            // 
            this.tabUrlTooLong.Controls.Add(this.suggGridUrlTooLong);
            resources.ApplyResources(this.tabUrlTooLong, "tabUrlTooLong");
            this.tabUrlTooLong.Name = "tabUrlTooLong";
            this.tabUrlTooLong.UseVisualStyleBackColor = true;
            // 
            // suggGridUrlTooLong
            // 
            resources.ApplyResources(this.suggGridUrlTooLong, "suggGridUrlTooLong");
            this.suggGridUrlTooLong.Name = "suggGridUrlTooLong";
            // 
            // tabUrlTooDeep
            // 
            this.tabUrlTooDeep.Controls.Add(this.suggGridUrlTooDeep);
            resources.ApplyResources(this.tabUrlTooDeep, "tabUrlTooDeep");
            this.tabUrlTooDeep.Name = "tabUrlTooDeep";
            this.tabUrlTooDeep.UseVisualStyleBackColor = true;
            // 
            // suggGridUrlTooDeep
            // 
            resources.ApplyResources(this.suggGridUrlTooDeep, "suggGridUrlTooDeep");
            this.suggGridUrlTooDeep.Name = "suggGridUrlTooDeep";
            // 
            // tabQsTooManyParams
            // 
            this.tabQsTooManyParams.Controls.Add(this.suggGridQsTooManyParams);
            resources.ApplyResources(this.tabQsTooManyParams, "tabQsTooManyParams");
            this.tabQsTooManyParams.Name = "tabQsTooManyParams";
            this.tabQsTooManyParams.UseVisualStyleBackColor = true;
            // 
            // suggGridQsTooManyParams
            // 
            resources.ApplyResources(this.suggGridQsTooManyParams, "suggGridQsTooManyParams");
            this.suggGridQsTooManyParams.Name = "suggGridQsTooManyParams";
            // 
            // tabTooManyTokens
            // 
            this.tabTooManyTokens.Controls.Add(this.suggGridTooManyTokens);
            resources.ApplyResources(this.tabTooManyTokens, "tabTooManyTokens");
            this.tabTooManyTokens.Name = "tabTooManyTokens";
            this.tabTooManyTokens.UseVisualStyleBackColor = true;
            // 
            // suggGridTooManyTokens
            // 
            resources.ApplyResources(this.suggGridTooManyTokens, "suggGridTooManyTokens");
            this.suggGridTooManyTokens.Name = "suggGridTooManyTokens";
            // 
            // tabUpperCaseFileName
            // 
            this.tabUpperCaseFileName.Controls.Add(this.suggGridUpperCaseFileName);
            resources.ApplyResources(this.tabUpperCaseFileName, "tabUpperCaseFileName");
            this.tabUpperCaseFileName.Name = "tabUpperCaseFileName";
            this.tabUpperCaseFileName.UseVisualStyleBackColor = true;
            // 
            // suggGridUpperCaseFileName
            // 
            resources.ApplyResources(this.suggGridUpperCaseFileName, "suggGridUpperCaseFileName");
            this.suggGridUpperCaseFileName.Name = "suggGridUpperCaseFileName";
            this.suggGridUpperCaseFileName.ShowDescription = true;
            this.suggGridUpperCaseFileName.ShowTitle = true;
            // 
            // tabNonAsciiCharacters
            // 
            this.tabNonAsciiCharacters.Controls.Add(this.suggGridWeirdCharacters);
            resources.ApplyResources(this.tabNonAsciiCharacters, "tabNonAsciiCharacters");
            this.tabNonAsciiCharacters.Name = "tabNonAsciiCharacters";
            this.tabNonAsciiCharacters.UseVisualStyleBackColor = true;
            // 
            // suggGridWeirdCharacters
            // 
            resources.ApplyResources(this.suggGridWeirdCharacters, "suggGridWeirdCharacters");
            this.suggGridWeirdCharacters.Name = "suggGridWeirdCharacters";
            this.suggGridWeirdCharacters.ShowDescription = true;
            this.suggGridWeirdCharacters.ShowTitle = true;
            // 
            // tabEncodedPath
            // 
            this.tabEncodedPath.Controls.Add(this.suggGridEncodedPath);
            resources.ApplyResources(this.tabEncodedPath, "tabEncodedPath");
            this.tabEncodedPath.Name = "tabEncodedPath";
            this.tabEncodedPath.UseVisualStyleBackColor = true;
            // 
            // suggGridEncodedPath
            // 
            resources.ApplyResources(this.suggGridEncodedPath, "suggGridEncodedPath");
            this.suggGridEncodedPath.Name = "suggGridEncodedPath";
            this.suggGridEncodedPath.ShowDescription = true;
            this.suggGridEncodedPath.ShowTitle = true;
            // 
            // tabEncodedFileName
            // 
            this.tabEncodedFileName.Controls.Add(this.suggGridEncodedFileName);
            resources.ApplyResources(this.tabEncodedFileName, "tabEncodedFileName");
            this.tabEncodedFileName.Name = "tabEncodedFileName";
            this.tabEncodedFileName.UseVisualStyleBackColor = true;
            // 
            // suggGridEncodedFileName
            // 
            resources.ApplyResources(this.suggGridEncodedFileName, "suggGridEncodedFileName");
            this.suggGridEncodedFileName.Name = "suggGridEncodedFileName";
            this.suggGridEncodedFileName.ShowDescription = true;
            this.suggGridEncodedFileName.ShowTitle = true;
            // 
            // tabQsEmptyValues
            // 
            this.tabQsEmptyValues.Controls.Add(this.suggGridQsEmptyValues);
            resources.ApplyResources(this.tabQsEmptyValues, "tabQsEmptyValues");
            this.tabQsEmptyValues.Name = "tabQsEmptyValues";
            this.tabQsEmptyValues.UseVisualStyleBackColor = true;
            // 
            // suggGridQsEmptyValues
            // 
            resources.ApplyResources(this.suggGridQsEmptyValues, "suggGridQsEmptyValues");
            this.suggGridQsEmptyValues.Name = "suggGridQsEmptyValues";
            this.suggGridQsEmptyValues.ShowDescription = true;
            this.suggGridQsEmptyValues.ShowTitle = true;
            // 
            // tabQsRepeatedValues
            // 
            this.tabQsRepeatedValues.Controls.Add(this.suggGridQsRepeatedValues);
            resources.ApplyResources(this.tabQsRepeatedValues, "tabQsRepeatedValues");
            this.tabQsRepeatedValues.Name = "tabQsRepeatedValues";
            this.tabQsRepeatedValues.UseVisualStyleBackColor = true;
            // 
            // suggGridQsRepeatedValues
            // 
            resources.ApplyResources(this.suggGridQsRepeatedValues, "suggGridQsRepeatedValues");
            this.suggGridQsRepeatedValues.Name = "suggGridQsRepeatedValues";
            this.suggGridQsRepeatedValues.ShowDescription = true;
            this.suggGridQsRepeatedValues.ShowTitle = true;
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
            this.lnkShowSummary.Name = "lnkShowSummary";
            this.lnkShowSummary.TabStop = true;
            this.lnkShowSummary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSummary_LinkClicked);
            // 
            // UrlSuggestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkShowSummary);
            this.Controls.Add(this.tabControlUrl);
            this.Name = "UrlSuggestionsForm";
            this.Controls.SetChildIndex(this.tabControlUrl, 0);
            this.Controls.SetChildIndex(this.lnkShowSummary, 0);
            this.tabControlUrl.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).EndInit();
            this.tabCanonicalizedToNoIndexPages.ResumeLayout(false);
            this.tabCanonicalizedToHttpIssueUrls.ResumeLayout(false);
            this.tabCanonicalizedToNonHtmlPages.ResumeLayout(false);
            this.tabCanonicalizedToNonCanonicalPages.ResumeLayout(false);
            this.tabCanonicalizedToNonCrawledUrls.ResumeLayout(false);
            this.tabCanonicalizedToOutOfSessionUrls.ResumeLayout(false);
            this.tabCanonicalAndNoIndex.ResumeLayout(false);
            this.tabCanonicalMissing.ResumeLayout(false);
            this.tabCanonicalNotMatchingPath.ResumeLayout(false);
            this.tabCanonicalNotMatchingPathCasingOnly.ResumeLayout(false);
            this.tabCanonicalDuplicated.ResumeLayout(false);
            this.tabCanonicalDuplicatedCI.ResumeLayout(false);
            this.tabUrlsDuplicatedCI.ResumeLayout(false);
            this.tabUrlTooLong.ResumeLayout(false);
            this.tabUrlTooDeep.ResumeLayout(false);
            this.tabQsTooManyParams.ResumeLayout(false);
            this.tabTooManyTokens.ResumeLayout(false);
            this.tabUpperCaseFileName.ResumeLayout(false);
            this.tabNonAsciiCharacters.ResumeLayout(false);
            this.tabEncodedPath.ResumeLayout(false);
            this.tabEncodedFileName.ResumeLayout(false);
            this.tabQsEmptyValues.ResumeLayout(false);
            this.tabQsRepeatedValues.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlUrl;
        private System.Windows.Forms.TabPage tabUrlTooLong;
        private System.Windows.Forms.TabPage tabUrlTooDeep;
        private System.Windows.Forms.TabPage tabQsTooManyParams;
        private System.Windows.Forms.TabPage tabUpperCaseFileName;
        private System.Windows.Forms.TabPage tabQsEmptyValues;
        private System.Windows.Forms.TabPage tabQsRepeatedValues;
        private System.Windows.Forms.TabPage tabNonAsciiCharacters;
        private System.Windows.Forms.TabPage tabCanonicalMissing;
        private System.Windows.Forms.TabPage tabCanonicalNotMatchingPath;
        private System.Windows.Forms.TabPage tabCanonicalDuplicated;
        private Controls.SuggestionTree suggTreeCanonicalDupes;
        private System.Windows.Forms.TabPage tabSummary;
        private BrameVel.WinFormGui.Controls.DataGridViewEx gridSummary;
        private System.Windows.Forms.TabPage tabCanonicalNotMatchingPathCasingOnly;
        private System.Windows.Forms.LinkLabel lnkShowSummary;
        private System.Windows.Forms.Label lblBreakdown;
        private Controls.DataGridViewEx gridBreakDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.Label lblReports;
        private System.Windows.Forms.TabPage tabEncodedPath;
        private System.Windows.Forms.TabPage tabEncodedFileName;
        private System.Windows.Forms.TabPage tabTooManyTokens;
        private Controls.SuggestionGrid suggGridTooManyTokens;
        private Controls.SuggestionGrid suggGridUrlTooLong;
        private Controls.SuggestionGrid suggGridUrlTooDeep;
        private Controls.SuggestionGrid suggGridQsTooManyParams;
        private Controls.SuggestionGridP suggGridWeirdCharacters;
        private Controls.SuggestionGridP suggGridEncodedPath;
        private Controls.SuggestionGridP suggGridEncodedFileName;
        private Controls.SuggestionGridP suggGridUpperCaseFileName;
        private Controls.SuggestionGridP suggGridQsEmptyValues;
        private Controls.SuggestionGridP suggGridQsRepeatedValues;
        private Controls.SuggestionGridP suggGridCanonicalMissing;
        private Controls.SuggestionGridP suggGridCanonicalNotMatchingPath;
        private Controls.SuggestionGridP suggGridCanonicalNotMatchingPathCasingOnly;
        private System.Windows.Forms.TabPage tabCanonicalDuplicatedCI;
        private Controls.SuggestionTree suggTreeCanonicalDupesCI;
        private System.Windows.Forms.TabPage tabUrlsDuplicatedCI;
        private Controls.SuggestionTree suggTreeUrlsDupesCI;
        private System.Windows.Forms.DataGridViewLinkColumn colSummaryDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSummaryCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotValidPages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPercentage;
        private System.Windows.Forms.DataGridViewImageColumn colBitmap;
        private System.Windows.Forms.TabPage tabCanonicalAndNoIndex;
        private System.Windows.Forms.TabPage tabCanonicalizedToNoIndexPages;
        private System.Windows.Forms.TabPage tabCanonicalizedToHttpIssueUrls;
        private System.Windows.Forms.TabPage tabCanonicalizedToNonHtmlPages;
        private System.Windows.Forms.TabPage tabCanonicalizedToNonCanonicalPages;
        private System.Windows.Forms.TabPage tabCanonicalizedToNonCrawledUrls;
        private System.Windows.Forms.TabPage tabCanonicalizedToOutOfSessionUrls;
        private Controls.SuggestionGridP suggGridCanonicalAndNoIndex;
        private Controls.SuggestionGridP suggGridCanonicalizedToNoIndexPages;
        private Controls.SuggestionGridP suggGridCanonicalizedToHttpIssueUrls;
        private Controls.SuggestionGridP suggGridCanonicalizedToNonHtmlPages;
        private Controls.SuggestionGridP suggGridCanonicalizedToNonCanonicalPages;
        private Controls.SuggestionGridP suggGridCanonicalizedToNonCrawledUrls;
        private Controls.SuggestionGridP suggGridCanonicalizedToOutOfSessionUrls;
        private Controls.PieChartViewer pieChartViewer;

    }
}
