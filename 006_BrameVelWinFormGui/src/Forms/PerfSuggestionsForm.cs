using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Persistence;
using BrameVel.BL.Histogram;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
	/// <summary>
    /// The performance suggestions tab: a summary of the checks and one grid per check.
    /// PerfSuggestionsFormController computes them and drives this view; the tool panes take their
    /// feeds from that controller.
	/// </summary>
	public class PerfSuggestionsForm : TabForm, IPerfSuggestionsFormView, IView, ICloseView
	{
        private readonly PerfSuggestionsFormController controller;

        #region CTor
        public PerfSuggestionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Icon = ImgResources._1522_stop_watch_48x48;
            controller = new PerfSuggestionsFormController(this);
            Controller = controller;
		}
        #endregion

        public IController Controller { get; set; }

        /// <summary>
        /// Each tab's grid reports its page selection to the controller, once per grid.
        /// </summary>
        public void RegisterPageSelectors()
        {
            UISuggestionsHelper.RegisterPageSelectors(this.tabControl.TabPages,
                x =>
                {
                    x.PageNodeSelected -= controller.OnPageNodeSelected;
                    x.PageNodeSelected += controller.OnPageNodeSelected;
                });
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }

		#region Windows Form Designer generated code

        private LinkLabel lnkShowSummary;
        private TabControl tabControl;
        private TabPage tabSummary;
        private Label lblReports;
        private DataGridViewEx gridSummary;
        private DataGridViewLinkColumn colSummaryDescription;
        private DataGridViewTextBoxColumn colSummaryCount;
        private DataGridViewTextBoxColumn colTotValidPages;
        private DataGridViewTextBoxColumn colPercentage;
        private DataGridViewImageColumn colBitmap;
        private TabPage tabTTFB;
        private SuggestionGrid suggGridTTFB;
        private TabPage tabPageSize;
        private SuggestionGrid suggGridPageSize;
        private TabPage tabFetchTime;
        private SuggestionGrid suggGridFetchTime;
        private TabPage tabMetaCharset;
        private SuggestionGridP suggGridMetaCharset;
        private TabPage tabViewStateSize;
        private SuggestionGrid suggGridViewStateSize;
        private TabPage tabPageImages;
        private SuggestionGrid suggGridPageImages;
        private TabPage tabNestedTables;
        private SuggestionGrid suggGridNestedTables;
        private TabPage tabDomDepth;
        private SuggestionGrid suggGridDomDepth;
        private TabPage tabDomElements;
        private SuggestionGrid suggGridDomElements;
        private TabPage tabBlockingScripts;
        private TabPage tabScriptsMoreThan;
        private SuggestionGrid suggGridScriptsMoreThan;
        private SuggestionGrid suggGridBlockingScripts;
        private TabPage tabDuplicateScripts;
        private SuggestionGrid suggGridDuplicateScripts;
        private TabPage tabStylesMoreThan;
        private SuggestionGrid suggGridStylesMoreThan;
        private TabPage tabBlockingStyles;
        private SuggestionGrid suggGridBlockingStyles;
        private TabPage tabDuplicateStyles;
        private SuggestionGrid suggGridDuplicateStyles;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerfSuggestionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.lblReports = new System.Windows.Forms.Label();
            this.gridSummary = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colSummaryDescription = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colSummaryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotValidPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabPageSize = new System.Windows.Forms.TabPage();
            this.suggGridPageSize = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabFetchTime = new System.Windows.Forms.TabPage();
            this.suggGridFetchTime = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabTTFB = new System.Windows.Forms.TabPage();
            this.suggGridTTFB = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabMetaCharset = new System.Windows.Forms.TabPage();
            this.suggGridMetaCharset = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabViewStateSize = new System.Windows.Forms.TabPage();
            this.suggGridViewStateSize = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabPageImages = new System.Windows.Forms.TabPage();
            this.suggGridPageImages = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabNestedTables = new System.Windows.Forms.TabPage();
            this.suggGridNestedTables = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDomDepth = new System.Windows.Forms.TabPage();
            this.suggGridDomDepth = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDomElements = new System.Windows.Forms.TabPage();
            this.suggGridDomElements = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabScriptsMoreThan = new System.Windows.Forms.TabPage();
            this.suggGridScriptsMoreThan = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabBlockingScripts = new System.Windows.Forms.TabPage();
            this.suggGridBlockingScripts = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDuplicateScripts = new System.Windows.Forms.TabPage();
            this.suggGridDuplicateScripts = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabStylesMoreThan = new System.Windows.Forms.TabPage();
            this.suggGridStylesMoreThan = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabBlockingStyles = new System.Windows.Forms.TabPage();
            this.suggGridBlockingStyles = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDuplicateStyles = new System.Windows.Forms.TabPage();
            this.suggGridDuplicateStyles = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabControl.SuspendLayout();
            this.tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
            this.tabPageSize.SuspendLayout();
            this.tabFetchTime.SuspendLayout();
            this.tabTTFB.SuspendLayout();
            this.tabMetaCharset.SuspendLayout();
            this.tabViewStateSize.SuspendLayout();
            this.tabPageImages.SuspendLayout();
            this.tabNestedTables.SuspendLayout();
            this.tabDomDepth.SuspendLayout();
            this.tabDomElements.SuspendLayout();
            this.tabScriptsMoreThan.SuspendLayout();
            this.tabBlockingScripts.SuspendLayout();
            this.tabDuplicateScripts.SuspendLayout();
            this.tabStylesMoreThan.SuspendLayout();
            this.tabBlockingStyles.SuspendLayout();
            this.tabDuplicateStyles.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
            this.lnkShowSummary.Name = "lnkShowSummary";
            this.lnkShowSummary.TabStop = true;
            this.lnkShowSummary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSummary_LinkClicked);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabSummary);
            this.tabControl.Controls.Add(this.tabPageSize);
            this.tabControl.Controls.Add(this.tabFetchTime);
            this.tabControl.Controls.Add(this.tabTTFB);
            this.tabControl.Controls.Add(this.tabMetaCharset);
            this.tabControl.Controls.Add(this.tabViewStateSize);
            this.tabControl.Controls.Add(this.tabPageImages);
            this.tabControl.Controls.Add(this.tabNestedTables);
            this.tabControl.Controls.Add(this.tabDomDepth);
            this.tabControl.Controls.Add(this.tabDomElements);
            this.tabControl.Controls.Add(this.tabScriptsMoreThan);
            this.tabControl.Controls.Add(this.tabBlockingScripts);
            this.tabControl.Controls.Add(this.tabDuplicateScripts);
            this.tabControl.Controls.Add(this.tabStylesMoreThan);
            this.tabControl.Controls.Add(this.tabBlockingStyles);
            this.tabControl.Controls.Add(this.tabDuplicateStyles);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.lblReports);
            this.tabSummary.Controls.Add(this.gridSummary);
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // lblReports
            // 
            resources.ApplyResources(this.lblReports, "lblReports");
            this.lblReports.Name = "lblReports";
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
            // tabPageSize
            // 
            this.tabPageSize.Controls.Add(this.suggGridPageSize);
            resources.ApplyResources(this.tabPageSize, "tabPageSize");
            this.tabPageSize.Name = "tabPageSize";
            this.tabPageSize.UseVisualStyleBackColor = true;
            // 
            // suggGridPageSize
            // 
            resources.ApplyResources(this.suggGridPageSize, "suggGridPageSize");
            this.suggGridPageSize.Name = "suggGridPageSize";
            // 
            // tabFetchTime
            // 
            this.tabFetchTime.Controls.Add(this.suggGridFetchTime);
            resources.ApplyResources(this.tabFetchTime, "tabFetchTime");
            this.tabFetchTime.Name = "tabFetchTime";
            this.tabFetchTime.UseVisualStyleBackColor = true;
            // 
            // suggGridFetchTime
            // 
            resources.ApplyResources(this.suggGridFetchTime, "suggGridFetchTime");
            this.suggGridFetchTime.Name = "suggGridFetchTime";
            // 
            // tabTTFB
            // 
            this.tabTTFB.Controls.Add(this.suggGridTTFB);
            resources.ApplyResources(this.tabTTFB, "tabTTFB");
            this.tabTTFB.Name = "tabTTFB";
            this.tabTTFB.UseVisualStyleBackColor = true;
            // 
            // suggGridTTFB
            // 
            resources.ApplyResources(this.suggGridTTFB, "suggGridTTFB");
            this.suggGridTTFB.Name = "suggGridTTFB";
            // 
            // tabMetaCharset
            // 
            this.tabMetaCharset.Controls.Add(this.suggGridMetaCharset);
            resources.ApplyResources(this.tabMetaCharset, "tabMetaCharset");
            this.tabMetaCharset.Name = "tabMetaCharset";
            this.tabMetaCharset.UseVisualStyleBackColor = true;
            // 
            // suggGridMetaCharset
            // 
            resources.ApplyResources(this.suggGridMetaCharset, "suggGridMetaCharset");
            this.suggGridMetaCharset.Name = "suggGridMetaCharset";
            this.suggGridMetaCharset.ShowDescription = true;
            this.suggGridMetaCharset.ShowTitle = false;
            // 
            // tabViewStateSize
            // 
            this.tabViewStateSize.Controls.Add(this.suggGridViewStateSize);
            resources.ApplyResources(this.tabViewStateSize, "tabViewStateSize");
            this.tabViewStateSize.Name = "tabViewStateSize";
            this.tabViewStateSize.UseVisualStyleBackColor = true;
            // 
            // suggGridViewStateSize
            // 
            resources.ApplyResources(this.suggGridViewStateSize, "suggGridViewStateSize");
            this.suggGridViewStateSize.Name = "suggGridViewStateSize";
            // 
            // tabPageImages
            // 
            this.tabPageImages.Controls.Add(this.suggGridPageImages);
            resources.ApplyResources(this.tabPageImages, "tabPageImages");
            this.tabPageImages.Name = "tabPageImages";
            this.tabPageImages.UseVisualStyleBackColor = true;
            // 
            // suggGridPageImages
            // 
            resources.ApplyResources(this.suggGridPageImages, "suggGridPageImages");
            this.suggGridPageImages.Name = "suggGridPageImages";
            // 
            // tabNestedTables
            // 
            this.tabNestedTables.Controls.Add(this.suggGridNestedTables);
            resources.ApplyResources(this.tabNestedTables, "tabNestedTables");
            this.tabNestedTables.Name = "tabNestedTables";
            this.tabNestedTables.UseVisualStyleBackColor = true;
            // 
            // suggGridNestedTables
            // 
            resources.ApplyResources(this.suggGridNestedTables, "suggGridNestedTables");
            this.suggGridNestedTables.Name = "suggGridNestedTables";
            // 
            // tabDomDepth
            // 
            this.tabDomDepth.Controls.Add(this.suggGridDomDepth);
            resources.ApplyResources(this.tabDomDepth, "tabDomDepth");
            this.tabDomDepth.Name = "tabDomDepth";
            this.tabDomDepth.UseVisualStyleBackColor = true;
            // 
            // suggGridDomDepth
            // 
            resources.ApplyResources(this.suggGridDomDepth, "suggGridDomDepth");
            this.suggGridDomDepth.Name = "suggGridDomDepth";
            // 
            // tabDomElements
            // 
            this.tabDomElements.Controls.Add(this.suggGridDomElements);
            resources.ApplyResources(this.tabDomElements, "tabDomElements");
            this.tabDomElements.Name = "tabDomElements";
            this.tabDomElements.UseVisualStyleBackColor = true;
            // 
            // suggGridDomElements
            // 
            resources.ApplyResources(this.suggGridDomElements, "suggGridDomElements");
            this.suggGridDomElements.Name = "suggGridDomElements";
            // 
            // tabScriptsMoreThan
            // 
            this.tabScriptsMoreThan.Controls.Add(this.suggGridScriptsMoreThan);
            resources.ApplyResources(this.tabScriptsMoreThan, "tabScriptsMoreThan");
            this.tabScriptsMoreThan.Name = "tabScriptsMoreThan";
            this.tabScriptsMoreThan.UseVisualStyleBackColor = true;
            // 
            // suggGridScriptsMoreThan
            // 
            resources.ApplyResources(this.suggGridScriptsMoreThan, "suggGridScriptsMoreThan");
            this.suggGridScriptsMoreThan.Name = "suggGridScriptsMoreThan";
            // 
            // tabBlockingScripts
            // 
            this.tabBlockingScripts.Controls.Add(this.suggGridBlockingScripts);
            resources.ApplyResources(this.tabBlockingScripts, "tabBlockingScripts");
            this.tabBlockingScripts.Name = "tabBlockingScripts";
            this.tabBlockingScripts.UseVisualStyleBackColor = true;
            // 
            // suggGridBlockingScripts
            // 
            resources.ApplyResources(this.suggGridBlockingScripts, "suggGridBlockingScripts");
            this.suggGridBlockingScripts.Name = "suggGridBlockingScripts";
            // 
            // tabDuplicateScripts
            // 
            this.tabDuplicateScripts.Controls.Add(this.suggGridDuplicateScripts);
            resources.ApplyResources(this.tabDuplicateScripts, "tabDuplicateScripts");
            this.tabDuplicateScripts.Name = "tabDuplicateScripts";
            this.tabDuplicateScripts.UseVisualStyleBackColor = true;
            // 
            // suggGridDuplicateScripts
            // 
            resources.ApplyResources(this.suggGridDuplicateScripts, "suggGridDuplicateScripts");
            this.suggGridDuplicateScripts.Name = "suggGridDuplicateScripts";
            // 
            // tabStylesMoreThan
            // 
            this.tabStylesMoreThan.Controls.Add(this.suggGridStylesMoreThan);
            resources.ApplyResources(this.tabStylesMoreThan, "tabStylesMoreThan");
            this.tabStylesMoreThan.Name = "tabStylesMoreThan";
            this.tabStylesMoreThan.UseVisualStyleBackColor = true;
            // 
            // suggGridStylesMoreThan
            // 
            resources.ApplyResources(this.suggGridStylesMoreThan, "suggGridStylesMoreThan");
            this.suggGridStylesMoreThan.Name = "suggGridStylesMoreThan";
            // 
            // tabBlockingStyles
            // 
            this.tabBlockingStyles.Controls.Add(this.suggGridBlockingStyles);
            resources.ApplyResources(this.tabBlockingStyles, "tabBlockingStyles");
            this.tabBlockingStyles.Name = "tabBlockingStyles";
            this.tabBlockingStyles.UseVisualStyleBackColor = true;
            // 
            // suggGridBlockingStyles
            // 
            resources.ApplyResources(this.suggGridBlockingStyles, "suggGridBlockingStyles");
            this.suggGridBlockingStyles.Name = "suggGridBlockingStyles";
            // 
            // tabDuplicateStyles
            // 
            this.tabDuplicateStyles.Controls.Add(this.suggGridDuplicateStyles);
            resources.ApplyResources(this.tabDuplicateStyles, "tabDuplicateStyles");
            this.tabDuplicateStyles.Name = "tabDuplicateStyles";
            this.tabDuplicateStyles.UseVisualStyleBackColor = true;
            // 
            // suggGridDuplicateStyles
            // 
            resources.ApplyResources(this.suggGridDuplicateStyles, "suggGridDuplicateStyles");
            this.suggGridDuplicateStyles.Name = "suggGridDuplicateStyles";
            // 
            // PerfSuggestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanStopProcessing = true;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lnkShowSummary);
            this.Name = "PerfSuggestionsForm";
            this.Controls.SetChildIndex(this.lnkShowSummary, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.tabControl.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
            this.tabPageSize.ResumeLayout(false);
            this.tabFetchTime.ResumeLayout(false);
            this.tabTTFB.ResumeLayout(false);
            this.tabMetaCharset.ResumeLayout(false);
            this.tabViewStateSize.ResumeLayout(false);
            this.tabPageImages.ResumeLayout(false);
            this.tabNestedTables.ResumeLayout(false);
            this.tabDomDepth.ResumeLayout(false);
            this.tabDomElements.ResumeLayout(false);
            this.tabScriptsMoreThan.ResumeLayout(false);
            this.tabBlockingScripts.ResumeLayout(false);
            this.tabDuplicateScripts.ResumeLayout(false);
            this.tabStylesMoreThan.ResumeLayout(false);
            this.tabBlockingStyles.ResumeLayout(false);
            this.tabDuplicateStyles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region IPerfSuggestionsFormView Members

        public ITabPageAdapter GetTabWrapper(PerfSuggEnum suggEnum)
        {
            return new TabPageAdapterWinForms(GetTabPage(suggEnum));
        }

        private TabPage GetTabPage(PerfSuggEnum suggEnum)
        {
            switch (suggEnum)
            {
                case PerfSuggEnum.PagesBiggerThan: return tabPageSize;
                case PerfSuggEnum.FetchTimeGreaterThan: return tabFetchTime;
                case PerfSuggEnum.TTFBGreaterThan: return tabTTFB;
                case PerfSuggEnum.MetaCharset: return tabMetaCharset;
                case PerfSuggEnum.ViewStateSize: return tabViewStateSize;
                case PerfSuggEnum.UniqueImgsNr: return tabPageImages;
                case PerfSuggEnum.NestedTables: return tabNestedTables;
                case PerfSuggEnum.DomDepth: return tabDomDepth;
                case PerfSuggEnum.DomElements: return tabDomElements;
                case PerfSuggEnum.ScriptsMoreThan: return tabScriptsMoreThan;
                case PerfSuggEnum.BlockingScripts: return tabBlockingScripts;
                case PerfSuggEnum.DuplicateScripts: return tabDuplicateScripts;
                case PerfSuggEnum.StylesMoreThan: return tabStylesMoreThan;
                case PerfSuggEnum.BlockingStyles: return tabBlockingStyles;
                case PerfSuggEnum.DuplicateStyles: return tabDuplicateStyles;
                default: throw new ArgumentOutOfRangeException("suggEnum");
            }
        }

        public SuggestionGridController GetSuggGridPageSize() { return (SuggestionGridController)suggGridPageSize.Controller; }
        public SuggestionGridController GetSuggGridFetchTime() { return (SuggestionGridController)suggGridFetchTime.Controller; }
        public SuggestionGridController GetSuggGridTTFB() { return (SuggestionGridController)suggGridTTFB.Controller; }
        public SuggestionGridPController GetSuggGridMetaCharset() { return suggGridMetaCharset.ItsController; }
        public SuggestionGridController GetSuggGridViewStateSize() { return (SuggestionGridController)suggGridViewStateSize.Controller; }
        public SuggestionGridController GetSuggGridPageImages() { return (SuggestionGridController)suggGridPageImages.Controller; }
        public SuggestionGridController GetSuggGridNestedTables() { return (SuggestionGridController)suggGridNestedTables.Controller; }
        public SuggestionGridController GetSuggGridDomDepth() { return (SuggestionGridController)suggGridDomDepth.Controller; }
        public SuggestionGridController GetSuggGridDomElements() { return (SuggestionGridController)suggGridDomElements.Controller; }
        public SuggestionGridController GetSuggGridScriptsMoreThan() { return (SuggestionGridController)suggGridScriptsMoreThan.Controller; }
        public SuggestionGridController GetSuggGridBlockingScripts() { return (SuggestionGridController)suggGridBlockingScripts.Controller; }
        public SuggestionGridController GetSuggGridDuplicateScripts() { return (SuggestionGridController)suggGridDuplicateScripts.Controller; }
        public SuggestionGridController GetSuggGridStylesMoreThan() { return (SuggestionGridController)suggGridStylesMoreThan.Controller; }
        public SuggestionGridController GetSuggGridBlockingStyles() { return (SuggestionGridController)suggGridBlockingStyles.Controller; }
        public SuggestionGridController GetSuggGridDuplicateStyles() { return (SuggestionGridController)suggGridDuplicateStyles.Controller; }

        public ISuggestionSummaryItemBuilder GetSummaryItemBuilder()
        {
            return new SuggestionSummaryItemBuilderWinForms();
        }

        public void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList)
        {
            gridSummary.SortableBind(iSummaryList.Cast<SuggestionSummaryItem>().ToList(), context);
        }

        public void InvokeAsync(Action action)
        {
            BeginInvoke(action);
        }

        #endregion

        #region ICloseView Members

        public void CloseForm() { }
        public void DisposeForm() { }
        public bool IsFormDisposed { get { return IsDisposed; } }
        public bool IsSomethingDisposed() { return tabControl.IsDisposed || gridSummary.IsDisposed; }

        #endregion

        #region UI Events
        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tabControl.SelectTab(this.tabSummary);
        }

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored while the form is not the active view, for header rows and for
            // any column other than the description link.
            if (!this.IsActivated) { return; }
            if (e.RowIndex < 0) { return; }
            if (e.ColumnIndex != this.colSummaryDescription.Index) { return; }
            var dataRow = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
            if (dataRow == null) { return; }
            this.tabControl.SelectTab(dataRow.TabPage);
        }

        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var linkColumn = this.gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (linkColumn != null)
            {
                var linkCell = (DataGridViewLinkCell)this.gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];
                linkCell.LinkColor = linkCell.Selected ? SystemColors.HighlightText : linkColumn.LinkColor;
                linkCell.VisitedLinkColor = linkCell.LinkColor;
            }
        }

        /// <summary>
        /// Switching tabs tells the controller which page and which histogram the new tab shows.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            CrawledPage page = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));

            HistoBucketCollection<CrawledPage> histoBucket = null;
            object tag = e.TabPage != null ? e.TabPage.Tag : null;
            if (tag is PerfSuggEnum)
            {
                RepDescr<PerfSuggEnum> rep = controller.Reports.Find(x => x.SuggEnum == (PerfSuggEnum)tag);
                if (rep != null) histoBucket = rep.HistoBucket;
            }
            controller.OnHistographSourceChanged(sender, new ItemEventArgs<HistoBucketCollection<CrawledPage>>(histoBucket));
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Tab changes are blocked while data loads, because the grids are not yet filled.
            e.Cancel = controller.LoadingData;
        }
        #endregion
	}
}
