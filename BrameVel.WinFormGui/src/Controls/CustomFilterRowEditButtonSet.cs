/*
 * Hosts five image-only toolbar buttons and forwards each click to a controller that it creates.
 * That controller then enables or disables buttons by calling back into SetEnabled. The update
 * click passes its event arguments through, so a caller can learn whether the save was accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class CustomFilterRowEditButtonSet : UserControl, ICustomFilterRowEditButtonSetView
    {
        private CustomFilterRowEditButtonSetController controller; 

        private ToolStrip toolStrip;
        private ToolStripButton btnAddNew;
        private ToolStripButton btnUpdate;
        private ToolStripButton btnDelete;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDiscardChanges;
        private IContainer components = null;

        public CustomFilterRowEditButtonSet()
        {
            // The controller is built before the buttons exist, so a state change requested before
            // InitializeComponent would find null fields and be skipped in SetEnabled.
            controller = new CustomFilterRowEditButtonSetController(this); 
            InitializeComponent();
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            controller.btnAddNew_Click(); 
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            controller.btnEdit_Click(); 
        }

        /// <summary>
        /// Internal, so code in this assembly can call it directly and pass an UpdateEventArgs to
        /// read back whether the save was accepted.
        /// </summary>
        internal void btnUpdate_Click(object sender, EventArgs e)
        {
            controller.btnUpdate_Click(e); 
        }

        private void btnDiscardChanges_Click(object sender, EventArgs e)
        {
            controller.btnDiscardChanges_Click(); 
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            controller.btnDelete_Click(); 
        }

        public void SetEnabled(CustomFilterRowEditButtonSetController.ExpressionRowEditButton button,
            bool enabled)
        {
            ToolStripItem item = null;
            switch (button)
            {
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.AddNew:
                    item = this.btnAddNew;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Edit:
                    item = this.btnEdit;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Update:
                    item = this.btnUpdate;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.DiscardChanges:
                    item = this.btnDiscardChanges;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Delete:
                    item = this.btnDelete;
                    break;
            }
            // item stays null for an enum value without a case, or when the matching button field
            // has not been created yet; either way nothing changes.
            if (item != null)
                SafeGui.SetToolStripItemEnabled(this, item, enabled);
        }

        public CustomFilterRowEditButtonSetController Controller
        {
            get { return controller; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order in AddRange is the on-screen button order, and ApplyResources supplies images,
        /// text and layout from this control's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomFilterRowEditButtonSet));
            this.toolStrip = new ToolStrip();
            this.btnAddNew = new ToolStripButton();
            this.btnEdit = new ToolStripButton();
            this.btnUpdate = new ToolStripButton();
            this.btnDiscardChanges = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.btnAddNew,
                this.btnEdit,
                this.btnUpdate,
                this.btnDiscardChanges,
                this.btnDelete});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // btnAddNew
            // 
            this.btnAddNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAddNew, "btnAddNew");
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Click += new EventHandler(this.btnAddNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnDiscardChanges
            // 
            this.btnDiscardChanges.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDiscardChanges, "btnDiscardChanges");
            this.btnDiscardChanges.Name = "btnDiscardChanges";
            this.btnDiscardChanges.Click += new EventHandler(this.btnDiscardChanges_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // CustomFilterRowEditButtonSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Name = "CustomFilterRowEditButtonSet";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
