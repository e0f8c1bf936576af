namespace BrameVel.WinFormGui.Controls
{
    partial class HelpPreview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpPreview));
            this.lblH1 = new System.Windows.Forms.Label();
            this.lblTextH1 = new System.Windows.Forms.Label();
            this.lblH2 = new System.Windows.Forms.Label();
            this.lblTextH2 = new System.Windows.Forms.Label();
            this.lblH3 = new System.Windows.Forms.Label();
            this.lblTextH3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblH1
            // 
            this.lblH1.AutoEllipsis = true;
            resources.ApplyResources(this.lblH1, "lblH1");
            this.lblH1.Name = "lblH1";
            // 
            // lblTextH1
            // 
            this.lblTextH1.AutoEllipsis = true;
            resources.ApplyResources(this.lblTextH1, "lblTextH1");
            this.lblTextH1.Name = "lblTextH1";
            // 
            // lblH2
            // 
            this.lblH2.AutoEllipsis = true;
            resources.ApplyResources(this.lblH2, "lblH2");
            this.lblH2.Name = "lblH2";
            // 
            // lblTextH2
            // 
            this.lblTextH2.AutoEllipsis = true;
            resources.ApplyResources(this.lblTextH2, "lblTextH2");
            this.lblTextH2.Name = "lblTextH2";
            // 
            // lblH3
            // 
            this.lblH3.AutoEllipsis = true;
            resources.ApplyResources(this.lblH3, "lblH3");
            this.lblH3.Name = "lblH3";
            // 
            // lblTextH3
            // 
            this.lblTextH3.AutoEllipsis = true;
            resources.ApplyResources(this.lblTextH3, "lblTextH3");
            this.lblTextH3.Name = "lblTextH3";
            // 
            // HelpPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTextH3);
            this.Controls.Add(this.lblH3);
            this.Controls.Add(this.lblTextH2);
            this.Controls.Add(this.lblH2);
            this.Controls.Add(this.lblTextH1);
            this.Controls.Add(this.lblH1);
            this.Name = "HelpPreview";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblH1;
        private System.Windows.Forms.Label lblTextH1;
        private System.Windows.Forms.Label lblH2;
        private System.Windows.Forms.Label lblTextH2;
        private System.Windows.Forms.Label lblH3;
        private System.Windows.Forms.Label lblTextH3;
    }
}
