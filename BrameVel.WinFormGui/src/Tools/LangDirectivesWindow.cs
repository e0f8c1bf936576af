/*
 * Tool window that shows one grid row per page, with its declared and detected language settings,
 * and a read-only box showing the page URL. Its controller is attached through the IView
 * Controller property. Each time the window is entered, it asks the controller to load content,
 * and the data comes back through BindList and DisplayPageUrl. Language-code cells are shown as
 * readable names by asking the controller during cell formatting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Tools
{

    public class LangDirectivesWindow: ToolWindow, ILangDirectivesWindowView, Forms.IView
    {
        /// <summary>
        /// Must be assigned through Controller before the window is entered or the grid formats any
        /// cell; both paths dereference it without a check.
        /// </summary>
        LangDirectivesWindowController controller = null;
        public LangDirectivesWindow()
        {
            this.InitializeComponent();
            dataGrid.AutoGenerateColumns = false;
            // Set after InitializeComponent, which assigns null to MandatoryColumns; setting it
            // earlier would be overwritten.
            dataGrid.MandatoryColumns = new List<object>() { colSelfReferringHrefLang, colHtmlLanguage, colMetaLanguage, colHttpLanguage, colDetectedLanguageTitle, colDetectedLanguageDescription, colDetectedLanguageContent, colContentSample };
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGrid_CellFormatting);
            this.Enter += new EventHandler(LangDirectivesWindow_Enter);

            this.Icon = ImgResources.languages;

            this.colSelfReferringHrefLang.Tag = "LangDirectives_colSelfReferringHrefLang";
            this.colHtmlLanguage.Tag = "LangDirectives_colHtmlLanguage";
            this.colMetaLanguage.Tag = "LangDirectives_colMetaLanguage";
            this.colHttpLanguage.Tag = "LangDirectives_colHttpLanguage";
            this.colDetectedLanguageTitle.Tag = "LangDirectives_colDetectedLanguageTitle";
            this.colDetectedLanguageDescription.Tag = "LangDirectives_colDetectedLanguageDescription";
            this.colDetectedLanguageContent.Tag = "LangDirectives_colDetectedLanguageContent";
            this.colContentSample.Tag = "LangDirectives_colContentSample";          
            
        }


        public bool IsSomethingDisposed()
        {
            return dataGrid.IsDisposed;
        }


        public bool IsToolVisible()
        {
            return TabToolsOrchestrator.CurrentBottomTool == this;
        }


        /// <summary>
        /// Content is reloaded on every Enter, not just once, so the grid follows whatever the
        /// controller currently supplies.
        /// </summary>
        private void LangDirectivesWindow_Enter(object sender, EventArgs e)
        {
            this.controller.LoadContent();
        }

        public void BindList(List<HRefLangHolder> list)
        {
            dataGrid.SortableBind<HRefLangHolder>(list, null);
        }


        /// <summary>
        /// Negative row or column indexes belong to header cells and are skipped.
        /// </summary>
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // All language-code columns except the content sample are translated; the sample is
            // free text.
            if (e.ColumnIndex == this.colSelfReferringHrefLang.Index 
                || e.ColumnIndex == this.colHtmlLanguage.Index 
                || e.ColumnIndex == this.colHttpLanguage.Index 
                || e.ColumnIndex == this.colMetaLanguage.Index
                || e.ColumnIndex == this.colDetectedLanguageTitle.Index
                || e.ColumnIndex == this.colDetectedLanguageDescription.Index
                || e.ColumnIndex == this.colDetectedLanguageContent.Index
                )
            {
                string code = e.Value as string;
                if (!string.IsNullOrEmpty(code))
                {
                    string langName = controller.GetLanguageName(code);
                    if (langName != null)
                    {
                        // Only when the controller knows a name is the raw code replaced; for
                        // example, a code with no known name stays shown as the code.
                        // FormattingApplied tells the grid the value is final.
                        e.Value = langName;
                        e.FormattingApplied = true;
                    }
                }
            }
        }


        #region IView
        public Forms.IController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                // The cast throws InvalidCastException if any other controller type is assigned.
                this.controller = (LangDirectivesWindowController)value;
            }
        }

        #endregion


        private void tsLblPageUrl_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void tsTxtPageUrl_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_PageUrl();
        }
        public void DisplayPageUrl(string pageUrlTxt)
        {
            SafeGui.SetToolStripItemText(this, tsTxtPageUrl, pageUrlTxt);
        }

        /// <summary>
        /// Disposes designer-created components before the base window cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private DataGridViewEx dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripLabel tsLblPageUrl;
        private DataGridViewTextBoxColumn colSelfReferringHrefLang;
        private DataGridViewTextBoxColumn colHtmlLanguage;
        private DataGridViewTextBoxColumn colMetaLanguage;
        private DataGridViewTextBoxColumn colHttpLanguage;
        private DataGridViewTextBoxColumn colDetectedLanguageTitle;
        private DataGridViewTextBoxColumn colDetectedLanguageDescription;
        private DataGridViewTextBoxColumn colDetectedLanguageContent;
        private DataGridViewTextBoxColumn colContentSample;
        private ToolStripSpringTextBox tsTxtPageUrl;
        private IContainer components = null;

        /// <summary>
        /// Each column's DataPropertyName binds it to the HRefLangHolder property of the same name.
        /// All language columns are centred, while the content sample keeps the default alignment.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LangDirectivesWindow));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.dataGrid = new DataGridViewEx();
            this.colSelfReferringHrefLang = new DataGridViewTextBoxColumn();
            this.colHtmlLanguage = new DataGridViewTextBoxColumn();
            this.colMetaLanguage = new DataGridViewTextBoxColumn();
            this.colHttpLanguage = new DataGridViewTextBoxColumn();
            this.colDetectedLanguageTitle = new DataGridViewTextBoxColumn();
            this.colDetectedLanguageDescription = new DataGridViewTextBoxColumn();
            this.colDetectedLanguageContent = new DataGridViewTextBoxColumn();
            this.colContentSample = new DataGridViewTextBoxColumn();
            this.toolStrip1 = new ToolStrip();
            this.tsLblPageUrl = new ToolStripLabel();
            this.tsTxtPageUrl = new ToolStripSpringTextBox();
            ((ISupportInitialize)(this.dataGrid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.colSelfReferringHrefLang,
            this.colHtmlLanguage,
            this.colMetaLanguage,
            this.colHttpLanguage,
            this.colDetectedLanguageTitle,
            this.colDetectedLanguageDescription,
            this.colDetectedLanguageContent,
            this.colContentSample});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowContextMenu = null;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid.ShowRowNumbers = false;
            // 
            // colSelfReferringHrefLang
            // 
            this.colSelfReferringHrefLang.DataPropertyName = "SelfReferringLanguage";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colSelfReferringHrefLang.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colSelfReferringHrefLang, "colSelfReferringHrefLang");
            this.colSelfReferringHrefLang.Name = "colSelfReferringHrefLang";
            // 
            // colHtmlLanguage
            // 
            this.colHtmlLanguage.DataPropertyName = "HtmlLanguage";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colHtmlLanguage.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colHtmlLanguage, "colHtmlLanguage");
            this.colHtmlLanguage.Name = "colHtmlLanguage";
            // 
            // colMetaLanguage
            // 
            this.colMetaLanguage.DataPropertyName = "MetaLanguage";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colMetaLanguage.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colMetaLanguage, "colMetaLanguage");
            this.colMetaLanguage.Name = "colMetaLanguage";
            // 
            // colHttpLanguage
            // 
            this.colHttpLanguage.DataPropertyName = "HttpLanguage";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colHttpLanguage.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colHttpLanguage, "colHttpLanguage");
            this.colHttpLanguage.Name = "colHttpLanguage";
            // 
            // colDetectedLanguageTitle
            // 
            this.colDetectedLanguageTitle.DataPropertyName = "DetectedLanguageTitle";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDetectedLanguageTitle.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colDetectedLanguageTitle, "colDetectedLanguageTitle");
            this.colDetectedLanguageTitle.Name = "colDetectedLanguageTitle";
            // 
            // colDetectedLanguageDescription
            // 
            this.colDetectedLanguageDescription.DataPropertyName = "DetectedLanguageDescription";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDetectedLanguageDescription.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colDetectedLanguageDescription, "colDetectedLanguageDescription");
            this.colDetectedLanguageDescription.Name = "colDetectedLanguageDescription";
            // 
            // colDetectedLanguageContent
            // 
            this.colDetectedLanguageContent.DataPropertyName = "DetectedLanguageContent";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDetectedLanguageContent.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colDetectedLanguageContent, "colDetectedLanguageContent");
            this.colDetectedLanguageContent.Name = "colDetectedLanguageContent";
            // 
            // colContentSample
            // 
            this.colContentSample.DataPropertyName = "ContentSample";
            resources.ApplyResources(this.colContentSample, "colContentSample");
            this.colContentSample.Name = "colContentSample";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsLblPageUrl,
            this.tsTxtPageUrl});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsLblPageUrl
            // 
            this.tsLblPageUrl.Name = "tsLblPageUrl";
            resources.ApplyResources(this.tsLblPageUrl, "tsLblPageUrl");
            this.tsLblPageUrl.Click += new EventHandler(this.tsLblPageUrl_Click);
            // 
            // tsTxtPageUrl
            // 
            this.tsTxtPageUrl.Name = "tsTxtPageUrl";
            this.tsTxtPageUrl.ReadOnly = true;
            resources.ApplyResources(this.tsTxtPageUrl, "tsTxtPageUrl");
            this.tsTxtPageUrl.Click += new EventHandler(this.tsTxtPageUrl_Click);
            // 
            // LangDirectivesWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.dataGrid);
            this.Name = "LangDirectivesWindow";
            ((ISupportInitialize)(this.dataGrid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
