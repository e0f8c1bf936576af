namespace BrameVel.WinFormGui.Controls
{
    partial class NumericPicker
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
			this.nud = new System.Windows.Forms.NumericUpDown();
			this.trackBar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.nud)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// nud
			// 
			this.nud.Location = new System.Drawing.Point(0, 0);
			this.nud.Name = "nud";
			this.nud.Size = new System.Drawing.Size(85, 20);
			this.nud.TabIndex = 2;
			this.nud.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nud.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
			// 
			// trackBar
			// 
			this.trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.trackBar.AutoSize = false;
			this.trackBar.Location = new System.Drawing.Point(85, 0);
			this.trackBar.Name = "trackBar";
			this.trackBar.Size = new System.Drawing.Size(85, 20);
			this.trackBar.TabIndex = 3;
			this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
			this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// NumericPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.nud);
			this.Controls.Add(this.trackBar);
			this.MinimumSize = new System.Drawing.Size(170, 20);
			this.Name = "NumericPicker";
			this.Size = new System.Drawing.Size(170, 20);
			this.Load += new System.EventHandler(this.NumericPicker_Load);
			((System.ComponentModel.ISupportInitialize)(this.nud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.NumericUpDown nud;
		private System.Windows.Forms.TrackBar trackBar;
    }
}
