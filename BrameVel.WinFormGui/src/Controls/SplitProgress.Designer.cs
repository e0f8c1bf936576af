namespace BrameVel.WinFormGui.Controls {
	partial class SplitProgress {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitProgress));
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.btnStopProcessing = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.pbLoad = new TextProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.pbLoad);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.btnStopProcessing);
			// 
			// btnStopProcessing
			// 
			this.btnStopProcessing.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnStopProcessing, "btnStopProcessing");
			this.btnStopProcessing.Name = "btnStopProcessing";
			this.btnStopProcessing.UseVisualStyleBackColor = true;
			this.btnStopProcessing.Click += new System.EventHandler(this.btnStopProcessing_Click);
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// pbLoad
			// 
			this.pbLoad.ActionText = null;
			resources.ApplyResources(this.pbLoad, "pbLoad");
			this.pbLoad.ForeColor = System.Drawing.Color.Black;
			this.pbLoad.MarqueeAnimationSpeed = 10;
			this.pbLoad.Maximum = 1000;
			this.pbLoad.Name = "pbLoad";
			this.pbLoad.ShowPercentageOnly = true;
			this.pbLoad.Step = 1;
			// 
			// SplitProgress
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.splitContainer);
			this.Name = "SplitProgress";
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.SplitContainer splitContainer;
		private TextProgressBar pbLoad;
		private System.Windows.Forms.Button btnStopProcessing;
		private System.Windows.Forms.Label lblMessage;
	}
}
