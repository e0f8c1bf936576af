using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
	partial class CustomFiltersEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFiltersEditor));
            this.dgvCriteria = new System.Windows.Forms.DataGridView();
            this.propertyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operatorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.caseSensitiveDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.expressionRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbProperty = new BrameVel.WinFormGui.Controls.GroupedComboBox();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
            this.lblProperty = new System.Windows.Forms.Label();
            this.lblOperator = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.customFilterRowEditButtonSet = new BrameVel.WinFormGui.Controls.CustomFilterRowEditButtonSet();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).BeginInit();
            this.pnlEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCriteria
            // 
            this.dgvCriteria.AllowUserToAddRows = false;
            this.dgvCriteria.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCriteria, "dgvCriteria");
            this.dgvCriteria.AutoGenerateColumns = false;
            this.dgvCriteria.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriteria.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCriteria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCriteria.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.propertyDataGridViewTextBoxColumn,
            this.operatorDataGridViewTextBoxColumn,
            this.valueDataGridViewTextBoxColumn,
            this.caseSensitiveDataGridViewCheckBoxColumn});
            this.dgvCriteria.DataSource = this.expressionRowBindingSource;
            this.dgvCriteria.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvCriteria.MultiSelect = false;
            this.dgvCriteria.Name = "dgvCriteria";
            this.dgvCriteria.ReadOnly = true;
            // 
            // propertyDataGridViewTextBoxColumn
            // 
            this.propertyDataGridViewTextBoxColumn.DataPropertyName = "Property";
            this.propertyDataGridViewTextBoxColumn.FillWeight = 150F;
            resources.ApplyResources(this.propertyDataGridViewTextBoxColumn, "propertyDataGridViewTextBoxColumn");
            this.propertyDataGridViewTextBoxColumn.Name = "propertyDataGridViewTextBoxColumn";
            this.propertyDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // operatorDataGridViewTextBoxColumn
            // 
            this.operatorDataGridViewTextBoxColumn.DataPropertyName = "Operator";
            this.operatorDataGridViewTextBoxColumn.FillWeight = 75F;
            resources.ApplyResources(this.operatorDataGridViewTextBoxColumn, "operatorDataGridViewTextBoxColumn");
            this.operatorDataGridViewTextBoxColumn.Name = "operatorDataGridViewTextBoxColumn";
            this.operatorDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
            this.valueDataGridViewTextBoxColumn.FillWeight = 150F;
            resources.ApplyResources(this.valueDataGridViewTextBoxColumn, "valueDataGridViewTextBoxColumn");
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            this.valueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // caseSensitiveDataGridViewCheckBoxColumn
            // 
            this.caseSensitiveDataGridViewCheckBoxColumn.DataPropertyName = "CaseSensitive";
            this.caseSensitiveDataGridViewCheckBoxColumn.FillWeight = 75F;
            resources.ApplyResources(this.caseSensitiveDataGridViewCheckBoxColumn, "caseSensitiveDataGridViewCheckBoxColumn");
            this.caseSensitiveDataGridViewCheckBoxColumn.Name = "caseSensitiveDataGridViewCheckBoxColumn";
            this.caseSensitiveDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // expressionRowBindingSource
            // 
            this.expressionRowBindingSource.AllowNew = false;
            this.expressionRowBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.ExpressionRow);
            // 
            // cmbProperty
            // 
            this.cmbProperty.DataSource = null;
            this.cmbProperty.DropDownHeight = 200;
            this.cmbProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProperty.DropDownWidth = 300;
            this.cmbProperty.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProperty, "cmbProperty");
            this.cmbProperty.Name = "cmbProperty";
            this.cmbProperty.SelectedIndexChanged += new System.EventHandler(this.cmbProperty_SelectedIndexChanged);
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.DropDownWidth = 250;
            this.cmbOperator.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOperator, "cmbOperator");
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            // 
            // txtValue
            // 
            resources.ApplyResources(this.txtValue, "txtValue");
            this.txtValue.Name = "txtValue";
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtValue_Validating);
            // 
            // chkCaseSensitive
            // 
            resources.ApplyResources(this.chkCaseSensitive, "chkCaseSensitive");
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.chkCaseSensitive.UseVisualStyleBackColor = true;
            this.chkCaseSensitive.CheckedChanged += new System.EventHandler(this.chkCaseSensitive_CheckedChanged);
            // 
            // lblProperty
            // 
            resources.ApplyResources(this.lblProperty, "lblProperty");
            this.lblProperty.Name = "lblProperty";
            // 
            // lblOperator
            // 
            resources.ApplyResources(this.lblOperator, "lblOperator");
            this.lblOperator.Name = "lblOperator";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.cmbOperator);
            this.pnlEditor.Controls.Add(this.cmbProperty);
            this.pnlEditor.Controls.Add(this.txtValue);
            this.pnlEditor.Controls.Add(this.chkCaseSensitive);
            this.pnlEditor.Controls.Add(this.lblValue);
            this.pnlEditor.Controls.Add(this.lblProperty);
            this.pnlEditor.Controls.Add(this.lblOperator);
            resources.ApplyResources(this.pnlEditor, "pnlEditor");
            this.pnlEditor.Name = "pnlEditor";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // customFilterRowEditButtonSet
            // 
            resources.ApplyResources(this.customFilterRowEditButtonSet, "customFilterRowEditButtonSet");
            this.customFilterRowEditButtonSet.Name = "customFilterRowEditButtonSet";
            // 
            // CustomFiltersEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.customFilterRowEditButtonSet);
            this.Controls.Add(this.dgvCriteria);
            this.Controls.Add(this.pnlEditor);
            this.Name = "CustomFiltersEditor";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).EndInit();
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.DataGridView dgvCriteria;
        private System.Windows.Forms.BindingSource expressionRowBindingSource;
        private GroupedComboBox cmbProperty;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.CheckBox chkCaseSensitive;
        private System.Windows.Forms.Label lblProperty;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Panel pnlEditor;
        private System.Windows.Forms.DataGridViewTextBoxColumn propertyDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn operatorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn caseSensitiveDataGridViewCheckBoxColumn;
        private CustomFilterRowEditButtonSet customFilterRowEditButtonSet;
        private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
