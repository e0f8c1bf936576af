/*
 * Dockable tab form that hosts a centered split container, holding a text progress bar and a stop
 * button, and exposes it to its TabFormController through ITabFormView. The controller attaches
 * itself through the Controller setter. The form forwards load, close, language change, stop
 * clicks and disposal to that controller. Disposal is moved onto the UI thread and shuts down the
 * controller before the base form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public class TabFormView : DockContent, ITabFormView, IView
    {
        /// <summary>
        /// Assigned by TabFormController's constructor; Dispose, OnClosed, RefreshLocalizedContent
        /// and the stop button use it without a null check.
        /// </summary>
        private TabFormController controller;

        private delegate void DisposingCallback(Boolean disposing);

        private TextProgressBarView pbLoad;
        private SynchronizationContext synchronizationContext;
        private Button btnStopProcessing;
        private SplitContainer splitProgress;

        protected SynchronizationContext SynchronizationContext { get { return synchronizationContext; } }
		
        public TabFormView()
		{
            // Captured on the thread that creates the form; the controller posts its UI-phase work
            // here through UIContext.
            synchronizationContext = SynchronizationContext.Current;
            if(synchronizationContext == null)
            {
                synchronizationContext = new SynchronizationContext();
            }
            
            InitializeComponent();
		}

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so TabForm_Load has already configured the progress
            // container before it is centered and the controller starts loading.
            base.OnLoad(e);
            SetLoadProgressPosition();

            if (controller != null)
            {
                controller.OnLoad();
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                DisposingCallback cdelegate = new DisposingCallback(Dispose);
                Invoke(cdelegate, new Object[] { disposing });
                return;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Stops the controller's timer and removes its language subscription before the
                // base form is disposed.
                controller.Dispose(disposing);
            }

            // Disposal may start off the UI thread; it is rerun on the UI thread through Invoke
            // above before anything is disposed.
            SafeBaseDisposing(disposing);
        }

        /// <summary>
        /// Guards the base disposal a second time: an already disposed form is skipped, and a call
        /// from another thread is rerouted through Dispose.
        /// </summary>
        private void SafeBaseDisposing(Boolean disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                DisposingCallback cdelegate = new DisposingCallback(Dispose);
                Invoke(cdelegate, new Object[] { disposing }); 
                return;
            }

            base.Dispose(disposing);
        }

        public virtual void RefreshLocalizedContent()
        {
            // Reapplies the resources to this form's controls, then asks the controller for its
            // own specialised texts.
            FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
            controller.SetSpecializedLocalText();
        }

        protected override void OnClosed(EventArgs e)
        {
            controller.OnClosed();

            base.OnClosed(e);
        }

        public Boolean Aborted { get; private set; }
        public virtual void Abort()
        {
            Aborted = true;
        }

        private void TabForm_Resize(object sender, EventArgs e)
        {
            SetLoadProgressPosition();
        }

        /// <summary>
        /// Centers splitProgress in the client area: an 800x600 client area and a 300x40 container
        /// give location (250, 280); this runs again on every resize.
        /// </summary>
        private void SetLoadProgressPosition()
        {
            Control pb = splitProgress;
            Size parentSize = ClientSize;
            Size childSize = pb.Size;
            var location = new Point((parentSize.Width - childSize.Width) / 2, (parentSize.Height - childSize.Height) / 2);

            pb.Location = location;
        }

        private void TabForm_Load(object sender, EventArgs e)
        {
            // The stop-button panel starts collapsed; OnDataProcessing opens it when processing
            // can be stopped.
            splitProgress.Panel2Collapsed = true;

            if (controller != null && controller.DontUseLoadProgress)
            {
                splitProgress.Visible = false;
                return;
            }

            // Keeps the progress container above any controls that subclasses add.
            splitProgress.BringToFront(); 
        }

        private void btnStopProcessing_Click(object sender, EventArgs e)
        {
            controller.OnProcessingStopped(EventArgs.Empty);
        }

        #region ITabForm interface implementation

        public String TabTitle { get { return this.Text; } set { this.Text = value; } }

        public void OnTabFormLoad()
        {
        }

        public ITextProgressBarView GetTextProgressBarView()
        {
            return pbLoad;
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
            // Throws if splitProgress is null; callers check IsSplitProgressCreated first.
            get { return splitProgress.IsDisposed; }
        }

        public bool IsSplitProgressPanel2Collapsed
        {
            set { splitProgress.Panel2Collapsed = value; }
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
            Cursor = Cursors.Default;
        }

        #endregion
        public IController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                // The cast fails for any IController that is not a TabFormController.
                controller = (TabFormController)value;
            }
        }

        #region Designer code

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabFormView));
            this.btnStopProcessing = new System.Windows.Forms.Button();
            this.splitProgress = new System.Windows.Forms.SplitContainer();
            this.pbLoad = new BrameVel.WinFormGui.Controls.TextProgressBarView();
            ((System.ComponentModel.ISupportInitialize)(this.splitProgress)).BeginInit();
            this.splitProgress.Panel1.SuspendLayout();
            this.splitProgress.Panel2.SuspendLayout();
            this.splitProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStopProcessing
            // 
            this.btnStopProcessing.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnStopProcessing, "btnStopProcessing");
            this.btnStopProcessing.Name = "btnStopProcessing";
            this.btnStopProcessing.UseVisualStyleBackColor = true;
            this.btnStopProcessing.Click += new System.EventHandler(this.btnStopProcessing_Click);
            // 
            // splitProgress
            // 
            this.splitProgress.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            resources.ApplyResources(this.splitProgress, "splitProgress");
            this.splitProgress.Name = "splitProgress";
            // 
            // splitProgress.Panel1
            // 
            this.splitProgress.Panel1.Controls.Add(this.pbLoad);
            // 
            // splitProgress.Panel2
            // 
            this.splitProgress.Panel2.Controls.Add(this.btnStopProcessing);
            // 
            // pbLoad
            // 
            this.pbLoad.ActionText = null;
            resources.ApplyResources(this.pbLoad, "pbLoad");
            this.pbLoad.ForeColor = System.Drawing.Color.Black;
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.ShowPercentageOnly = true;
            this.pbLoad.Step = 1;
            this.pbLoad.TextMask = "{3}{0} / {1} ({2:0.##%})";
            // 
            // TabFormView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitProgress);
            this.Name = "TabForm";
            this.Load += new System.EventHandler(this.TabForm_Load);
            this.Resize += new System.EventHandler(this.TabForm_Resize);
            this.splitProgress.Panel1.ResumeLayout(false);
            this.splitProgress.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitProgress)).EndInit();
            this.splitProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
