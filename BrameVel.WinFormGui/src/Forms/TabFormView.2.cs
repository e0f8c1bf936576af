/*
 * Base docking tab that hosts a centred SplitProgress overlay and forwards load, close, stop and
 * localization events to a TabFormController assigned through Controller. The constructor captures
 * the creating thread's SynchronizationContext, or a plain one when none exists, and exposes it as
 * UIContext. Dispose moves itself onto the UI thread with Invoke before it disposes the
 * components, the controller and the base form. The overlay is recentred on load and resize and
 * hidden when the controller sets DontUseLoadProgress, and its Stopped event reaches the
 * controller as OnProcessingStopped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms.Settings;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;

namespace BrameVel.WinFormGui.Forms
{
    public class TabFormView : DockContent, ITabFormView, IView
    {
        /// <summary>
        /// Matches Dispose(bool), so Dispose can be handed to Invoke with its argument.
        /// </summary>
        private delegate void DisposingCallback(bool disposing);

        private TabFormController controller;
        private readonly SynchronizationContext synchronizationContext;
        private IContainer components;
        private SplitProgress splitProgress;

        protected SynchronizationContext SynchronizationContext
        {
            get { return synchronizationContext; }
        }

        public TabFormView()
        {
            // Captured on the constructing thread. A plain SynchronizationContext posts work to
            // the thread pool instead of to a UI thread.
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
                synchronizationContext = new SynchronizationContext();

            InitializeComponent();
            BackColor = ThemeManager.CurrentTheme.TabPage_BackColor;
        }

        #region access to controller

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Centres the overlay before the controller runs its own load logic.
            SetLoadProgressPosition();
            if (controller != null)
                controller.OnLoad();
        }
        #endregion

        #region Localization

        protected override void Dispose(bool disposing)
        {
            // When called from another thread, the whole Dispose runs again on the UI thread
            // through Invoke and this call returns. The IsDisposed check avoids invoking on a
            // control that is already gone.
            if (!IsDisposed && InvokeRequired)
            {
                Invoke(new DisposingCallback(Dispose), disposing);
                return;
            }
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (controller != null) controller.Dispose(disposing);
            }
            SafeBaseDisposing(disposing);
        }
        private void SafeBaseDisposing(bool disposing)
        {
            // Base disposal is skipped for an already disposed form. From a non-UI thread, Dispose
            // is re-entered on the UI thread through Invoke.
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                // Re-enters Dispose on the UI thread.
                var callback = new DisposingCallback(Dispose);
                Invoke(callback, disposing);
                return;
            }

            base.Dispose(disposing);
        }

        public virtual void RefreshLocalizedContent()
        {
            FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
            // Shared control texts are switched first, then the controller sets its own texts.
            controller.SetSpecializedLocalText();
        }
        #endregion

        protected override void OnClosed(EventArgs e)
        {
            controller.OnClosed();
            base.OnClosed(e);
        }

        public bool Aborted { get; private set; }

        public virtual void Abort()
        {
            Aborted = true;
        }

        /// <summary>
        /// returns true if the parameter passed could cause the form to be reactived (i.e. inputbox GridId)
        /// </summary>
        public virtual bool ShouldIBeActivated(object parameter)
        {
            return false;
        }

        #region IForm members

        public virtual bool CanSurvivePrjChange
        {
            get { return false; }
        }

        public virtual bool AutoHideRightPanes { get; set; }

        public virtual bool AutoHideBottomPanes { get; set; }

        #endregion

        #region progress

        private void TabForm_Resize(object sender, EventArgs e)
        {
            SetLoadProgressPosition();
        }

        private void SetLoadProgressPosition()
        {
            Control progCombo = splitProgress;

            Size ownerClientSize = ClientSize;
            Size thisSize = progCombo.Size;
            // Centres the overlay in the client area. A client of 800x600 with a 200x50 overlay
            // gives the location (300, 275).
            var loc = new Point((ownerClientSize.Width - thisSize.Width)/2, (ownerClientSize.Height - thisSize.Height)/2);

            progCombo.Location = loc;
        }

        private void TabForm_Load(object sender, EventArgs e)
        {
            // Stopping is disabled while loading. The overlay stays visible and in front unless
            // the controller opts out.
            splitProgress.CanStopProcessing = false;
            if (controller != null  &&  controller.DontUseLoadProgress)
            {
                splitProgress.Visible = false;
            }
            else
            {
                splitProgress.BringToFront();
            }
        }

        private void btnStopProcessing_Click(object sender, EventArgs e)
        {
            controller.OnProcessingStopped(EventArgs.Empty);
        }

        #endregion

        #region new update code

        /// <summary>
        /// Hidden from designer serialization, so the title is not written into designer code.
        /// Setting it goes through SafeGui.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TabTitle
        {
            get
            {
                return Text;
            }
            set 
            { 
                SafeGui.SetText(this, value); 
            }
        }

        public ISplitProgressView GetTextProgressBarView()
        {
            return splitProgress;
        }

        public bool IsFormHandleCreated
        {
            get { return IsHandleCreated; }
        }

        public void SetSplitterVisible(bool visible)
        {
            SafeGui.SetVisible(splitProgress, visible);
        }

        public bool IsSplitProgressCreated
        {
            get { return splitProgress != null; }
        }

        public bool IsSplitProgressDisposed
        {
            // Reads splitProgress directly, so check IsSplitProgressCreated first.
            get { return splitProgress.IsDisposed; }
        }

        public bool IsSplitProgressPanel2Collapsed
        {
            // Write-only. A collapsed second panel turns the stop option off.
            set
            {
                splitProgress.CanStopProcessing = !value;
            }
        }

        public SynchronizationContext UIContext
        {
            get { return synchronizationContext; }
        }

        public void SetWaitCursor()
        {
            Cursor = Cursors.WaitCursor;
        }

        public void SetDefaultCursor()
        {
            Cursor = Cursors.Default;
        }


        public virtual void ProgressBarGone()
        {
            
        }

        public IController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                // The cast throws InvalidCastException for any controller that is not a
                // TabFormController. Null is accepted.
                controller = (TabFormController) value;
            }
        }
        #endregion

        #region designer

        /// <summary>
        /// Builds the progress overlay from resources with percentage-only display and stopping
        /// enabled, wires its Stopped event to the controller, and hooks the Load and Resize
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TabFormView));
            splitProgress = new SplitProgress();
            SuspendLayout();
            // 
            // splitProgress
            // 
            splitProgress.CanStopProcessing = true;
            resources.ApplyResources(splitProgress, "splitProgress");
            splitProgress.Name = "splitProgress";
            splitProgress.Percentage = 0d;
            splitProgress.ShowPercentageOnly = true;
            splitProgress.Stopped += new EventHandler(btnStopProcessing_Click);
            // 
            // TabFormView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitProgress);
            Name = "TabFormView";
            Load += new EventHandler(TabForm_Load);
            Resize += new EventHandler(TabForm_Resize);
            ResumeLayout(false);
        }

        #endregion
    }
}
