namespace BrameVel.WinFormGui.Forms
{
    partial class FindPageDialog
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
            this.components = new System.ComponentModel.Container();
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.txtFindWhat = new System.Windows.Forms.TextBox();
            this.grpFindIn = new System.Windows.Forms.GroupBox();
            this.chkInUrl = new System.Windows.Forms.CheckBox();
            this.chkInTitle = new System.Windows.Forms.CheckBox();
            this.chkInDescription = new System.Windows.Forms.CheckBox();
            this.chkInHtml = new System.Windows.Forms.CheckBox();
            this.chkInPageText = new System.Windows.Forms.CheckBox();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.splitProgress = new BrameVel.WinFormGui.Controls.SplitProgress();
            this.btnFindAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpFindIn.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.Location = new System.Drawing.Point(12, 15);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Text = "Find what:";
            // 
            // txtFindWhat
            // 
            this.txtFindWhat.Location = new System.Drawing.Point(80, 12);
            this.txtFindWhat.Name = "txtFindWhat";
            this.txtFindWhat.Size = new System.Drawing.Size(280, 20);
            this.txtFindWhat.TabIndex = 0;
            // 
            // grpFindIn
            // 
            this.grpFindIn.Controls.Add(this.chkInUrl);
            this.grpFindIn.Controls.Add(this.chkInTitle);
            this.grpFindIn.Controls.Add(this.chkInDescription);
            this.grpFindIn.Controls.Add(this.chkInHtml);
            this.grpFindIn.Controls.Add(this.chkInPageText);
            this.grpFindIn.Location = new System.Drawing.Point(12, 42);
            this.grpFindIn.Name = "grpFindIn";
            this.grpFindIn.Size = new System.Drawing.Size(348, 80);
            this.grpFindIn.TabIndex = 1;
            this.grpFindIn.TabStop = false;
            this.grpFindIn.Text = "Look in";
            // 
            // chkInUrl
            // 
            this.chkInUrl.AutoSize = true;
            this.chkInUrl.Checked = true;
            this.chkInUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInUrl.Location = new System.Drawing.Point(10, 20);
            this.chkInUrl.Name = "chkInUrl";
            this.chkInUrl.Text = "Address";
            this.chkInUrl.UseVisualStyleBackColor = true;
            // 
            // chkInTitle
            // 
            this.chkInTitle.AutoSize = true;
            this.chkInTitle.Location = new System.Drawing.Point(120, 20);
            this.chkInTitle.Name = "chkInTitle";
            this.chkInTitle.Text = "Title";
            this.chkInTitle.UseVisualStyleBackColor = true;
            // 
            // chkInDescription
            // 
            this.chkInDescription.AutoSize = true;
            this.chkInDescription.Location = new System.Drawing.Point(230, 20);
            this.chkInDescription.Name = "chkInDescription";
            this.chkInDescription.Text = "Description";
            this.chkInDescription.UseVisualStyleBackColor = true;
            // 
            // chkInHtml
            // 
            this.chkInHtml.AutoSize = true;
            this.chkInHtml.Location = new System.Drawing.Point(10, 48);
            this.chkInHtml.Name = "chkInHtml";
            this.chkInHtml.Text = "HTML";
            this.chkInHtml.UseVisualStyleBackColor = true;
            // 
            // chkInPageText
            // 
            this.chkInPageText.AutoSize = true;
            this.chkInPageText.Location = new System.Drawing.Point(120, 48);
            this.chkInPageText.Name = "chkInPageText";
            this.chkInPageText.Text = "Page text";
            this.chkInPageText.UseVisualStyleBackColor = true;
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new System.Drawing.Point(12, 130);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.TabIndex = 2;
            this.chkMatchCase.Text = "Match case";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // splitProgress
            // 
            this.splitProgress.Location = new System.Drawing.Point(12, 155);
            this.splitProgress.Name = "splitProgress";
            this.splitProgress.Size = new System.Drawing.Size(348, 25);
            this.splitProgress.Visible = false;
            this.splitProgress.Stopped += new System.EventHandler(this.splitProgress_Stopped);
            // 
            // btnFindAll
            // 
            this.btnFindAll.Location = new System.Drawing.Point(204, 190);
            this.btnFindAll.Name = "btnFindAll";
            this.btnFindAll.Size = new System.Drawing.Size(75, 23);
            this.btnFindAll.TabIndex = 3;
            this.btnFindAll.Text = "Find all";
            this.btnFindAll.UseVisualStyleBackColor = true;
            this.btnFindAll.Click += new System.EventHandler(this.btnFindAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // FindPageDialog
            // 
            this.AcceptButton = this.btnFindAll;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 225);
            this.Controls.Add(this.lblFindWhat);
            this.Controls.Add(this.txtFindWhat);
            this.Controls.Add(this.grpFindIn);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.splitProgress);
            this.Controls.Add(this.btnFindAll);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindPageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find pages";
            this.grpFindIn.ResumeLayout(false);
            this.grpFindIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFindWhat;
        private System.Windows.Forms.TextBox txtFindWhat;
        private System.Windows.Forms.GroupBox grpFindIn;
        private System.Windows.Forms.CheckBox chkInUrl;
        private System.Windows.Forms.CheckBox chkInTitle;
        private System.Windows.Forms.CheckBox chkInDescription;
        private System.Windows.Forms.CheckBox chkInHtml;
        private System.Windows.Forms.CheckBox chkInPageText;
        private System.Windows.Forms.CheckBox chkMatchCase;
        private BrameVel.WinFormGui.Controls.SplitProgress splitProgress;
        private System.Windows.Forms.Button btnFindAll;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
