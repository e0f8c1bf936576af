namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class MozscapeOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MozscapeOptionsForm));
            this.mozCredentialsPanel = new BrameVel.WinFormGui.Controls.MozCredentialsPanel();
            this.SuspendLayout();
            // 
            // mozCredentialsPanel
            // 
            resources.ApplyResources(this.mozCredentialsPanel, "mozCredentialsPanel");
            this.mozCredentialsPanel.Name = "mozCredentialsPanel";
            // 
            // MozscapeOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mozCredentialsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MozscapeOptionsForm";
            this.ResumeLayout(false);

        }

        #endregion

        private WinFormGui.Controls.MozCredentialsPanel mozCredentialsPanel;
    }
}
