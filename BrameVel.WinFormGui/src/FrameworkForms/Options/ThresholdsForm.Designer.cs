namespace BrameVel.WinFormGui.FrameworkForms.Options {
    partial class ThresholdsForm {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdsForm));
            this.grpHtmlSuggestions = new System.Windows.Forms.GroupBox();
            this.lblMaxTitleWords = new System.Windows.Forms.Label();
            this.nudMaxTitleWords = new System.Windows.Forms.NumericUpDown();
            this.lblMaxTitleWidth = new System.Windows.Forms.Label();
            this.nudMaxTitleWidth = new System.Windows.Forms.NumericUpDown();
            this.lblMinDescrLenght = new System.Windows.Forms.Label();
            this.nudMinDescrLenght = new System.Windows.Forms.NumericUpDown();
            this.lblMaxDescrLenght = new System.Windows.Forms.Label();
            this.nudMaxDescrLenght = new System.Windows.Forms.NumericUpDown();
            this.lblMinTitleLenght = new System.Windows.Forms.Label();
            this.nudMinTitleLenght = new System.Windows.Forms.NumericUpDown();
            this.lblMaxTitleLenght = new System.Windows.Forms.Label();
            this.nudMaxTitleLenght = new System.Windows.Forms.NumericUpDown();
            this.grpUrlSuggestions = new System.Windows.Forms.GroupBox();
            this.lblMaximumUrlTokens = new System.Windows.Forms.Label();
            this.nudMaximumUrlTokens = new System.Windows.Forms.NumericUpDown();
            this.lblMaxQsParamsNumber = new System.Windows.Forms.Label();
            this.nudMaxQsParamsNumber = new System.Windows.Forms.NumericUpDown();
            this.lblMaximumUrlDepth = new System.Windows.Forms.Label();
            this.nudMaximumUrlDepth = new System.Windows.Forms.NumericUpDown();
            this.lblMaxUrlLenght = new System.Windows.Forms.Label();
            this.nudMaxUrlLenght = new System.Windows.Forms.NumericUpDown();
            this.btnSet2Default = new System.Windows.Forms.Button();
            this.grpHtmlSuggestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTitleWords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTitleWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDescrLenght)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDescrLenght)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinTitleLenght)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTitleLenght)).BeginInit();
            this.grpUrlSuggestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlTokens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxQsParamsNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlLenght)).BeginInit();
            this.SuspendLayout();
            // 
            // grpHtmlSuggestions
            // 
            resources.ApplyResources(this.grpHtmlSuggestions, "grpHtmlSuggestions");
            this.grpHtmlSuggestions.Controls.Add(this.lblMaxTitleWords);
            this.grpHtmlSuggestions.Controls.Add(this.nudMaxTitleWords);
            this.grpHtmlSuggestions.Controls.Add(this.lblMaxTitleWidth);
            this.grpHtmlSuggestions.Controls.Add(this.nudMaxTitleWidth);
            this.grpHtmlSuggestions.Controls.Add(this.lblMinDescrLenght);
            this.grpHtmlSuggestions.Controls.Add(this.nudMinDescrLenght);
            this.grpHtmlSuggestions.Controls.Add(this.lblMaxDescrLenght);
            this.grpHtmlSuggestions.Controls.Add(this.nudMaxDescrLenght);
            this.grpHtmlSuggestions.Controls.Add(this.lblMinTitleLenght);
            this.grpHtmlSuggestions.Controls.Add(this.nudMinTitleLenght);
            this.grpHtmlSuggestions.Controls.Add(this.lblMaxTitleLenght);
            this.grpHtmlSuggestions.Controls.Add(this.nudMaxTitleLenght);
            this.grpHtmlSuggestions.Name = "grpHtmlSuggestions";
            this.grpHtmlSuggestions.TabStop = false;
            // 
            // lblMaxTitleWords
            // 
            resources.ApplyResources(this.lblMaxTitleWords, "lblMaxTitleWords");
            this.lblMaxTitleWords.Name = "lblMaxTitleWords";
            // 
            // nudMaxTitleWords
            // 
            resources.ApplyResources(this.nudMaxTitleWords, "nudMaxTitleWords");
            this.nudMaxTitleWords.Name = "nudMaxTitleWords";
            // 
            // lblMaxTitleWidth
            // 
            resources.ApplyResources(this.lblMaxTitleWidth, "lblMaxTitleWidth");
            this.lblMaxTitleWidth.Name = "lblMaxTitleWidth";
            // 
            // nudMaxTitleWidth
            // 
            resources.ApplyResources(this.nudMaxTitleWidth, "nudMaxTitleWidth");
            this.nudMaxTitleWidth.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nudMaxTitleWidth.Name = "nudMaxTitleWidth";
            // 
            // lblMinDescrLenght
            // 
            resources.ApplyResources(this.lblMinDescrLenght, "lblMinDescrLenght");
            this.lblMinDescrLenght.Name = "lblMinDescrLenght";
            // 
            // nudMinDescrLenght
            // 
            resources.ApplyResources(this.nudMinDescrLenght, "nudMinDescrLenght");
            this.nudMinDescrLenght.Name = "nudMinDescrLenght";
            // 
            // lblMaxDescrLenght
            // 
            resources.ApplyResources(this.lblMaxDescrLenght, "lblMaxDescrLenght");
            this.lblMaxDescrLenght.Name = "lblMaxDescrLenght";
            // 
            // nudMaxDescrLenght
            // 
            resources.ApplyResources(this.nudMaxDescrLenght, "nudMaxDescrLenght");
            this.nudMaxDescrLenght.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudMaxDescrLenght.Name = "nudMaxDescrLenght";
            // 
            // lblMinTitleLenght
            // 
            resources.ApplyResources(this.lblMinTitleLenght, "lblMinTitleLenght");
            this.lblMinTitleLenght.Name = "lblMinTitleLenght";
            // 
            // nudMinTitleLenght
            // 
            resources.ApplyResources(this.nudMinTitleLenght, "nudMinTitleLenght");
            this.nudMinTitleLenght.Name = "nudMinTitleLenght";
            // 
            // lblMaxTitleLenght
            // 
            resources.ApplyResources(this.lblMaxTitleLenght, "lblMaxTitleLenght");
            this.lblMaxTitleLenght.Name = "lblMaxTitleLenght";
            // 
            // nudMaxTitleLenght
            // 
            resources.ApplyResources(this.nudMaxTitleLenght, "nudMaxTitleLenght");
            this.nudMaxTitleLenght.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudMaxTitleLenght.Name = "nudMaxTitleLenght";
            // 
            // grpUrlSuggestions
            // 
            resources.ApplyResources(this.grpUrlSuggestions, "grpUrlSuggestions");
            this.grpUrlSuggestions.Controls.Add(this.lblMaximumUrlTokens);
            this.grpUrlSuggestions.Controls.Add(this.nudMaximumUrlTokens);
            this.grpUrlSuggestions.Controls.Add(this.lblMaxQsParamsNumber);
            this.grpUrlSuggestions.Controls.Add(this.nudMaxQsParamsNumber);
            this.grpUrlSuggestions.Controls.Add(this.lblMaximumUrlDepth);
            this.grpUrlSuggestions.Controls.Add(this.nudMaximumUrlDepth);
            this.grpUrlSuggestions.Controls.Add(this.lblMaxUrlLenght);
            this.grpUrlSuggestions.Controls.Add(this.nudMaxUrlLenght);
            this.grpUrlSuggestions.Name = "grpUrlSuggestions";
            this.grpUrlSuggestions.TabStop = false;
            // 
            // lblMaximumUrlTokens
            // 
            resources.ApplyResources(this.lblMaximumUrlTokens, "lblMaximumUrlTokens");
            this.lblMaximumUrlTokens.Name = "lblMaximumUrlTokens";
            // 
            // nudMaximumUrlTokens
            // 
            resources.ApplyResources(this.nudMaximumUrlTokens, "nudMaximumUrlTokens");
            this.nudMaximumUrlTokens.Name = "nudMaximumUrlTokens";
            // 
            // lblMaxQsParamsNumber
            // 
            resources.ApplyResources(this.lblMaxQsParamsNumber, "lblMaxQsParamsNumber");
            this.lblMaxQsParamsNumber.Name = "lblMaxQsParamsNumber";
            // 
            // nudMaxQsParamsNumber
            // 
            resources.ApplyResources(this.nudMaxQsParamsNumber, "nudMaxQsParamsNumber");
            this.nudMaxQsParamsNumber.Name = "nudMaxQsParamsNumber";
            // 
            // lblMaximumUrlDepth
            // 
            resources.ApplyResources(this.lblMaximumUrlDepth, "lblMaximumUrlDepth");
            this.lblMaximumUrlDepth.Name = "lblMaximumUrlDepth";
            // 
            // nudMaximumUrlDepth
            // 
            resources.ApplyResources(this.nudMaximumUrlDepth, "nudMaximumUrlDepth");
            this.nudMaximumUrlDepth.Name = "nudMaximumUrlDepth";
            // 
            // lblMaxUrlLenght
            // 
            resources.ApplyResources(this.lblMaxUrlLenght, "lblMaxUrlLenght");
            this.lblMaxUrlLenght.Name = "lblMaxUrlLenght";
            // 
            // nudMaxUrlLenght
            // 
            resources.ApplyResources(this.nudMaxUrlLenght, "nudMaxUrlLenght");
            this.nudMaxUrlLenght.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.nudMaxUrlLenght.Name = "nudMaxUrlLenght";
            // 
            // btnSet2Default
            // 
            resources.ApplyResources(this.btnSet2Default, "btnSet2Default");
            this.btnSet2Default.Name = "btnSet2Default";
            this.btnSet2Default.UseVisualStyleBackColor = true;
            this.btnSet2Default.Click += new System.EventHandler(this.btnSet2Default_Click);
            // 
            // ThresholdsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSet2Default);
            this.Controls.Add(this.grpUrlSuggestions);
            this.Controls.Add(this.grpHtmlSuggestions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ThresholdsForm";
            this.grpHtmlSuggestions.ResumeLayout(false);
            this.grpHtmlSuggestions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTitleWords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTitleWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDescrLenght)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDescrLenght)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinTitleLenght)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTitleLenght)).EndInit();
            this.grpUrlSuggestions.ResumeLayout(false);
            this.grpUrlSuggestions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlTokens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxQsParamsNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumUrlDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUrlLenght)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpHtmlSuggestions;
        private System.Windows.Forms.GroupBox grpUrlSuggestions;
        private System.Windows.Forms.Label lblMinDescrLenght;
        private System.Windows.Forms.NumericUpDown nudMinDescrLenght;
        private System.Windows.Forms.Label lblMaxDescrLenght;
        private System.Windows.Forms.NumericUpDown nudMaxDescrLenght;
        private System.Windows.Forms.Label lblMinTitleLenght;
        private System.Windows.Forms.NumericUpDown nudMinTitleLenght;
        private System.Windows.Forms.Label lblMaxTitleLenght;
        private System.Windows.Forms.NumericUpDown nudMaxTitleLenght;
        private System.Windows.Forms.Label lblMaxQsParamsNumber;
        private System.Windows.Forms.NumericUpDown nudMaxQsParamsNumber;
        private System.Windows.Forms.Label lblMaximumUrlDepth;
        private System.Windows.Forms.NumericUpDown nudMaximumUrlDepth;
        private System.Windows.Forms.Label lblMaxUrlLenght;
        private System.Windows.Forms.NumericUpDown nudMaxUrlLenght;
        private System.Windows.Forms.Label lblMaxTitleWords;
        private System.Windows.Forms.NumericUpDown nudMaxTitleWords;
        private System.Windows.Forms.Label lblMaxTitleWidth;
        private System.Windows.Forms.NumericUpDown nudMaxTitleWidth;
        private System.Windows.Forms.Label lblMaximumUrlTokens;
        private System.Windows.Forms.NumericUpDown nudMaximumUrlTokens;
        private System.Windows.Forms.Button btnSet2Default;
    }
}
