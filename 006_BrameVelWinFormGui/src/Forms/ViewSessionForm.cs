using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Displays <see cref="CrawlingSession">crawl sessions</see> as a tree. ViewSessionFormController
    /// loads the session and drives the header, the tree and the view switcher; the tool panes take
    /// their feeds from that controller.
    /// </summary>
    public class ViewSessionForm : TabForm, IViewSessionFormView, IView, ICloseView
    {
        // Constructors
        public ViewSessionForm()
        {
            InitializeComponent();
            Controller = new ViewSessionFormController(this);
        }

        /// <summary>
        /// The ViewSessionFormController that drives this view.
        /// </summary>
        public IController Controller { get; set; }

        public override bool ShouldIBeActivated(object parameter)
        {
            return ((ViewSessionFormController)Controller).ShouldIBeActivated(parameter);
        }

        public ISessionHeadDescriptorView GetSessionHeadDescriptorView() { return sessionHeadDescriptor; }
        public ISiteTreeView GetSiteTreeView() { return siteTree; }
        public IViewSwitcher GetViewSwitcherView() { return viewSwitcher; }

        public void CloseForm() { }
        public void DisposeForm() { }
        public bool IsFormDisposed { get { return IsDisposed; } }
        public bool IsSomethingDisposed() { return siteTree.IsDisposed || sessionHeadDescriptor.IsDisposed; }

        /// <summary>
        ///   Gets the session name for UI.
        /// </summary>
        /// <param name = "sessionName">Name of the session.</param>
        /// <returns></returns>
        internal static string GetSessionNameForUI(string sessionName)
        {
            // Null and empty names both fall back to the localized NoSessionName text.
            if (!string.IsNullOrEmpty(sessionName))
                return sessionName;
            return Strings.NoSessionName;
        }

        // Clean up any resources being used.
        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="TabForm"/> is reclaimed by garbage collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the child controls are
            // released through base.Dispose via the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // UI Controls
        IContainer components = null;
        SiteTree siteTree = null;
        SessionHeadDescriptor sessionHeadDescriptor;
        ViewSwitcher viewSwitcher;

        // Methods        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewSessionForm));
            this.siteTree = new BrameVel.WinFormGui.Controls.SiteTree();
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.viewSwitcher = new BrameVel.WinFormGui.Controls.ViewSwitcher();
            base.SuspendLayout();
            // 
            // siteTree
            // 
            this.siteTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.siteTree.Location = new Point(12, 0x29);
            this.siteTree.Name = "siteTree";
            this.siteTree.ShowProgressiveAsDefault = true;
            this.siteTree.ShowTitlesAsDefault = false;
            this.siteTree.Size = new Size(0x345, 0x24F);
            this.siteTree.TabIndex = 0x10;
            this.siteTree.AutoScaleDimensions = new SizeF(6f, 13f);
            this.siteTree.AutoScaleMode = AutoScaleMode.Font;

            #region SessionHeadDescriptor
            // 
            // sessionHeadDescriptor
            // 
            this.sessionHeadDescriptor.Location = new Point(12, 0);
            this.sessionHeadDescriptor.Margin = new Padding(0);
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            this.sessionHeadDescriptor.Size = new Size(0x225, 0x26);
            this.sessionHeadDescriptor.TabIndex = 0x11;
            this.sessionHeadDescriptor.AutoScaleDimensions = new SizeF(6f, 13f);
            this.sessionHeadDescriptor.AutoScaleMode = AutoScaleMode.Font;
            #endregion SessionHeadDescriptor
            // 
            // viewSwitcher
            // 
            this.viewSwitcher.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.viewSwitcher.Location = new Point(0x25D, 4);
            this.viewSwitcher.Name = "viewSwitcher";
            this.viewSwitcher.View = BrameVel.WinFormGui.Controls.ViewSwitcherController.Views.Crawl;
         
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x35D, 0x27d);
            base.Controls.Add(this.sessionHeadDescriptor);
            base.Controls.Add(this.siteTree);
            base.Controls.Add(this.viewSwitcher);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "ViewSessionForm";
            this.Text = "ViewSessionForm";
            base.Controls.SetChildIndex(this.siteTree, 0);
            base.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            base.ResumeLayout(false);
        }
    }
}
