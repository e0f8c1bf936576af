#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Linq;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

#endregion // Using directives

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// The crawl tab: the page tree growing as the crawl runs, the session header, progress and
    /// recording status, and the stop, pause and resume buttons. SiteFetcherDialogController runs
    /// the crawl and drives this view; the tool panes take their feeds from that controller.
    /// </summary>
    public partial class SiteFetcherDialog : TabForm, ISiteFetcherDialogView, IView, ICloseView
    {
        private readonly ViewSwitcher viewSwitcher;
        private readonly OverlayRecStatusView overlayRecStatus;
        private SiteFetcherDialogController controller;

        public SiteFetcherDialog()
        {
            InitializeComponent();
            // The view switcher and the recording status join the designed controls; the
            // designer's timer overlay is left to the designer.
            viewSwitcher = new ViewSwitcher { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new System.Drawing.Point(541, 4) };
            overlayRecStatus = new OverlayRecStatusView { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new System.Drawing.Point(541, 80) };
            Controls.Add(viewSwitcher);
            Controls.Add(overlayRecStatus);
            overlayRecStatus.BringToFront();
            overlayTimer.Visible = false;
            Controller = new SiteFetcherDialogController(this);
        }

        public IController Controller
        {
            get { return controller; }
            set { controller = (SiteFetcherDialogController)value; }
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        private void SiteFetcherDialog_Load(object sender, EventArgs e)
        {
            controller.SiteFetcherDialog_Load();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            controller.StopCrawler();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            controller.PauseCrawler();
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            controller.ResumeCrawler();
        }

        /// <summary>
        /// The controller keeps its own timer for the overlay, so the designer's one stays idle.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            controller.OnFormClosed();
        }

        #region ISiteFetcherDialogView Members

        public void SetEnableButtonPause(bool value) { SafeGui.SetEnable(btnPause, value); }
        public void SetEnableButtonResume(bool value) { SafeGui.SetEnable(btnResume, value); }
        public void SetEnableButtonStop(bool value) { SafeGui.SetEnable(btnStop, value); }

        public void ShowWarningMessageBox(string caption, string message)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        public void ShowHandMessageBox(string caption, string message)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        public ISessionHeadDescriptorView GetSessionHeadDescriptorView() { return sessionHeadDescriptor; }
        public ISiteTreeView GetSiteTreeView() { return siteTree; }
        public ITextProgressBarView GetCrawlTextProgressBarView() { return progressBar; }
        public IOverlayRecStatusView GetOverlayRecStatusView() { return overlayRecStatus; }
        public IViewSwitcher GetViewSwitcherView() { return viewSwitcher; }

        public bool ViewSwitcherEnabled
        {
            set { SafeGui.SetEnable(viewSwitcher, value); }
        }

        /// <summary>
        /// True when the user asks for the Professional edition.
        /// </summary>
        public bool ShowCrawlLimitReachedForm()
        {
            using (var form = new CrawlLimitReachedForm())
            {
                return form.ShowDialog(this) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Runs the upgrade action on the UI thread once the current event is done.
        /// </summary>
        public void GiveMeMorePower(Action action)
        {
            BeginInvoke(action);
        }

        #endregion

        #region ICloseView Members

        public void CloseForm() { }
        public void DisposeForm() { }
        public bool IsFormDisposed { get { return IsDisposed; } }
        public bool IsSomethingDisposed() { return siteTree.IsDisposed || sessionHeadDescriptor.IsDisposed || progressBar.IsDisposed; }

        #endregion
    }
}
