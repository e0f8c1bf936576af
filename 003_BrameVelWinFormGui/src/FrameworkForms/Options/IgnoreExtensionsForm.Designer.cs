namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class IgnoreExtensionsForm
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
            this.gridExtensions = new System.Windows.Forms.DataGridView();
            this.txtNewExtension = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridExtensions)).BeginInit();
            this.SuspendLayout();
            // 
            // gridExtensions
            // 
            this.gridExtensions.Name = "gridExtensions";
            this.gridExtensions.AllowUserToAddRows = false;
            this.gridExtensions.AllowUserToDeleteRows = false;
            this.gridExtensions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridExtensions.Location = new System.Drawing.Point(12, 12);
            this.gridExtensions.ReadOnly = true;
            this.gridExtensions.RowHeadersVisible = false;
            this.gridExtensions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridExtensions.Size = new System.Drawing.Size(330, 276);
            this.gridExtensions.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Extension", HeaderText = "Extension" });
            this.gridExtensions.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn { DataPropertyName = "IsUserExtension", HeaderText = "Added by you" });
            // 
            // txtNewExtension
            // 
            this.txtNewExtension.Name = "txtNewExtension";
            this.txtNewExtension.Location = new System.Drawing.Point(350, 12);
            this.txtNewExtension.Size = new System.Drawing.Size(120, 20);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(350, 38);
            this.btnAdd.Size = new System.Drawing.Size(120, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Location = new System.Drawing.Point(350, 67);
            this.btnRemove.Size = new System.Drawing.Size(120, 23);
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // IgnoreExtensionsForm
            // 
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.gridExtensions);
            this.Controls.Add(this.txtNewExtension);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Name = "IgnoreExtensionsForm";
            this.Text = "Ignored extensions";
            ((System.ComponentModel.ISupportInitialize)(this.gridExtensions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView gridExtensions;
        private System.Windows.Forms.TextBox txtNewExtension;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
    }
}
