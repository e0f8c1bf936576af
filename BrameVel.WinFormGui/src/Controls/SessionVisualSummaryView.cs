/*
 * A user control that shows crawl progress on four tabs: a pie of response status classes,
 * histograms of link depth and download time with their mean and median, and the crawl options.
 * Fill takes one progress snapshot and fills the pie and both histograms from it. FillCrawlOptions
 * hands the session to the options view. Every click on a tab, chart, label or value box goes to
 * the controller, which raises a help event. HelpPrefix lives only in the controller, and the
 * view's property reads and writes it there.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.BL;
using Histogram = BrameVel.BL.Histogram;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;

namespace BrameVel.WinFormGui.Controls
{
    public partial class SessionVisualSummaryView : UserControl, ISessionVisualSummaryView
    {
        #region Private fields
        SessionVisualSummaryController controller;
        #endregion

        #region Constructors
        public SessionVisualSummaryView()
        {
            InitializeComponent();
            pie.VerticallyAlignLabels = false;
            // Under Mono a tool strip sizes a text box to its text and never widens the box again,
            // so a value box laid out while still empty stays without width: each gets a least one.
            foreach (ToolStripTextBox box in new[] { tsTxtMeanDepth, tsTxtMedianDepth, tsTxtMeanTime, tsTxtMedianTime })
                box.TextBox.MinimumSize = new Size(50, 0);

            // The controller is created after InitializeComponent, so the controls exist before
            // their handlers are attached.
            controller = new SessionVisualSummaryController(this);
            tabControl.Click += new EventHandler(TabControl_Click);
            pie.Click += new EventHandler(Pie_Click);
            histoGraphDepth.Click += new EventHandler(HistoGraphDepth_Click);
            tsLblMeanDepth.Click += new EventHandler(TsLblMeanDepth_Click);
            // A label and its value box both lead to the same help key.
            tsTxtMeanDepth.Click += new EventHandler(TsTxtMeanDepth_Click);
            tsLblMedianDepth.Click += new EventHandler(TsLblMedianDepth_Click);
            tsTxtMedianDepth.Click += new EventHandler(TsTxtMedianDepth_Click);
            histoGraphTime.Click += new EventHandler(HistoGraphTime_Click);
            tsLblMeanTime.Click += new EventHandler(TsLblMeanTime_Click);
            tsTxtMeanTime.Click += new EventHandler(TsTxtMeanTime_Click);
            tsLblMedianTime.Click += new EventHandler(TsLblMedianTime_Click);
            tsTxtMedianTime.Click += new EventHandler(TsTxtMedianTime_Click);

            // Hacerlo más llevadero
            histoGraphDepth.ShowBorder = false;
            histoGraphTime.ShowBorder = false;
            pie.ShowBorder = false;
        }
        #endregion

        #region Public methods
        public string HelpPrefix
        {
            get
            {
                return controller.HelpPrefix;
            }
            set
            {
                controller.HelpPrefix = value;
            }
        }

        #region Click-related events
        void TabControl_Click(object sender, EventArgs e)
        {
            controller.TabControl_Click(tabControl.SelectedIndex);
        }

        void Pie_Click(object sender, EventArgs e)
        {
            controller.TabStatusCodes_Click();
        }

        void HistoGraphDepth_Click(object sender, EventArgs e)
        {
            controller.TabCrawlDepth_Click();
        }

        void TsLblMeanDepth_Click(object sender, EventArgs e)
        {
            controller.MeanDepth_Click();
        }

        void TsTxtMeanDepth_Click(object sender, EventArgs e)
        {
            controller.MeanDepth_Click();
        }

        void TsLblMedianDepth_Click(object sender, EventArgs e)
        {
            controller.MedianDepth_Click();
        }

        void TsTxtMedianDepth_Click(object sender, EventArgs e)
        {
            controller.MedianDepth_Click();
        }

        void HistoGraphTime_Click(object sender, EventArgs e)
        {
            controller.TabDownloadTime_Click();
        }

        void TsLblMeanTime_Click(object sender, EventArgs e)
        {
            controller.MeanTime_Click();
        }

        void TsTxtMeanTime_Click(object sender, EventArgs e)
        {
            controller.MeanTime_Click();
        }

        void TsLblMedianTime_Click(object sender, EventArgs e)
        {
            controller.MedianTime_Click();
        }

        void TsTxtMedianTime_Click(object sender, EventArgs e)
        {
            controller.MedianTime_Click();
        }
        #endregion

        #region ISessionVisualSummaryView Members
        /// <summary>
        /// Rellena el TextBlock con las opciones de indexación de la sesión (navegación por el sitio web)
        /// </summary>
        /// <param name="crawlSession"></param>
        public void FillCrawlOptions(CrawlingSession crawlSession)
        {
            crawlOptionsView.PopulateFieldsThreadSafe(crawlSession);
        }

        /// <summary>
        /// Zero or negative counts add no slice. The "%" format multiplies by 100, so a fraction of
        /// 0.25 shows as "25%", with at most two decimals in the current culture.
        /// </summary>
        static void AddSlice(PieChartViewer pie, int value, Color color1, string label, int total)
        {
            if (value <= 0)
                return;
            decimal perc = SuggestionsHelper.GetPerc(value, total);
            string labelCompleted = string.Format(CultureInfo.CurrentCulture, "{0}: {1} ({2:0.##%})", label, value, perc);
            pie.AddPieSlice(value, color1, labelCompleted);
        }
        public void Fill(CrawlProgressChangedEventArgs status)
        {
            // The pie uses the status counters, and each histogram uses its own bucket collection
            // from the same snapshot.
            FillChart(status.PageStatusCounters);
            FillHistoDepth(status.HistoBucketCollectionDepth);
            FillHistoTime(status.HistoBucketCollectionTime);
        }       

        
        private void FillChart(PageStatusCounters psc)
        {
            this.pie.Visible = true;

            // With no pages, no slice is added and the chart is only repainted. This also keeps
            // AddSlice from running with a total of zero.
            if (psc.Total == 0)
            {
                pie.Invalidate();
            }
            else
            {
                // The five classes are green, blue, red, orange and gray.
                AddSlice(pie, psc.Status2xx, Color.Green, Strings.StatusCounters_2xx, psc.Total);
                AddSlice(pie, psc.Status3xx, Color.Blue, Strings.StatusCounters_3xx, psc.Total);
                AddSlice(pie, psc.Status4xx, Color.Red, Strings.StatusCounters_4xx, psc.Total);
                AddSlice(pie, psc.Status5xx, Color.Orange, Strings.StatusCounters_5xx, psc.Total);
                AddSlice(pie, psc.Other, Color.Gray, Strings.StatusCounters_Others, psc.Total);
                pie.Refresh();
            }
        }


        private void FillHistoDepth(Histogram.HistoBucketCollection<CrawledPage> histoBucketCollectionDepth)
        {
            FillHisto(histoGraphDepth, tsTxtMeanDepth, tsTxtMedianDepth, histoBucketCollectionDepth);
        }

        private void FillHistoTime(Histogram.HistoBucketCollection<CrawledPage> histoBucketCollectionTime)
        {
            FillHisto(histoGraphTime, tsTxtMeanTime, tsTxtMedianTime, histoBucketCollectionTime);
        }

        static void FillHisto(HistogramGraphWrapper histogramGraph, ToolStripTextBox txtMean, ToolStripTextBox txtMedian, Histogram.HistoBucketCollection<CrawledPage> histoBucketCollection)
        {
            // If either value box is already disposed, the whole update, graph included, is
            // skipped.
            if (txtMean.IsDisposed || txtMedian.IsDisposed)
                return;

            histogramGraph.DisplayData<CrawledPage>(histoBucketCollection);

            // "N1" gives one decimal with group separators, so 1234.56 shows as "1,234.6" in an
            // English culture.
            txtMean.Text = histoBucketCollection.Mean.ToString("N1", CultureInfo.CurrentCulture);
            txtMedian.Text = histoBucketCollection.Median.ToString("N1", CultureInfo.CurrentCulture);
        }
        #endregion
        #endregion
    }
}
