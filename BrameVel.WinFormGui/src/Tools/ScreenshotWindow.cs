/*
 * Dock window that shows a page's stored screenshot in a ShotViewerTooled control and lets the
 * user request a new one. It is the view of ScreenshotWindowController. The viewer's own events
 * are exposed as the view's ShootOneClicked and CurrentScreenshotRemoved events. The form's
 * closing is reported as ViewClosed, so the controller can unsubscribe. Content arrives through
 * SetViewerContent, and entering the window asks the controller to load anything pending.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Readability;
using BrameVel.WinFormGui.Forms;


namespace BrameVel.WinFormGui.Tools
{
    public class ScreenshotWindow : ToolWindow, IScreenshotWindowView, IView
    {
        /// <summary>
        /// Set through the Controller property by the controller's constructor.
        /// </summary>
        ScreenshotWindowController controller;

        public ScreenshotWindow()
        {
            InitializeComponent();
            FormClosed += ScreenshotWindow_FormClosed;
        }

        #region IScreenshotWindowView Members

        /// <summary>
        /// The window itself, used as the owner of the dialog the controller opens.
        /// </summary>
        public IWin32Window Window
        {
            get { return this; }
        }

        /// <summary>
        /// Subscriptions go straight to the viewer control, so handlers are attached to the child
        /// control, not to this form.
        /// </summary>
        public event EventHandler ShootOneClicked
        {
            add { shotViewerTooled.ShootOneClicked += value; }
            remove { shotViewerTooled.ShootOneClicked -= value; }
        }

        public event EventHandler CurrentScreenshotRemoved
        {
            add { shotViewerTooled.CurrentScreenshotRemoved += value; }
            remove { shotViewerTooled.CurrentScreenshotRemoved -= value; }
        }

        public event EventHandler ViewClosed;
        protected void OnViewClosed(object sender, EventArgs e)
        {
            // Copied to a local, so the null check and the call use the same delegate list.
            EventHandler eh = ViewClosed;
            if (eh != null) { eh(sender, e); }
        }

        public PageScreenshot Screenshot
        {
            get { return shotViewerTooled.Screenshot; }
        }
        #endregion //IScreenshotWindowView Members

        /// <summary>
        /// Only the viewer control is checked; once it is disposed, the controller skips loading.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return shotViewerTooled.IsDisposed;
        }

        public bool IsToolVisible()
        {
            return this == TabToolsOrchestrator.CurrentRightTool;
        }

        public void SetViewerContent(CrawledPage page, PageScreenshot screenshot)
        {
            // The argument order differs from this method's: screenshot first, then page.
            shotViewerTooled.SetContent(screenshot, page);
        }

        private void ScreenshotWindow_Enter(object sender, EventArgs e)
        {
            // Loads only if SetContent left content pending.
            controller.LoadContent();
        }

        void ScreenshotWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnViewClosed(this, EventArgs.Empty);
        }

        #region IView Members

        public IController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                controller = (ScreenshotWindowController)value;
            }
        }
        #endregion

        #region Visual Studio .NET generated methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
              if (components != null)
                {
                components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        private BrameVel.WinFormGui.Controls.ShotViewerTooled shotViewerTooled;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenshotWindow));
            this.shotViewerTooled = new BrameVel.WinFormGui.Controls.ShotViewerTooled();
            this.SuspendLayout();
            // 
            // shotViewerTooled
            // 
            resources.ApplyResources(this.shotViewerTooled, "shotViewerTooled");
            this.shotViewerTooled.Name = "shotViewerTooled";
            this.shotViewerTooled.Screenshot = null;
            // 
            // ScreenshotWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shotViewerTooled);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
            this.Name = "ScreenshotWindow";
            this.Enter += new System.EventHandler(this.ScreenshotWindow_Enter);
            this.ResumeLayout(false);
        }
        #endregion //Designer generated code

        #endregion //Visual Studio .NET generated methods
    }
}
