/*
 * Displays a crawl session's name and start address in read-only boxes and turns clicks on either
 * field or its label into help events through a controller it creates for itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class SessionHeadDescriptor : UserControl, ISessionHeadDescriptorView
    {
        private TextBox txtSessionName;
        private Label lblSessionName;
        private TextBox txtStartURL;
        private Label lblStartURL;
        private IContainer components = null;

        public SessionHeadDescriptor()
        {
            InitializeComponent();
            // Created here so the click handlers and the VSSHelpId setter always find a controller
            // unless a caller later replaces it with null.
            Controller = new SessionHeadDescriptorController(this);

            // Label and text box share one handler, so clicking either raises the same help event.
            lblStartURL.Click += new EventHandler(lblStartURL_Click);
            txtStartURL.Click += new EventHandler(lblStartURL_Click);

            lblSessionName.Click += new EventHandler(lblSessionName_Click);
            txtSessionName.Click += new EventHandler(lblSessionName_Click);
        }

        public string VSSHelpId
        {
            set
            {
                // Write-only; the id is kept on the controller, not on this control.
                if (Controller != null)
                    Controller.VSSHelpId = value;
            }
        }

        void lblStartURL_Click(object sender, EventArgs e)
        {
            Controller.RaiseVSSHelpEvent_StartURL();
        }

        void lblSessionName_Click(object sender, EventArgs e)
        {
            Controller.RaiseVSSHelpEvent_SessionName();
        }

        #region ISessionHeadDescriptorView Members

        /// <summary>
        /// Hidden from the designer so it is neither shown nor serialized into form code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SessionHeadDescriptorController Controller
        {
            get; set;
        }

        public void SetStartURL(string startURL)
        {
            SafeGui.SetText(txtStartURL, startURL);
        }

        public void SetSessionName(string sessionName)
        {
            SafeGui.SetText(txtSessionName, sessionName);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and label texts all come from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SessionHeadDescriptor));
            this.txtSessionName = new TextBox();
            this.lblSessionName = new Label();
            this.txtStartURL = new TextBox();
            this.lblStartURL = new Label();
            this.SuspendLayout();
            // 
            // txtSessionName
            // 
            resources.ApplyResources(this.txtSessionName, "txtSessionName");
            this.txtSessionName.Name = "txtSessionName";
            this.txtSessionName.ReadOnly = true;
            // 
            // lblSessionName
            // 
            resources.ApplyResources(this.lblSessionName, "lblSessionName");
            this.lblSessionName.Name = "lblSessionName";
            // 
            // txtStartURL
            // 
            resources.ApplyResources(this.txtStartURL, "txtStartURL");
            this.txtStartURL.Name = "txtStartURL";
            this.txtStartURL.ReadOnly = true;
            // 
            // lblStartURL
            // 
            resources.ApplyResources(this.lblStartURL, "lblStartURL");
            this.lblStartURL.Name = "lblStartURL";
            // 
            // SessionHeadDescriptor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtStartURL);
            this.Controls.Add(this.lblStartURL);
            this.Controls.Add(this.txtSessionName);
            this.Controls.Add(this.lblSessionName);
            this.Name = "SessionHeadDescriptor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
