namespace BrameVel.WinFormGui.Tools
{
	partial class UrlInspectionWindow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UrlInspectionWindow));
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsLblUrl = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtUrl = new System.Windows.Forms.ToolStripTextBox();
			this.textEditor = new ICSharpCode.TextEditor.TextEditorControl();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsLblUrl,
			this.tsTxtUrl});
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Name = "toolStrip";
			// 
			// tsLblUrl
			// 
			this.tsLblUrl.Name = "tsLblUrl";
			resources.ApplyResources(this.tsLblUrl, "tsLblUrl");
			this.tsLblUrl.Click += new System.EventHandler(this.tsLblUrl_Click);
			// 
			// tsTxtUrl
			// 
			resources.ApplyResources(this.tsTxtUrl, "tsTxtUrl");
			this.tsTxtUrl.Name = "tsTxtUrl";
			this.tsTxtUrl.ReadOnly = true;
			this.tsTxtUrl.Click += new System.EventHandler(this.tsTxtUrl_Click);
			// 
			// textEditor
			// 
			resources.ApplyResources(this.textEditor, "textEditor");
			this.textEditor.IsReadOnly = true;
			this.textEditor.Name = "textEditor";
			this.textEditor.Click += new System.EventHandler(this.textEditor_Click);
			// 
			// UrlInspectionWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textEditor);
			this.Controls.Add(this.toolStrip);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
			this.Name = "UrlInspectionWindow";
			this.Enter += new System.EventHandler(this.UrlInspectionWindow_Enter);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripLabel tsLblUrl;
		private System.Windows.Forms.ToolStripTextBox tsTxtUrl;
		private ICSharpCode.TextEditor.TextEditorControl textEditor;
	}
}
