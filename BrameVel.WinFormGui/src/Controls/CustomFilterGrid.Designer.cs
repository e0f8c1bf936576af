namespace BrameVel.WinFormGui.Controls {
    partial class CustomFilterGrid {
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
            this.components = new System.ComponentModel.Container();
            this.expressionRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colProperty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOperator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCaseSensitive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // expressionRowBindingSource
            // 
            this.expressionRowBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.ExpressionRow);
            // 
            // colProperty
            // 
            this.colProperty.DataPropertyName = "Property";
            this.colProperty.HeaderText = "Property";
            this.colProperty.Name = "colProperty";
            // 
            // colOperator
            // 
            this.colOperator.DataPropertyName = "Operator";
            this.colOperator.HeaderText = "Operator";
            this.colOperator.Name = "colOperator";
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            // 
            // colCaseSensitive
            // 
            this.colCaseSensitive.DataPropertyName = "CaseSensitive";
            this.colCaseSensitive.HeaderText = "Case Sensitive";
            this.colCaseSensitive.Name = "colCaseSensitive";
            // 
            // CustomFilterGrid
            // 
            this.AllowUserToResizeRows = false;
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProperty,
            this.colOperator,
            this.colValue,
            this.colCaseSensitive});
            this.DataSource = this.expressionRowBindingSource;
            this.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            ((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridViewComboBoxColumn colProperty;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCaseSensitive;

        private System.Windows.Forms.BindingSource expressionRowBindingSource;
    }
}
