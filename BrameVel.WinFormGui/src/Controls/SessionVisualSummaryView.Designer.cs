namespace BrameVel.WinFormGui.Controls
{
    partial class SessionVisualSummaryView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionVisualSummaryView));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabStatusCodes = new System.Windows.Forms.TabPage();
            this.pie = new PieChartViewer();
            this.tabCrawlDepth = new System.Windows.Forms.TabPage();
            this.toolStripLinkDepth = new System.Windows.Forms.ToolStrip();
            this.tsLblMeanDepth = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtMeanDepth = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblMedianDepth = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtMedianDepth = new System.Windows.Forms.ToolStripTextBox();
            this.histoGraphDepth = new HistogramGraphWrapper();
            this.tabDownloadTime = new System.Windows.Forms.TabPage();
            this.toolStripDownloadTime = new System.Windows.Forms.ToolStrip();
            this.tsLblMeanTime = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtMeanTime = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblMedianTime = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtMedianTime = new System.Windows.Forms.ToolStripTextBox();
            this.histoGraphTime = new HistogramGraphWrapper();
            this.tabCrawlOptions = new System.Windows.Forms.TabPage();
            this.crawlOptionsView = new CrawlOptionsView();
            this.tabControl.SuspendLayout();
            this.tabStatusCodes.SuspendLayout();
            this.tabCrawlDepth.SuspendLayout();
            this.toolStripLinkDepth.SuspendLayout();
            this.tabDownloadTime.SuspendLayout();
            this.toolStripDownloadTime.SuspendLayout();
            this.tabCrawlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabStatusCodes);
            this.tabControl.Controls.Add(this.tabCrawlDepth);
            this.tabControl.Controls.Add(this.tabDownloadTime);
            this.tabControl.Controls.Add(this.tabCrawlOptions);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabStatusCodes
            // 
            this.tabStatusCodes.Controls.Add(this.pie);
            resources.ApplyResources(this.tabStatusCodes, "tabStatusCodes");
            this.tabStatusCodes.Name = "tabStatusCodes";
            this.tabStatusCodes.UseVisualStyleBackColor = true;
            // 
            // pie
            // 
            resources.ApplyResources(this.pie, "pie");
            this.pie.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pie.LegendPosition = LegendPositionEnum.Top;
            this.pie.MinDistanceFromBorder = 0;
            this.pie.Name = "pie";
            this.pie.NavigateEnabled = false;
            this.pie.NormalizedDistanceFromBorder = 0.2F;
            this.pie.ShowLegend = true;
            this.pie.ShowTotal = false;
            this.pie.Title = null;
            this.pie.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.pie.UseValues = false;
            // 
            // tabCrawlDepth
            // 
            this.tabCrawlDepth.Controls.Add(this.toolStripLinkDepth);
            this.tabCrawlDepth.Controls.Add(this.histoGraphDepth);
            resources.ApplyResources(this.tabCrawlDepth, "tabCrawlDepth");
            this.tabCrawlDepth.Name = "tabCrawlDepth";
            this.tabCrawlDepth.UseVisualStyleBackColor = true;
            // 
            // toolStripLinkDepth
            // 
            resources.ApplyResources(this.toolStripLinkDepth, "toolStripLinkDepth");
            this.toolStripLinkDepth.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLinkDepth.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblMeanDepth,
            this.tsTxtMeanDepth,
            this.toolStripSeparator1,
            this.tsLblMedianDepth,
            this.tsTxtMedianDepth});
            this.toolStripLinkDepth.Name = "toolStripLinkDepth";
            // 
            // tsLblMeanDepth
            // 
            this.tsLblMeanDepth.Name = "tsLblMeanDepth";
            resources.ApplyResources(this.tsLblMeanDepth, "tsLblMeanDepth");
            // 
            // tsTxtMeanDepth
            // 
            this.tsTxtMeanDepth.Name = "tsTxtMeanDepth";
            this.tsTxtMeanDepth.ReadOnly = true;
            resources.ApplyResources(this.tsTxtMeanDepth, "tsTxtMeanDepth");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblMedianDepth
            // 
            this.tsLblMedianDepth.Name = "tsLblMedianDepth";
            resources.ApplyResources(this.tsLblMedianDepth, "tsLblMedianDepth");
            // 
            // tsTxtMedianDepth
            // 
            this.tsTxtMedianDepth.Name = "tsTxtMedianDepth";
            this.tsTxtMedianDepth.ReadOnly = true;
            resources.ApplyResources(this.tsTxtMedianDepth, "tsTxtMedianDepth");
            // 
            // histoGraphDepth
            // 
            resources.ApplyResources(this.histoGraphDepth, "histoGraphDepth");
            this.histoGraphDepth.CenterXAxis = false;
            this.histoGraphDepth.Mode = HistogramGraph2.MouseMode.Zoom;
            this.histoGraphDepth.Name = "histoGraphDepth";
            this.histoGraphDepth.NavigateEnabled = false;
            this.histoGraphDepth.NoGraphAvailable = null;
            this.histoGraphDepth.SelectedBarIndex = -1;
            this.histoGraphDepth.ShowBorder = false;
            this.histoGraphDepth.Type = HistogramGraph2.ChartType.Cylinders3D;
            // 
            // tabDownloadTime
            // 
            this.tabDownloadTime.Controls.Add(this.toolStripDownloadTime);
            this.tabDownloadTime.Controls.Add(this.histoGraphTime);
            resources.ApplyResources(this.tabDownloadTime, "tabDownloadTime");
            this.tabDownloadTime.Name = "tabDownloadTime";
            this.tabDownloadTime.UseVisualStyleBackColor = true;
            // 
            // toolStripDownloadTime
            // 
            resources.ApplyResources(this.toolStripDownloadTime, "toolStripDownloadTime");
            this.toolStripDownloadTime.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDownloadTime.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblMeanTime,
            this.tsTxtMeanTime,
            this.toolStripSeparator2,
            this.tsLblMedianTime,
            this.tsTxtMedianTime});
            this.toolStripDownloadTime.Name = "toolStripDownloadTime";
            // 
            // tsLblMeanTime
            // 
            this.tsLblMeanTime.Name = "tsLblMeanTime";
            resources.ApplyResources(this.tsLblMeanTime, "tsLblMeanTime");
            // 
            // tsTxtMeanTime
            // 
            this.tsTxtMeanTime.Name = "tsTxtMeanTime";
            this.tsTxtMeanTime.ReadOnly = true;
            resources.ApplyResources(this.tsTxtMeanTime, "tsTxtMeanTime");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsLblMedianTime
            // 
            this.tsLblMedianTime.Name = "tsLblMedianTime";
            resources.ApplyResources(this.tsLblMedianTime, "tsLblMedianTime");
            // 
            // tsTxtMedianTime
            // 
            this.tsTxtMedianTime.Name = "tsTxtMedianTime";
            this.tsTxtMedianTime.ReadOnly = true;
            resources.ApplyResources(this.tsTxtMedianTime, "tsTxtMedianTime");
            // 
            // histoGraphTime
            // 
            resources.ApplyResources(this.histoGraphTime, "histoGraphTime");
            this.histoGraphTime.CenterXAxis = false;
            this.histoGraphTime.Mode = HistogramGraph2.MouseMode.Zoom;
            this.histoGraphTime.Name = "histoGraphTime";
            this.histoGraphTime.NavigateEnabled = false;
            this.histoGraphTime.NoGraphAvailable = null;
            this.histoGraphTime.SelectedBarIndex = -1;
            this.histoGraphTime.ShowBorder = false;
            this.histoGraphTime.Type = HistogramGraph2.ChartType.Cylinders3D;
            // 
            // tabCrawlOptions
            // 
            this.tabCrawlOptions.Controls.Add(this.crawlOptionsView);
            resources.ApplyResources(this.tabCrawlOptions, "tabCrawlOptions");
            this.tabCrawlOptions.Name = "tabCrawlOptions";
            this.tabCrawlOptions.UseVisualStyleBackColor = true;
            // 
            // crawlOptionsView
            // 
            resources.ApplyResources(this.crawlOptionsView, "crawlOptionsView");
            this.crawlOptionsView.Name = "crawlOptionsView";
            // 
            // SessionVisualSummaryView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "SessionVisualSummaryView";
            this.tabControl.ResumeLayout(false);
            this.tabStatusCodes.ResumeLayout(false);
            this.tabCrawlDepth.ResumeLayout(false);
            this.tabCrawlDepth.PerformLayout();
            this.toolStripLinkDepth.ResumeLayout(false);
            this.toolStripLinkDepth.PerformLayout();
            this.tabDownloadTime.ResumeLayout(false);
            this.tabDownloadTime.PerformLayout();
            this.toolStripDownloadTime.ResumeLayout(false);
            this.toolStripDownloadTime.PerformLayout();
            this.tabCrawlOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabStatusCodes;
        private System.Windows.Forms.TabPage tabCrawlDepth;
        private System.Windows.Forms.TabPage tabDownloadTime;
        private HistogramGraphWrapper histoGraphDepth;
        private HistogramGraphWrapper histoGraphTime;
        private PieChartViewer pie;
        private System.Windows.Forms.TabPage tabCrawlOptions;
        private CrawlOptionsView crawlOptionsView;
        private System.Windows.Forms.ToolStrip toolStripLinkDepth;
        private System.Windows.Forms.ToolStripLabel tsLblMeanDepth;
        private System.Windows.Forms.ToolStripTextBox tsTxtMeanDepth;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLblMedianDepth;
        private System.Windows.Forms.ToolStripTextBox tsTxtMedianDepth;
        private System.Windows.Forms.ToolStrip toolStripDownloadTime;
        private System.Windows.Forms.ToolStripLabel tsLblMeanTime;
        private System.Windows.Forms.ToolStripTextBox tsTxtMeanTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tsLblMedianTime;
        private System.Windows.Forms.ToolStripTextBox tsTxtMedianTime;
    }
}
