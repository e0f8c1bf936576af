/*
 * Shows a histogram of crawled pages together with the mean, median and element count of the
 * values behind it. HistogramWindow is a passive view. Its controller pushes a
 * HistoBucketCollection into the graph and the three figures into read-only boxes, or calls
 * ClearAll to blank everything. Loading is requested from the controller each time the window is
 * entered. Clicks on any label, box or the graph raise a help event for that field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.Histogram;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using System.Globalization;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    public class HistogramWindow : ToolWindow, IHistogramWindowView, IView
    {
        #region Component Designer generated code
        private IContainer components = null;
        /// <summary>
        /// Assigned through the Controller property; OnEnter and every click handler call it, so it
        /// must be set before the window gets focus or a click.
        /// </summary>
        private HistogramWindowController controller;
        private HistogramGraphWrapper histogramGraph;
        private Label lblMean;
        private TextBox txtMean;
        private TextBox txtMedian;
        private Label lblMedian;
        private TextBox txtElements;
        private Label lblElements;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HistogramWindow));
            histogramGraph = new HistogramGraphWrapper();
            lblMean = new Label();
            txtMean = new TextBox();
            txtMedian = new TextBox();
            lblMedian = new Label();
            txtElements = new TextBox();
            lblElements = new Label();
            this.SuspendLayout();
            // 
            // histogramGraph
            // 
            resources.ApplyResources(histogramGraph, "histogramGraph");
            histogramGraph.Name = "histogramGraph";
            histogramGraph.NoGraphAvailable = null;
            histogramGraph.Click += histogramGraph_Click;
            // 
            // lblMean
            // 
            resources.ApplyResources(lblMean, "lblMean");
            lblMean.Name = "lblMean";
            lblMean.Click += lblMean_Click;
            // 
            // txtMean
            // 
            resources.ApplyResources(txtMean, "txtMean");
            txtMean.Name = "txtMean";
            txtMean.ReadOnly = true;
            txtMean.Click += txtMean_Click;
            // 
            // txtMedian
            // 
            resources.ApplyResources(txtMedian, "txtMedian");
            txtMedian.Name = "txtMedian";
            txtMedian.ReadOnly = true;
            txtMedian.Click += txtMedian_Click;
            // 
            // lblMedian
            // 
            resources.ApplyResources(lblMedian, "lblMedian");
            lblMedian.Name = "lblMedian";
            lblMedian.Click += lblMedian_Click;
            // 
            // txtElements
            // 
            resources.ApplyResources(txtElements, "txtElements");
            txtElements.Name = "txtElements";
            txtElements.ReadOnly = true;
            txtElements.Click += txtElements_Click;
            // 
            // lblElements
            // 
            resources.ApplyResources(lblElements, "lblElements");
            lblElements.Name = "lblElements";
            lblElements.Click += lblElements_Click;
            // 
            // HistogramWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(txtElements);
            this.Controls.Add(lblElements);
            this.Controls.Add(txtMedian);
            this.Controls.Add(lblMedian);
            this.Controls.Add(txtMean);
            this.Controls.Add(lblMean);
            this.Controls.Add(histogramGraph);
            this.Name = "HistogramWindow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public HistogramWindow()
        {
            InitializeComponent();
            Icon = ImgResources.histogram_16x16;
            // The no-data text comes from the localized strings and is applied again in
            // RefreshLocalizedContent.
            histogramGraph.NoGraphAvailable = Strings.NoHistogramAvailableForThisView;
            histogramGraph.ShowBorder = false;
            histogramGraph.SelectedBarIndexChanged += HistogramGraph_SelectedBarIndexChanged;
        }

        private void HistogramGraph_SelectedBarIndexChanged(object sender, SelectedBarIndexChangedEventArgs e)
        {
        }

        /// <summary>
        /// On a language change the no-graph text is read again and the graph repainted, so an
        /// empty graph shows the message in the new language.
        /// </summary>
        protected override void RefreshLocalizedContent()
        {
            base.RefreshLocalizedContent();
            histogramGraph.NoGraphAvailable = Strings.NoHistogramAvailableForThisView;
            histogramGraph.Refresh();
        }

        public bool IsToolVisible()
        {
            // True only while this window is the current bottom tool of TabToolsOrchestrator.
            return ReferenceEquals(TabToolsOrchestrator.CurrentBottomTool, this);
        }

        protected override void OnEnter(EventArgs e)
        {
            // The controller loads before base.OnEnter raises the Enter event.
            controller.LoadContent();
            base.OnEnter(e);
        }

        public void DisplayGraph(HistoBucketCollection<CrawledPage> histoBucketCollection)
        {
            histogramGraph.DisplayData(histoBucketCollection);
        }

        public void DisplayElementsMean(double mean)
        {
            // N1 gives one decimal with the current culture's separators: 1234.56 shows as 1,234.6
            // under en-US.
            txtMean.Text = mean.ToString("N1", CultureInfo.CurrentCulture);
        }

        public void DisplayElementsMedian(double median)
        {
            txtMedian.Text = median.ToString("N1", CultureInfo.CurrentCulture);
        }

        public void DisplayElementsCount(int elCount)
        {
            txtElements.Text = elCount.ToString(CultureInfo.CurrentCulture);
        }

        public void ClearAll()
        {
            // Puts the graph into its no-histogram state and empties the three boxes.
            histogramGraph.NoHistogramAvailable();
            txtMean.Text = string.Empty;
            txtMedian.Text = string.Empty;
            txtElements.Text = string.Empty;
        }

        #region ICloseView Members

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get { return IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return histogramGraph.IsDisposed;
        }

        #endregion

        #region IView Members

        public IController Controller
        {
            get { return this.controller; }
            // Any other IController type throws InvalidCastException here.
            set { this.controller = (HistogramWindowController)value; }
        }

        #endregion

        private void lblElements_Click(object sender, EventArgs e)
        {
            // The label and the box of each figure raise the same help key through the controller.
            controller.RaiseVSSHelpEvent_Elements();
        }

        private void txtElements_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Elements();
        }

        private void lblMean_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Mean();
        }

        private void txtMean_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Mean();
        }

        private void lblMedian_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Median();
        }

        private void txtMedian_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Median();
        }

        private void histogramGraph_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Graph();
        }
    }

}
