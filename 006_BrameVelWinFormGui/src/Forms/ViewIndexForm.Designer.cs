using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    partial class ViewIndexForm
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewIndexForm));
            this.siteTree = new BrameVel.WinFormGui.Controls.SiteTree();
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.SuspendLayout();
            //
            //siteTree
            //
            this.siteTree.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.siteTree.Location = new System.Drawing.Point(12, 41);
            this.siteTree.Name = "siteTree";
            this.siteTree.ShowProgressiveAsDefault = false;
            this.siteTree.ShowTitlesAsDefault = false;
            this.siteTree.Size = new System.Drawing.Size(837, 593);
            this.siteTree.TabIndex = 23;
            this.siteTree.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.siteTree.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            //
            //sessionHeadDescriptor
            //
            this.sessionHeadDescriptor.Location = new System.Drawing.Point(12, 0);
            this.sessionHeadDescriptor.Margin = new System.Windows.Forms.Padding(0);
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            this.sessionHeadDescriptor.Size = new System.Drawing.Size(549, 38);
            this.sessionHeadDescriptor.TabIndex = 24;
            this.sessionHeadDescriptor.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.sessionHeadDescriptor.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            //
            //ViewIndexForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 637);
            this.Controls.Add(this.sessionHeadDescriptor);
            this.Controls.Add(this.siteTree);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "ViewIndexForm";
            this.Text = "ViewIndexForm";
            this.Load += new System.EventHandler(ViewSessionForm_Load);
            this.Controls.SetChildIndex(this.siteTree, 0);
            this.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            this.ResumeLayout(false);
        }
        private BrameVel.WinFormGui.Controls.SiteTree siteTree;
        private BrameVel.WinFormGui.Controls.SessionHeadDescriptor sessionHeadDescriptor;
    }
}
