namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class TelemetryForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelemetryForm));
            this.ckbCollectTelemetryData = new System.Windows.Forms.CheckBox();
            this.txtExplanation = new System.Windows.Forms.TextBox();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckbCollectTelemetryData
            // 
            resources.ApplyResources(this.ckbCollectTelemetryData, "ckbCollectTelemetryData");
            this.ckbCollectTelemetryData.Name = "ckbCollectTelemetryData";
            this.ckbCollectTelemetryData.UseVisualStyleBackColor = true;
            this.ckbCollectTelemetryData.CheckedChanged += new System.EventHandler(this.ckbCollectTelemetryData_CheckedChanged);
            // 
            // txtExplanation
            // 
            resources.ApplyResources(this.txtExplanation, "txtExplanation");
            this.txtExplanation.Name = "txtExplanation";
            this.txtExplanation.ReadOnly = true;
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.ckbCollectTelemetryData);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.txtExplanation);
            // 
            // TelemetryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TelemetryForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox ckbCollectTelemetryData;
        private System.Windows.Forms.TextBox txtExplanation;
        private System.Windows.Forms.SplitContainer splitContainer;
    }
}
