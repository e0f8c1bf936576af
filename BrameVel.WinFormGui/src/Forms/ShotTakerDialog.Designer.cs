using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    partial class ShotTakerDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShotTakerDialog));
            this.btnSaveMiniature = new System.Windows.Forms.Button();
            this.pnlBrowserHolder = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.myBrowser = new ZoomBrowser.MyBrowser();
            this.pnlBrowserHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSaveMiniature
            // 
            resources.ApplyResources(this.btnSaveMiniature, "btnSaveMiniature");
            this.btnSaveMiniature.Name = "btnSaveMiniature";
            this.btnSaveMiniature.UseVisualStyleBackColor = true;
            this.btnSaveMiniature.Click += new System.EventHandler(this.btnSaveMiniature_Click);
            // 
            // pnlBrowserHolder
            // 
            this.pnlBrowserHolder.Controls.Add(this.myBrowser);
            resources.ApplyResources(this.pnlBrowserHolder, "pnlBrowserHolder");
            this.pnlBrowserHolder.Name = "pnlBrowserHolder";
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            // 
            // txtUrl
            // 
            resources.ApplyResources(this.txtUrl, "txtUrl");
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.ReadOnly = true;
            // 
            // btnStop
            // 
            this.btnStop.CausesValidation = false;
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnReload
            // 
            this.btnReload.CausesValidation = false;
            resources.ApplyResources(this.btnReload, "btnReload");
            this.btnReload.Name = "btnReload";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // cmbResolution
            // 
            this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResolution.FormattingEnabled = true;
            resources.ApplyResources(this.cmbResolution, "cmbResolution");
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.SelectedIndexChanged += new System.EventHandler(this.cmbResolution_SelectedIndexChanged);
            // 
            // lblResolution
            // 
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.Name = "lblResolution";
            // 
            // myBrowser
            // 
            this.myBrowser.AllowNavigation = false;
            this.myBrowser.AllowWebBrowserDrop = false;
             resources.ApplyResources(this.myBrowser, "myBrowser");
             this.myBrowser.Name = "myBrowser";
            this.myBrowser.ScrollBarsEnabled = false;
            this.myBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.myBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            this.myBrowser.Navigating+=myBrowser_Navigating;
            this.myBrowser.ProgressChanged+= myBrowser_ProgressChanged;
            // 
            // ShotTakerDialog
            // 
            this.AcceptButton = this.btnSaveMiniature;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.cmbResolution);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlBrowserHolder);
            this.Controls.Add(this.btnSaveMiniature);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShotTakerDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ShotTakerDialog_Load);
            this.pnlBrowserHolder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

        #endregion

        private Button btnSaveMiniature;
        private Panel pnlBrowserHolder;
        private Button btnCancel;
        private TextBox txtStatus;
        private TextBox txtUrl;
        private Button btnStop;
        private Button btnReload;
        private ComboBox cmbResolution;
        private Label lblResolution;
        private ZoomBrowser.MyBrowser myBrowser;
    }
}
