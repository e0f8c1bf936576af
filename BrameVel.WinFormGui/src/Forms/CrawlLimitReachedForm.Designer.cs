namespace BrameVel.WinFormGui.Forms
{
    partial class CrawlLimitReachedForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrawlLimitReachedForm));
            this.btnCommunity = new System.Windows.Forms.Button();
            this.btnProfessional = new System.Windows.Forms.Button();
            this.lblExplain = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCommunity
            // 
            resources.ApplyResources(this.btnCommunity, "btnCommunity");
            this.btnCommunity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(217)))));
            this.btnCommunity.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCommunity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCommunity.Name = "btnCommunity";
            this.btnCommunity.UseVisualStyleBackColor = false;
            // 
            // btnProfessional
            // 
            resources.ApplyResources(this.btnProfessional, "btnProfessional");
            this.btnProfessional.BackColor = System.Drawing.Color.Lime;
            this.btnProfessional.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnProfessional.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnProfessional.Name = "btnProfessional";
            this.btnProfessional.UseVisualStyleBackColor = false;
            // 
            // lblExplain
            // 
            resources.ApplyResources(this.lblExplain, "lblExplain");
            this.lblExplain.Name = "lblExplain";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblTitle.Name = "lblTitle";
            // 
            // CrawlLimitReachedForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.btnCommunity);
            this.Controls.Add(this.btnProfessional);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CrawlLimitReachedForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCommunity;
        private System.Windows.Forms.Button btnProfessional;
        private System.Windows.Forms.Label lblExplain;
        private System.Windows.Forms.Label lblTitle;
    }
}
