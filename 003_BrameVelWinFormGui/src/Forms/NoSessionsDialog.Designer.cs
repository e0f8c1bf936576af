namespace BrameVel.WinFormGui.Forms
{
    partial class NoSessionsDialog
    {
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

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnNewCrawl = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(340, 45);
            this.lblMessage.Text = "This project holds no crawl session yet. Do you want to start a new crawl?";
            // 
            // btnNewCrawl
            // 
            this.btnNewCrawl.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNewCrawl.Location = new System.Drawing.Point(171, 66);
            this.btnNewCrawl.Name = "btnNewCrawl";
            this.btnNewCrawl.Size = new System.Drawing.Size(100, 23);
            this.btnNewCrawl.TabIndex = 0;
            this.btnNewCrawl.Text = "New crawl...";
            this.btnNewCrawl.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(277, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NoSessionsDialog
            // 
            this.AcceptButton = this.btnNewCrawl;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 101);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnNewCrawl);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoSessionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "No crawl sessions";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnNewCrawl;
        private System.Windows.Forms.Button btnCancel;
    }
}
