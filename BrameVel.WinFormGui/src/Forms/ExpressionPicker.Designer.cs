namespace BrameVel.WinFormGui.Forms
{
	partial class ExpressionPicker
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressionPicker));
			this.expressionsGrid = new BrameVel.WinFormGui.Controls.ExpressionsGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// expressionsGrid
			// 
			resources.ApplyResources(this.expressionsGrid, "expressionsGrid");
			this.expressionsGrid.Name = "expressionsGrid";
			this.expressionsGrid.SelectedExpressionSet = null;
			this.expressionsGrid.ExpressionSetSelected += new System.EventHandler<System.EventArgs>(this.expressionsGrid_ExpressionSetSelected);
			this.expressionsGrid.ExpressionSetSelectionChanged += new System.EventHandler<System.EventArgs>(this.expressionsGrid_ExpressionSetSelectionChanged);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ExpressionPicker
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.expressionsGrid);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Name = "ExpressionPicker";
			this.ResumeLayout(false);
		}

		private BrameVel.WinFormGui.Controls.ExpressionsGrid expressionsGrid;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
