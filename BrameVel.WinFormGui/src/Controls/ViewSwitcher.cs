/*
 * A user control holding a toolstrip with a Home button and three view buttons. Clicks are
 * forwarded to a ViewSwitcherController created together with the control. Each view button is
 * tagged with its view, so the current view's button can be checked and disabled when the control
 * loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls {
    public class ViewSwitcher : UserControl, IViewSwitcher {
        public ViewSwitcher() {
            InitializeComponent();
            Controller = new ViewSwitcherController(this);

            // SetStateinUI matches these tags against View, and it skips any button without one.
            tsbCrawlView.Tag = ViewSwitcherController.Views.Crawl;
            tsbIndexView.Tag = ViewSwitcherController.Views.Index;
            tsbTabularView.Tag = ViewSwitcherController.Views.Tabular;
        }

        /// <summary>
        /// The controller is hidden from the property grid and never written by the designer,
        /// because the constructor always sets it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BrameVel.WinFormGui.Controls.ViewSwitcherController Controller {
            get;
            set;
        }

        /// <summary>
        /// The button state is applied only here, so View must be set before the control loads.
        /// Changing View afterwards does not refresh the buttons.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            SetStateinUI();
            base.OnLoad(e);
        }

        private void SetStateinUI() {
            foreach (var item in toolStrip.Items) {
                var tsb = item as ToolStripButton;
                if (tsb == null) continue;
                if (tsb.Tag == null) continue;
                // Only a tag of exactly this enum type is considered, so tags of any other type
                // are ignored.
                if (typeof(ViewSwitcherController.Views) != tsb.Tag.GetType()) continue;
                ViewSwitcherController.Views currTag = (ViewSwitcherController.Views)tsb.Tag;
                // The matching button is checked and disabled, so the current view cannot be
                // chosen again. All other view buttons are unchecked and enabled.
                bool curr = currTag == View;
                tsb.Checked = curr;
                tsb.Enabled = !curr;
            }
        }

        public ViewSwitcherController.Views View { get; set; }

        private void tsbHome_Click(object sender, EventArgs e) {
            Controller.InvokeHome();
        }

        private void tsbCrawlView_Click(object sender, EventArgs e) {
            Controller.InvokeCrawlView();
        }

        private void tsbIndexView_Click(object sender, EventArgs e) {
            Controller.InvokeIndexView();
        }

        private void tsbTabularView_Click(object sender, EventArgs e) {
            Controller.InvokeTabularView();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewSwitcher));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbHome = new System.Windows.Forms.ToolStripButton();
            this.tsSep = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCrawlView = new System.Windows.Forms.ToolStripButton();
            this.tsbIndexView = new System.Windows.Forms.ToolStripButton();
            this.tsbTabularView = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHome,
            this.tsSep,
            this.tsbCrawlView,
            this.tsbIndexView,
            this.tsbTabularView});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsbHome
            // 
            resources.ApplyResources(this.tsbHome, "tsbHome");
            this.tsbHome.Name = "tsbHome";
            this.tsbHome.Click += new System.EventHandler(this.tsbHome_Click);
            // 
            // tsSep
            // 
            this.tsSep.Name = "tsSep";
            resources.ApplyResources(this.tsSep, "tsSep");
            // 
            // tsbCrawlView
            // 
            this.tsbCrawlView.Checked = true;
            this.tsbCrawlView.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsbCrawlView, "tsbCrawlView");
            this.tsbCrawlView.Name = "tsbCrawlView";
            this.tsbCrawlView.Click += new System.EventHandler(this.tsbCrawlView_Click);
            // 
            // tsbIndexView
            // 
            resources.ApplyResources(this.tsbIndexView, "tsbIndexView");
            this.tsbIndexView.Name = "tsbIndexView";
            this.tsbIndexView.Click += new System.EventHandler(this.tsbIndexView_Click);
            // 
            // tsbTabularView
            // 
            resources.ApplyResources(this.tsbTabularView, "tsbTabularView");
            this.tsbTabularView.Name = "tsbTabularView";
            this.tsbTabularView.Click += new System.EventHandler(this.tsbTabularView_Click);
            // 
            // ViewSwitcher
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Name = "ViewSwitcher";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        ToolStripSeparator tsSep;
        ToolStrip toolStrip;
        ToolStripButton tsbHome;
        ToolStripButton tsbCrawlView;
        ToolStripButton tsbTabularView;
        ToolStripButton tsbIndexView;
        private System.ComponentModel.IContainer components = null;
    }
}
