namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class ThresholdsUrlSuggForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdsUrlSuggForm));
            this.lblMaximumUrlTokens = new System.Windows.Forms.Label();
            this.nudMaximumUrlTokens = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.lblMaxQsParamsNumber = new System.Windows.Forms.Label();
            this.nudMaxQsParamsNumber = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.lblMaximumUrlDepth = new System.Windows.Forms.Label();
            this.nudMaximumUrlDepth = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.lblMaxUrlLenght = new System.Windows.Forms.Label();
            this.nudMaxUrlLenght = new BrameVel.WinFormGui.Controls.NumericPicker();
            this.btnSet2Default = new System.Windows.Forms.Button();
            this.pnlCriteria = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlTokens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxQsParamsNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlLenght)).BeginInit();
            this.pnlCriteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMaximumUrlTokens
            // 
            resources.ApplyResources(this.lblMaximumUrlTokens, "lblMaximumUrlTokens");
            this.lblMaximumUrlTokens.Name = "lblMaximumUrlTokens";
            // 
            // nudMaximumUrlTokens
            // 
            this.nudMaximumUrlTokens.DecimalPlaces = 0;
            this.nudMaximumUrlTokens.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaximumUrlTokens, "nudMaximumUrlTokens");
            this.nudMaximumUrlTokens.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudMaximumUrlTokens.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudMaximumUrlTokens.Name = "nudMaximumUrlTokens";
            this.nudMaximumUrlTokens.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaximumUrlTokens.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblMaxQsParamsNumber
            // 
            resources.ApplyResources(this.lblMaxQsParamsNumber, "lblMaxQsParamsNumber");
            this.lblMaxQsParamsNumber.Name = "lblMaxQsParamsNumber";
            // 
            // nudMaxQsParamsNumber
            // 
            this.nudMaxQsParamsNumber.DecimalPlaces = 0;
            this.nudMaxQsParamsNumber.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaxQsParamsNumber, "nudMaxQsParamsNumber");
            this.nudMaxQsParamsNumber.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudMaxQsParamsNumber.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudMaxQsParamsNumber.Name = "nudMaxQsParamsNumber";
            this.nudMaxQsParamsNumber.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaxQsParamsNumber.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblMaximumUrlDepth
            // 
            resources.ApplyResources(this.lblMaximumUrlDepth, "lblMaximumUrlDepth");
            this.lblMaximumUrlDepth.Name = "lblMaximumUrlDepth";
            // 
            // nudMaximumUrlDepth
            // 
            this.nudMaximumUrlDepth.DecimalPlaces = 0;
            this.nudMaximumUrlDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaximumUrlDepth, "nudMaximumUrlDepth");
            this.nudMaximumUrlDepth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudMaximumUrlDepth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudMaximumUrlDepth.Name = "nudMaximumUrlDepth";
            this.nudMaximumUrlDepth.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaximumUrlDepth.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblMaxUrlLenght
            // 
            resources.ApplyResources(this.lblMaxUrlLenght, "lblMaxUrlLenght");
            this.lblMaxUrlLenght.Name = "lblMaxUrlLenght";
            // 
            // nudMaxUrlLenght
            // 
            this.nudMaxUrlLenght.DecimalPlaces = 0;
            this.nudMaxUrlLenght.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudMaxUrlLenght, "nudMaxUrlLenght");
            this.nudMaxUrlLenght.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.nudMaxUrlLenght.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudMaxUrlLenght.Name = "nudMaxUrlLenght";
            this.nudMaxUrlLenght.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudMaxUrlLenght.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // btnSet2Default
            // 
            resources.ApplyResources(this.btnSet2Default, "btnSet2Default");
            this.btnSet2Default.Name = "btnSet2Default";
            this.btnSet2Default.UseVisualStyleBackColor = true;
            this.btnSet2Default.Click += new System.EventHandler(this.btnSet2Default_Click);
            // 
            // pnlCriteria
            // 
            resources.ApplyResources(this.pnlCriteria, "pnlCriteria");
            this.pnlCriteria.Controls.Add(this.lblMaximumUrlDepth);
            this.pnlCriteria.Controls.Add(this.lblMaximumUrlTokens);
            this.pnlCriteria.Controls.Add(this.lblMaxUrlLenght);
            this.pnlCriteria.Controls.Add(this.nudMaxUrlLenght);
            this.pnlCriteria.Controls.Add(this.nudMaximumUrlTokens);
            this.pnlCriteria.Controls.Add(this.nudMaxQsParamsNumber);
            this.pnlCriteria.Controls.Add(this.lblMaxQsParamsNumber);
            this.pnlCriteria.Controls.Add(this.nudMaximumUrlDepth);
            this.pnlCriteria.Name = "pnlCriteria";
            // 
            // ThresholdsUrlSuggForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCriteria);
            this.Controls.Add(this.btnSet2Default);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ThresholdsUrlSuggForm";
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlTokens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxQsParamsNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlLenght)).EndInit();
            this.pnlCriteria.ResumeLayout(false);
            this.pnlCriteria.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblMaxQsParamsNumber;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaxQsParamsNumber;
        private System.Windows.Forms.Label lblMaximumUrlDepth;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaximumUrlDepth;
        private System.Windows.Forms.Label lblMaxUrlLenght;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaxUrlLenght;
        private System.Windows.Forms.Label lblMaximumUrlTokens;
        private BrameVel.WinFormGui.Controls.NumericPicker nudMaximumUrlTokens;
        private System.Windows.Forms.Button btnSet2Default;
        private System.Windows.Forms.Panel pnlCriteria;
    }
}
