namespace BrameVel.WinFormGui.Forms
{
    partial class TabForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabForm));
            this.splitProgress = new BrameVel.WinFormGui.Controls.SplitProgress();
            this.SuspendLayout();
            // 
            // splitProgress
            // 
            this.splitProgress.CanStopProcessing = true;
            resources.ApplyResources(this.splitProgress, "splitProgress");
            this.splitProgress.Name = "splitProgress";
            this.splitProgress.Percentage = 0;
            this.splitProgress.ShowPercentageOnly = true;
            this.splitProgress.Stopped += new System.EventHandler(this.btnStopProcessing_Click);
            // 
            // TabForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitProgress);
            this.Name = "TabForm";
            this.Load += new System.EventHandler(this.TabForm_Load);
            this.Resize += new System.EventHandler(this.TabForm_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private BrameVel.WinFormGui.Controls.SplitProgress splitProgress;
        
    }

}
