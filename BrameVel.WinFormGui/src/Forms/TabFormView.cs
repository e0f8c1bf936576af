/*
 * Hosts a tab's content as a dockable form with a progress overlay centred in its client area, and
 * serves as the ITabFormView the controller drives. The controller is assigned through the
 * Controller property. Loading starts from OnLoad once the overlay is set up and centred. Closing
 * and disposal are forwarded to the controller so its timer stops, and disposal requested from
 * another thread is run on the owning thread through Invoke.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public class TabFormView : DockContent, ITabFormView, IView
    {
        private TabFormController controller;

        private SynchronizationContext synchronizationContext;

        /// <summary>
        /// Constant synchronization context save for pointer volatility
        /// </summary>
        protected SynchronizationContext SynchronizationContext
        {
            get { return synchronizationContext; }
        }
        private SplitProgress splitProgress;

        private delegate void DisposingCallback(Boolean disposing);
   

        private System.ComponentModel.IContainer components = null;
        public TabFormView()
        {
            // Captures the constructing thread's context. The controller uses it as UIContext to
            // run LoadUIOnDataReady and the other UI steps.
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                synchronizationContext = new SynchronizationContext();
            }
            InitializeComponent();
            this.BackColor = ThemeManager.CurrentTheme.TabPage_BackColor;
        }

        /// <summary>
        /// base.OnLoad raises the Load event first, so TabForm_Load has already hidden or raised
        /// the overlay before it is centred and the controller starts loading.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetLoadProgressPosition();
            if (controller != null)  controller.OnLoad();
        }

        #region IDisposable implementation

        /// <summary>
        /// Clean the controller stopping the timer for thread-safe disposal
        /// </summary>
        /// <param name="disposing">true if it's getting disposed by the user, false if garbage collector is disposing it</param>
        protected override void Dispose(Boolean disposing)
        {          
            if (!IsDisposed && InvokeRequired)
            {
                Invoke(new DisposingCallback(this.Dispose), new object[] { disposing });
                return;
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The controller is disposed first so its timer stops before the form's handles
                // are released.
                if (controller != null) controller.Dispose(disposing);
            }
            SafeBaseDisposing(disposing);
        }

        private void SafeBaseDisposing(bool disposing)
        {
            if (IsDisposed) return;
            // When called off the UI thread, Invoke re-enters the Dispose override on the owning
            // thread, which then reaches base.Dispose.
            if (InvokeRequired)
            {
                DisposingCallback disposingCallback = new DisposingCallback(this.Dispose);
                Invoke(disposingCallback, new object[] { disposing });
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region ITabFormView implementation

        /// <summary>
        /// Refreshes localized text for all the control on the current tab
        /// </summary>
        public virtual void RefreshLocalizedContent()
        {
            // Reapplies form resources for the new language, then lets the controller update texts
            // that the resources do not cover.
            FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
            controller.SetSpecializedLocalText();
        }

        /// <summary>
        /// Raise the form's closed event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            // Stops the controller's timer before listeners of Closed run.
            controller.OnClosed();
            // Raise the Closed event.
            base.OnClosed(e);
        }

        /// <summary>
        /// Set only by Abort; nothing here resets it.
        /// </summary>
        private bool _aborted;
        public bool Aborted { get { return _aborted; } private set { _aborted = value; } }
        public virtual void Abort()
        {
            _aborted = true;
        }


        public virtual bool ShouldIBeActivated(object parameter)
        {
            return false;
        }

        public virtual bool CanSurvivePrjChange
        {
            get { return false; }
        }
        private bool _autoHideRightPanes = false;

        public virtual bool AutoHideRightPanes
        {
            get { return _autoHideRightPanes; }
            set
            {
                _autoHideRightPanes = value;
            }
        }
        private bool _autoHideBottomPanes = false;
        public virtual bool AutoHideBottomPanes
        {
            get { return _autoHideBottomPanes; }
            set { _autoHideBottomPanes = value; }
        }

        private void TabForm_Resize(object sender, EventArgs e)
        {
            SetLoadProgressPosition();
        }

        private void SetLoadProgressPosition()
        {
            // Example: an 800x600 client area and a 300x100 overlay give location (250, 250). An
            // overlay larger than the client area gets negative coordinates.
            System.Windows.Forms.Control comp = splitProgress;
            System.Drawing.Size baseSize = this.ClientSize;
            System.Drawing.Size toCenterSize = comp.Size;
            // The new location
            System.Drawing.Point loc = new System.Drawing.Point((baseSize.Width - toCenterSize.Width) / 2, (baseSize.Height - toCenterSize.Height) / 2);
            // set the new location
            comp.Location = loc;
        }

        private void btnStopProcessing_Click(object sender, EventArgs e)
        {
            this.controller.OnProcessingStopped(EventArgs.Empty);
        }

       
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TabTitle
        {
            get { return this.Text; }
            set { SafeGui.SetText(this, value); }
        }

        private void TabForm_Load(object sender, EventArgs e)
        {
            // Runs on every load. The stop option starts off, and the overlay is hidden entirely
            // when the controller opts out of load progress; otherwise it is brought above the
            // other controls.
            this.splitProgress.CanStopProcessing = false;
            if (controller != null && controller.DontUseLoadProgress)
                this.splitProgress.Visible = false;
            else
                this.splitProgress.BringToFront();
        }

        public void OnTabFormLoad()
        {
        }


        public ISplitProgressView GetTextProgressBarView()
        {
            return this.splitProgress;
        }


        public bool IsFormHandleCreated
        {
            get { return IsHandleCreated; }
        }

        public void SetSplitterVisible(bool visible)
        {
            SafeGui.SetVisible(splitProgress, visible);
            // by design redraw the form
            SafeGui.Refresh(this);
            
        }


        public bool IsSplitProgressCreated
        {
            get { return splitProgress != null; }
        }

        public bool IsSplitProgressDisposed
        {
            get { return splitProgress.IsDisposed; }
        }

        /// <summary>
        /// Write-only and inverted: collapsing panel 2 means no stop option.
        /// </summary>
        public bool IsSplitProgressPanel2Collapsed
        {
            set { splitProgress.CanStopProcessing = !value; }
        }

        public SynchronizationContext UIContext
        {
            get { return synchronizationContext; }
        }

    
        public void SetWaitCursor()
        {
            this.Cursor = Cursors.WaitCursor;
        }

        public void SetDefaultCursor()
        {
            this.Cursor = Cursors.Default;
        }

        public virtual void ProgressBarGone()
        {
        }

        #endregion
        #region IView implementation

        /// <summary>
        /// Controller bound to the current view
        /// </summary>
        public IController Controller
        {
            get { return controller; }
            // Any controller that is not a TabFormController throws InvalidCastException here.
            set { controller = (TabFormController)value; }
        }
#endregion

        /// <summary>
        /// The designer turns CanStopProcessing on, but TabForm_Load switches it off. The overlay's
        /// Stopped event is the path that reaches the controller's OnProcessingStopped.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabFormView));
            this.splitProgress = new BrameVel.WinFormGui.Controls.SplitProgress();
            this.SuspendLayout();
            // 
            // splitProgress
            // 
            this.splitProgress.CanStopProcessing = true;
            resources.ApplyResources(this.splitProgress, "splitProgress");
            this.splitProgress.Name = "splitProgress";
            this.splitProgress.Percentage = 0D;
            this.splitProgress.ShowPercentageOnly = true;
            this.splitProgress.Stopped += new System.EventHandler(this.btnStopProcessing_Click);
            // 
            // TabFormView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitProgress);
            this.Name = "TabFormView";
            this.Load += new System.EventHandler(this.TabForm_Load);
            this.Resize += new System.EventHandler(this.TabForm_Resize);
            this.ResumeLayout(false);

        }
    }
}
