using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Readability;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    partial class ReadabilityForm
    {
        private IContainer components = null;

        private TableLayoutPanel tableLayoutPanel;
        private Panel pnlTop;
        private DataGridViewEx grid;
        private Button btnCompute;
        private Panel pnlMiddle;
        private LinkLabel lnkCrawlOptions;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem miCopyURL;
        private ToolStripMenuItem miBrowseURL;
        private DataGridViewTextBoxColumn colURL;
        private DataGridViewTextBoxColumn colDetectedLanguage;
        private DataGridViewTextBoxColumn colIT_FleschVaccaFranchina1972;
        private DataGridViewTextBoxColumn colIT_FleschVaccaFranchina1986;
        private DataGridViewTextBoxColumn colIT_Gulpease;
        private DataGridViewTextBoxColumn colFR_KandelMoles;
        private DataGridViewTextBoxColumn colFR_Szigriszt;
        private DataGridViewTextBoxColumn colES_Huerta;
        private DataGridViewTextBoxColumn colES_Szigriszt;
        private DataGridViewTextBoxColumn colFRE;
        private DataGridViewTextBoxColumn colFleschKincaid;
        private DataGridViewTextBoxColumn colFog;
        private DataGridViewTextBoxColumn colSmog;
        private DataGridViewTextBoxColumn colARI;
        private DataGridViewTextBoxColumn colCLI;
        private DataGridViewTextBoxColumn colAvgReadLev;
        private DataGridViewTextBoxColumn colWords;
        private DataGridViewTextBoxColumn colSentences;
        private DataGridViewTextBoxColumn colLetters;
        private DataGridViewTextBoxColumn colTitle;
        private ReadabilityBasicOptions readabilityBasicOptions1;
        private ReadabilityOptions readabilityOptions1;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReadabilityForm));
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
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.pnlTop = new Panel();
            this.readabilityBasicOptions1 = new ReadabilityBasicOptions();
            this.lnkCrawlOptions = new LinkLabel();
            this.btnCompute = new Button();
            this.grid = new DataGridViewEx();
            this.colURL = new DataGridViewTextBoxColumn();
            this.colDetectedLanguage = new DataGridViewTextBoxColumn();
            this.colIT_FleschVaccaFranchina1972 = new DataGridViewTextBoxColumn();
            this.colIT_FleschVaccaFranchina1986 = new DataGridViewTextBoxColumn();
            this.colIT_Gulpease = new DataGridViewTextBoxColumn();
            this.colFR_KandelMoles = new DataGridViewTextBoxColumn();
            this.colFR_Szigriszt = new DataGridViewTextBoxColumn();
            this.colES_Huerta = new DataGridViewTextBoxColumn();
            this.colES_Szigriszt = new DataGridViewTextBoxColumn();
            this.colFRE = new DataGridViewTextBoxColumn();
            this.colFleschKincaid = new DataGridViewTextBoxColumn();
            this.colFog = new DataGridViewTextBoxColumn();
            this.colSmog = new DataGridViewTextBoxColumn();
            this.colARI = new DataGridViewTextBoxColumn();
            this.colCLI = new DataGridViewTextBoxColumn();
            this.colAvgReadLev = new DataGridViewTextBoxColumn();
            this.colWords = new DataGridViewTextBoxColumn();
            this.colSentences = new DataGridViewTextBoxColumn();
            this.colLetters = new DataGridViewTextBoxColumn();
            this.colTitle = new DataGridViewTextBoxColumn();
            this.pnlMiddle = new Panel();
            this.readabilityOptions1 = new ReadabilityOptions();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.miCopyURL = new ToolStripMenuItem();
            this.miBrowseURL = new ToolStripMenuItem();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.pnlMiddle.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.grid, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.pnlMiddle, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.readabilityBasicOptions1);
            this.pnlTop.Controls.Add(this.lnkCrawlOptions);
            this.pnlTop.Controls.Add(this.btnCompute);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // readabilityBasicOptions1
            // 
            resources.ApplyResources(this.readabilityBasicOptions1, "readabilityBasicOptions1");
            this.readabilityBasicOptions1.Name = "readabilityBasicOptions1";
            this.readabilityBasicOptions1.SelectedIndex = -1;
            this.readabilityBasicOptions1.XPathText = "";
            // 
            // lnkCrawlOptions
            // 
            resources.ApplyResources(this.lnkCrawlOptions, "lnkCrawlOptions");
            this.lnkCrawlOptions.Name = "lnkCrawlOptions";
            this.lnkCrawlOptions.TabStop = true;
            this.lnkCrawlOptions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCrawlOptions_LinkClicked);
            // 
            // btnCompute
            // 
            this.btnCompute.BackColor = Color.Lime;
            resources.ApplyResources(this.btnCompute, "btnCompute");
            this.btnCompute.Image = ImgResources.spectacles_16_img;
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.UseVisualStyleBackColor = false;
            this.btnCompute.Click += new System.EventHandler(this.btnCompute_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.colURL,
            this.colDetectedLanguage,
            this.colIT_FleschVaccaFranchina1972,
            this.colIT_FleschVaccaFranchina1986,
            this.colIT_Gulpease,
            this.colFR_KandelMoles,
            this.colFR_Szigriszt,
            this.colES_Huerta,
            this.colES_Szigriszt,
            this.colFRE,
            this.colFleschKincaid,
            this.colFog,
            this.colSmog,
            this.colARI,
            this.colCLI,
            this.colAvgReadLev,
            this.colWords,
            this.colSentences,
            this.colLetters,
            this.colTitle});
            resources.ApplyResources(this.grid, "grid");
            this.grid.EnableColumnsSelection = true;
            this.grid.MandatoryColumns = null;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowContextMenu = null;
            this.grid.ShowRowNumbers = true;
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            // 
            // colURL
            // 
            resources.ApplyResources(this.colURL, "colURL");
            this.colURL.Name = "colURL";
            this.colURL.ReadOnly = true;
            // 
            // colDetectedLanguage
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDetectedLanguage.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colDetectedLanguage, "colDetectedLanguage");
            this.colDetectedLanguage.Name = "colDetectedLanguage";
            this.colDetectedLanguage.ReadOnly = true;
            // 
            // colIT_FleschVaccaFranchina1972
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colIT_FleschVaccaFranchina1972.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colIT_FleschVaccaFranchina1972, "colIT_FleschVaccaFranchina1972");
            this.colIT_FleschVaccaFranchina1972.Name = "colIT_FleschVaccaFranchina1972";
            this.colIT_FleschVaccaFranchina1972.ReadOnly = true;
            // 
            // colIT_FleschVaccaFranchina1986
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colIT_FleschVaccaFranchina1986.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colIT_FleschVaccaFranchina1986, "colIT_FleschVaccaFranchina1986");
            this.colIT_FleschVaccaFranchina1986.Name = "colIT_FleschVaccaFranchina1986";
            this.colIT_FleschVaccaFranchina1986.ReadOnly = true;
            // 
            // colIT_Gulpease
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colIT_Gulpease.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colIT_Gulpease, "colIT_Gulpease");
            this.colIT_Gulpease.Name = "colIT_Gulpease";
            this.colIT_Gulpease.ReadOnly = true;
            // 
            // colFR_KandelMoles
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colFR_KandelMoles.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colFR_KandelMoles, "colFR_KandelMoles");
            this.colFR_KandelMoles.Name = "colFR_KandelMoles";
            this.colFR_KandelMoles.ReadOnly = true;
            // 
            // colFR_Szigriszt
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colFR_Szigriszt.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colFR_Szigriszt, "colFR_Szigriszt");
            this.colFR_Szigriszt.Name = "colFR_Szigriszt";
            this.colFR_Szigriszt.ReadOnly = true;
            // 
            // colES_Huerta
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colES_Huerta.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colES_Huerta, "colES_Huerta");
            this.colES_Huerta.Name = "colES_Huerta";
            this.colES_Huerta.ReadOnly = true;
            // 
            // colES_Szigriszt
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colES_Szigriszt.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colES_Szigriszt, "colES_Szigriszt");
            this.colES_Szigriszt.Name = "colES_Szigriszt";
            this.colES_Szigriszt.ReadOnly = true;
            // 
            // colFRE
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colFRE.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colFRE, "colFRE");
            this.colFRE.Name = "colFRE";
            this.colFRE.ReadOnly = true;
            // 
            // colFleschKincaid
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colFleschKincaid.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colFleschKincaid, "colFleschKincaid");
            this.colFleschKincaid.Name = "colFleschKincaid";
            this.colFleschKincaid.ReadOnly = true;
            // 
            // colFog
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colFog.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colFog, "colFog");
            this.colFog.Name = "colFog";
            this.colFog.ReadOnly = true;
            // 
            // colSmog
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colSmog.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.colSmog, "colSmog");
            this.colSmog.Name = "colSmog";
            this.colSmog.ReadOnly = true;
            // 
            // colARI
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colARI.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.colARI, "colARI");
            this.colARI.Name = "colARI";
            this.colARI.ReadOnly = true;
            // 
            // colCLI
            // 
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colCLI.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.colCLI, "colCLI");
            this.colCLI.Name = "colCLI";
            this.colCLI.ReadOnly = true;
            // 
            // colAvgReadLev
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colAvgReadLev.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colAvgReadLev, "colAvgReadLev");
            this.colAvgReadLev.Name = "colAvgReadLev";
            this.colAvgReadLev.ReadOnly = true;
            // 
            // colWords
            // 
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colWords.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colWords, "colWords");
            this.colWords.Name = "colWords";
            this.colWords.ReadOnly = true;
            // 
            // colSentences
            // 
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colSentences.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.colSentences, "colSentences");
            this.colSentences.Name = "colSentences";
            this.colSentences.ReadOnly = true;
            // 
            // colLetters
            // 
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colLetters.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.colLetters, "colLetters");
            this.colLetters.Name = "colLetters";
            this.colLetters.ReadOnly = true;
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // pnlMiddle
            // 
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMiddle.Controls.Add(this.readabilityOptions1);
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // readabilityOptions1
            // 
            this.readabilityOptions1.Colorize = true;
            resources.ApplyResources(this.readabilityOptions1, "readabilityOptions1");
            this.readabilityOptions1.Name = "readabilityOptions1";
            this.readabilityOptions1.PathFilter = "";
            this.readabilityOptions1.PathFilterSyntaxType_SelectedIndex = -1;
            this.readabilityOptions1.SelectedSyntaxType = default(PathFilterSyntaxType);
            this.readabilityOptions1.SkipEmptyElements = true;
            this.readabilityOptions1.SkipLessSentencesThan = false;
            this.readabilityOptions1.SkipLessSentencesThan_Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.readabilityOptions1.SkipLessWordsThan = false;
            this.readabilityOptions1.SkipLessWordsThan_Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.readabilityOptions1.SkipNoIndex = true;
            this.readabilityOptions1.SkipNonCanonical = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.miCopyURL,
            this.miBrowseURL});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miCopyURL
            // 
            this.miCopyURL.Name = "miCopyURL";
            resources.ApplyResources(this.miCopyURL, "miCopyURL");
            this.miCopyURL.Click += new System.EventHandler(this.miCopyURL_Click);
            // 
            // miBrowseURL
            // 
            this.miBrowseURL.Name = "miBrowseURL";
            resources.ApplyResources(this.miBrowseURL, "miBrowseURL");
            this.miBrowseURL.Click += new System.EventHandler(this.miBrowseURL_Click);
            // 
            // ReadabilityForm
            // 
            this.AcceptButton = this.btnCompute;
            this.AutoHideRightPanes = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ReadabilityForm";
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            this.pnlMiddle.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
