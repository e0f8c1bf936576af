namespace BrameVel.WinFormGui.Tools
{
	partial class ValidationWindow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationWindow));
			this.validationPanel = new BrameVel.WinFormGui.Controls.ValidationPanel();
			this.SuspendLayout();
			// 
			// validationPanel
			// 
			resources.ApplyResources(this.validationPanel, "validationPanel");
			this.validationPanel.Name = "validationPanel";
			// 
			// ValidationWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.validationPanel);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
			this.Name = "ValidationWindow";
			this.Enter += new System.EventHandler(this.ValidationWindow_Enter);
			this.ResumeLayout(false);
		}

		#endregion

		private BrameVel.WinFormGui.Controls.ValidationPanel validationPanel;
	}
}
