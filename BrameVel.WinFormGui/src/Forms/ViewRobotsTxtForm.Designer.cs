namespace BrameVel.WinFormGui.Forms
{
    partial class ViewRobotsTxtForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.grid = new System.Windows.Forms.DataGridView();
            this.colAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFetchDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlFields = new System.Windows.Forms.TableLayoutPanel();
            this.lblAuthority = new System.Windows.Forms.Label();
            this.txtAuthority = new System.Windows.Forms.TextBox();
            this.lblFetchDate = new System.Windows.Forms.Label();
            this.txtFetchDate = new System.Windows.Forms.TextBox();
            this.lblStatusCode = new System.Windows.Forms.Label();
            this.txtStatusCode = new System.Windows.Forms.TextBox();
            this.textEditor = new ICSharpCode.TextEditor.TextEditorControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.grid);
            this.splitContainer.Panel2.Controls.Add(this.textEditor);
            this.splitContainer.Panel2.Controls.Add(this.pnlFields);
            this.splitContainer.Size = new System.Drawing.Size(800, 500);
            this.splitContainer.SplitterDistance = 320;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAuthority,
            this.colFetchDate,
            this.colStatusCode});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_RowEnter);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            // 
            // colAuthority
            // 
            this.colAuthority.DataPropertyName = "UriLeftPart";
            this.colAuthority.FillWeight = 60F;
            this.colAuthority.HeaderText = "Host";
            this.colAuthority.Name = "colAuthority";
            // 
            // colFetchDate
            // 
            this.colFetchDate.DataPropertyName = "FetchDate";
            this.colFetchDate.FillWeight = 25F;
            this.colFetchDate.HeaderText = "Fetched";
            this.colFetchDate.Name = "colFetchDate";
            // 
            // colStatusCode
            // 
            this.colStatusCode.DataPropertyName = "StatusCode";
            this.colStatusCode.FillWeight = 15F;
            this.colStatusCode.HeaderText = "Status";
            this.colStatusCode.Name = "colStatusCode";
            // 
            // pnlFields
            // 
            this.pnlFields.AutoSize = true;
            this.pnlFields.ColumnCount = 2;
            this.pnlFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlFields.Controls.Add(this.lblAuthority, 0, 0);
            this.pnlFields.Controls.Add(this.txtAuthority, 1, 0);
            this.pnlFields.Controls.Add(this.lblFetchDate, 0, 1);
            this.pnlFields.Controls.Add(this.txtFetchDate, 1, 1);
            this.pnlFields.Controls.Add(this.lblStatusCode, 0, 2);
            this.pnlFields.Controls.Add(this.txtStatusCode, 1, 2);
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.RowCount = 3;
            // 
            // lblAuthority
            // 
            this.lblAuthority.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAuthority.AutoSize = true;
            this.lblAuthority.Name = "lblAuthority";
            this.lblAuthority.Text = "Host:";
            // 
            // txtAuthority
            // 
            this.txtAuthority.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAuthority.Name = "txtAuthority";
            this.txtAuthority.ReadOnly = true;
            this.txtAuthority.Click += new System.EventHandler(this.txtAuthority_Click);
            // 
            // lblFetchDate
            // 
            this.lblFetchDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFetchDate.AutoSize = true;
            this.lblFetchDate.Name = "lblFetchDate";
            this.lblFetchDate.Text = "Fetched on:";
            // 
            // txtFetchDate
            // 
            this.txtFetchDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFetchDate.Name = "txtFetchDate";
            this.txtFetchDate.ReadOnly = true;
            this.txtFetchDate.Click += new System.EventHandler(this.txtFetchDate_Click);
            // 
            // lblStatusCode
            // 
            this.lblStatusCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStatusCode.AutoSize = true;
            this.lblStatusCode.Name = "lblStatusCode";
            this.lblStatusCode.Text = "Status:";
            // 
            // txtStatusCode
            // 
            this.txtStatusCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStatusCode.Name = "txtStatusCode";
            this.txtStatusCode.ReadOnly = true;
            this.txtStatusCode.Click += new System.EventHandler(this.txtStatusCode_Click);
            // 
            // textEditor
            // 
            this.textEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditor.IsReadOnly = true;
            this.textEditor.Name = "textEditor";
            this.textEditor.Click += new System.EventHandler(this.textEditor_Click);
            // 
            // ViewRobotsTxtForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.splitContainer);
            this.Name = "ViewRobotsTxtForm";
            this.Text = "Stored robots.txt";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlFields.ResumeLayout(false);
            this.pnlFields.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAuthority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFetchDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCode;
        private System.Windows.Forms.TableLayoutPanel pnlFields;
        private System.Windows.Forms.Label lblAuthority;
        private System.Windows.Forms.TextBox txtAuthority;
        private System.Windows.Forms.Label lblFetchDate;
        private System.Windows.Forms.TextBox txtFetchDate;
        private System.Windows.Forms.Label lblStatusCode;
        private System.Windows.Forms.TextBox txtStatusCode;
        private ICSharpCode.TextEditor.TextEditorControl textEditor;
    }
}
