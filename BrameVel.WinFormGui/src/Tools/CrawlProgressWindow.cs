/*
 * Displays live crawl counters and a session summary in a right-docked tool window, and serves as
 * the view for CrawlProgressWindowController. The controller attaches itself through the
 * Controller property and sets the help prefix. It then passes in the crawl options and, for each
 * progress report, the event data together with a simulated search-engine time that it computes.
 * Each report is handed to the UI synchronization context, where every counter box is rewritten
 * and the summary control is refilled only when the page total has grown. Clicking any label or
 * its value box asks the controller to raise the matching help topic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using System.Globalization;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools
{
    using BrameVel.WinFormGui.Forms;

    public partial class CrawlProgressWindow : ToolWindow, ICrawlProgressWindowView, ICloseView
    {
        #region Fields

        /// <summary>
        /// Assigned through the Controller setter while the controller is being constructed, and
        /// null before that; the update path and the click handlers dereference it without
        /// checking.
        /// </summary>
        private CrawlProgressWindowController controller;
        private Color foreColor;
        private Color alertColor;
        #endregion

        #region Constructors

        public CrawlProgressWindow()
        {
            InitializeComponent();

            Icon = Images.ImgResources.PlayHS;
            // Captures the designer's text colour before any update, so the crawl delay box can be
            // switched back to it when the delay returns to zero.
            foreColor = txtCrawlDelay.ForeColor;
            alertColor = Color.Red;
        }

        #endregion


        private void Instance_LanguageChanged(Object sender, EventArgs e)
        {            
        }




        void ICrawlProgressWindowView.FillCrawlOptions(CrawlingSession crawlSession)
        {
            sessionVisualSummary.FillCrawlOptions(crawlSession);
        }

        /// <summary>
        /// Called by the controller on each progress report; the work goes to
        /// SynchronizationContextTrait.SafePost with SafeGui.UIContext, so the controls are updated
        /// from that context rather than directly by the caller.
        /// </summary>
        void ICrawlProgressWindowView.SetProgress(CrawlProgressChangedEventArgs e, TimeSpan simTime)
        {
            SynchronizationContextTrait.SafePost(SafeGui.UIContext, obj =>
            {
                UpdateCounterFields(e.TimeDescriptor, simTime);

                    // The summary is refilled only when Total grows. Because prevTot starts at -1,
                    // the first report always fills it, and several reports in a row at Total 40
                    // fill it just once.
                    if (prevTot < e.PageStatusCounters.Total)
                    {
                        prevTot = e.PageStatusCounters.Total;
                        sessionVisualSummary.Fill(e);
                    }
                
            }, null);
        }

        int prevTot = -1;

        /// <summary>
        /// Rewrites every counter box from one TimeDescriptor; simTime comes in separately because
        /// the controller derives it, and all time spans are formatted through
        /// controller.GetTimeSpanText.
        /// </summary>
        private void UpdateCounterFields(TimeDescriptor timeDescriptor, TimeSpan simTime)
        {
            var control = this.txtQueuedUrls;

            // Skips the whole update when the first box is missing or disposed; the other boxes
            // share its lifetime as children of this window.
            if (control == null || control.IsDisposed)
                return;

            IntPtr handle = IntPtr.Zero;

            // Reading Handle forces the native window handle to be created if it does not exist
            // yet; the returned value itself is not used.
            if (!control.IsHandleCreated)
                handle = control.Handle;

            txtQueuedUrls.Text = timeDescriptor.QueuedUrls.ToString(CultureInfo.CurrentCulture);
            txtTotalHttpRequests.Text = timeDescriptor.TotalHttpRequests.ToString(CultureInfo.CurrentCulture);
            txtVisitedPages.Text = timeDescriptor.FetchedPages.ToString(CultureInfo.CurrentCulture);
            txtMaxRequestsNr.Text = timeDescriptor.MaxRequests.ToString(CultureInfo.CurrentCulture);

            txtElapsedTime.Text = controller.GetTimeSpanText(timeDescriptor.RealTime);
            txtSimulatedGTime.Text = controller.GetTimeSpanText(simTime);

            txtCrawlDelay.Text = controller.GetTimeSpanText(timeDescriptor.CrawlDelay);
            txtGCrawlDelay.Text = controller.GetTimeSpanText(timeDescriptor.SimulatedCrawlDelay);
            // Red marks a non-zero real crawl delay and a zero delay restores the captured colour:
            // 00:00:02 shows red, 00:00:00 shows the designer blue.
            txtCrawlDelay.ForeColor = timeDescriptor.CrawlDelay == TimeSpan.Zero ? foreColor : alertColor;
        }
        #region ICloseView Members

        public void CloseForm()
        {
            // il tool rimane visibile
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed {
            get
            {
                return this.IsDisposed;
            }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }
        #endregion

        #region IView Members

        /// <summary>
        /// The setter casts to CrawlProgressWindowController, so assigning any other IController
        /// throws InvalidCastException.
        /// </summary>
        public IController Controller
        {
            get
            {
                return this.controller;
            }
            set
            {
                this.controller = (CrawlProgressWindowController)value;
            }
        }
        #endregion

        void ICrawlProgressWindowView.SetHelpPrefix(string helpPrefix)
        {
            sessionVisualSummary.HelpPrefix = helpPrefix;
        }

        #region event handlers

        /// <summary>
        /// Each label and its value box raise the same help topic, so a click on either shows the
        /// same help.
        /// </summary>
        private void lblQueuedUrls_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_QueuedUrls();
        }

        private void txtQueuedUrls_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_QueuedUrls();
        }

        private void lblTotalHttpRequests_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_HttpRequests();
        }

        private void txtTotalHttpRequests_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_HttpRequests();
        }

        private void lblVisitedPages_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_VisitedPages();
        }

        private void txtVisitedPages_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_VisitedPages();
        }

        private void lblMaxRequestsNr_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_MaxRequestsNr();
        }

        private void txtMaxRequestsNr_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_MaxRequestsNr();
        }

        private void lblElapsedTime_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ElapsedTime();
        }

        private void txtElapsedTime_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ElapsedTime();
        }

        private void lblSimulatedGTime_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_SimulatedGTime();
        }

        private void txtSimulatedGTime_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_SimulatedGTime();
        }

        private void lblCrawlDelay_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_CrawlDelay();
        }

        private void txtCrawlDelay_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_CrawlDelay();
        }

        private void lblGCrawlDelay_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_GCrawlDelay();
        }

        private void txtGCrawlDelay_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_GCrawlDelay();
        }
        #endregion
    }
}
