namespace BrameVel.WinFormGui.Controls
{
    partial class FolderGraphs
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
            this.components = new System.ComponentModel.Container();
            this.zgc = new BrameVel.WinFormGui.Controls.PieChartViewer();
            this.SuspendLayout();
            // 
            // zgc
            // 
            this.zgc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zgc.Location = new System.Drawing.Point(0, 0);
            this.zgc.Name = "zgc";
            this.zgc.MinDistanceFromBorder = 90; 
            this.zgc.Size = new System.Drawing.Size(363, 227);
            this.zgc.TabIndex = 5;
            this.zgc.Visible = false;
            // 
            // FolderGraphs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zgc);
            this.Name = "FolderGraphs";
            this.Size = new System.Drawing.Size(363, 227);
            this.ResumeLayout(false);

        }

        #endregion

        private BrameVel.WinFormGui.Controls.PieChartViewer zgc;
    }
}
