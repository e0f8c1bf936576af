/*
 * Shows a fixed-size upgrade notice whose title, text and picture come from resources. OK and
 * Cancel set the form's DialogResult for the caller and are bound to Enter and Esc.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class RedirectionOnVssComNoticeForm : Form
    {
        private Button btnCancel;
        private Button btnOk;
        private Label lblNotice;
        private PictureBox pictureBox;
        private Label lblTitle;
        private IContainer components = null;

        public RedirectionOnVssComNoticeForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the theme is applied over the colours set there.
            ThemeManager.SetActionButtomTheme(btnOk, ThemeManager.CurrentTheme.ActionButton);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The screen-view hit uses the form's Name, which is "RedirectionOnVssComNoticeForm".
            TheApp.Instance.RaiseAppEvent(new AppEventArgs
            {
                HitType = AppServiceReference.HitType.ScreenView,
                ScreenName = this.Name
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RedirectionOnVssComNoticeForm));
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.lblNotice = new Label();
            this.pictureBox = new PictureBox();
            this.lblTitle = new Label();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = Color.FromArgb(224, 224, 217);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = Color.Lime;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.ForeColor = SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // lblNotice
            // 
            resources.ApplyResources(this.lblNotice, "lblNotice");
            this.lblNotice.Name = "lblNotice";
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ImgResources.upgrade_to_pro;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblTitle.Name = "lblTitle";
            // 
            // RedirectionOnVssComNoticeForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RedirectionOnVssComNoticeForm";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
