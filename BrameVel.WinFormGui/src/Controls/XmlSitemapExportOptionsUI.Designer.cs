namespace BrameVel.WinFormGui.Controls
{
	partial class XmlSitemapExportOptionsUI
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlSitemapExportOptionsUI));
			this.chkSkipNonCanonical = new System.Windows.Forms.CheckBox();
			this.grpOrderBy = new System.Windows.Forms.GroupBox();
			this.rbOrderByAlphabet = new System.Windows.Forms.RadioButton();
			this.rbOrderByCrawlProg = new System.Windows.Forms.RadioButton();
			this.chkUseCanonical = new System.Windows.Forms.CheckBox();
			this.chkSkipNon200 = new System.Windows.Forms.CheckBox();
			this.chkSkipNoIndex = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.pnlPriority = new System.Windows.Forms.Panel();
			this.pnlAddImages = new System.Windows.Forms.Panel();
			this.chkGrpAddPriority = new CheckGroupBox();
			this.lblExplainNullPriority = new System.Windows.Forms.Label();
			this.lblDepthHome = new System.Windows.Forms.Label();
			this.lblDepth2nd = new System.Windows.Forms.Label();
			this.nudPriorityLevHP = new System.Windows.Forms.NumericUpDown();
			this.lblDepth1st = new System.Windows.Forms.Label();
			this.nudPriorityLev1st = new System.Windows.Forms.NumericUpDown();
			this.nudPriorityLev2nd = new System.Windows.Forms.NumericUpDown();
			this.chkGrpAddImages = new CheckGroupBox();
			this.chkSkipImagesWithNoAlt = new System.Windows.Forms.CheckBox();
			this.lblRelevantImagesMaxReferences = new System.Windows.Forms.Label();
			this.nudRelevantImageMaxReferences = new System.Windows.Forms.NumericUpDown();
			this.chkSkipNonRelevantImages = new System.Windows.Forms.CheckBox();
			this.grpOrderBy.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.pnlPriority.SuspendLayout();
			this.pnlAddImages.SuspendLayout();
			this.chkGrpAddPriority.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPriorityLevHP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPriorityLev1st)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPriorityLev2nd)).BeginInit();
			this.chkGrpAddImages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRelevantImageMaxReferences)).BeginInit();
			this.SuspendLayout();
			// 
			// chkSkipNonCanonical
			// 
			resources.ApplyResources(this.chkSkipNonCanonical, "chkSkipNonCanonical");
			this.chkSkipNonCanonical.Checked = true;
			this.chkSkipNonCanonical.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSkipNonCanonical.Name = "chkSkipNonCanonical";
			this.chkSkipNonCanonical.UseVisualStyleBackColor = true;
			this.chkSkipNonCanonical.CheckedChanged += new System.EventHandler(this.chkSkipNonCanonical_CheckedChanged);
			// 
			// grpOrderBy
			// 
			this.grpOrderBy.Controls.Add(this.rbOrderByAlphabet);
			this.grpOrderBy.Controls.Add(this.rbOrderByCrawlProg);
			resources.ApplyResources(this.grpOrderBy, "grpOrderBy");
			this.grpOrderBy.Name = "grpOrderBy";
			this.grpOrderBy.TabStop = false;
			// 
			// rbOrderByAlphabet
			// 
			resources.ApplyResources(this.rbOrderByAlphabet, "rbOrderByAlphabet");
			this.rbOrderByAlphabet.Name = "rbOrderByAlphabet";
			this.rbOrderByAlphabet.UseVisualStyleBackColor = true;
			this.rbOrderByAlphabet.CheckedChanged += new System.EventHandler(this.rbOrderByAlphabet_CheckedChanged);
			// 
			// rbOrderByCrawlProg
			// 
			resources.ApplyResources(this.rbOrderByCrawlProg, "rbOrderByCrawlProg");
			this.rbOrderByCrawlProg.Checked = true;
			this.rbOrderByCrawlProg.Name = "rbOrderByCrawlProg";
			this.rbOrderByCrawlProg.TabStop = true;
			this.rbOrderByCrawlProg.UseVisualStyleBackColor = true;
			this.rbOrderByCrawlProg.CheckedChanged += new System.EventHandler(this.rbOrderByCrawlProg_CheckedChanged);
			// 
			// chkUseCanonical
			// 
			resources.ApplyResources(this.chkUseCanonical, "chkUseCanonical");
			this.chkUseCanonical.Checked = true;
			this.chkUseCanonical.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUseCanonical.Name = "chkUseCanonical";
			this.chkUseCanonical.UseVisualStyleBackColor = true;
			// 
			// chkSkipNon200
			// 
			resources.ApplyResources(this.chkSkipNon200, "chkSkipNon200");
			this.chkSkipNon200.Checked = true;
			this.chkSkipNon200.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSkipNon200.Name = "chkSkipNon200";
			this.chkSkipNon200.UseVisualStyleBackColor = true;
			// 
			// chkSkipNoIndex
			// 
			resources.ApplyResources(this.chkSkipNoIndex, "chkSkipNoIndex");
			this.chkSkipNoIndex.Checked = true;
			this.chkSkipNoIndex.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSkipNoIndex.Name = "chkSkipNoIndex";
			this.chkSkipNoIndex.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.grpOrderBy, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.chkUseCanonical, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.chkSkipNon200, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.chkSkipNonCanonical, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.chkSkipNoIndex, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.pnlPriority, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.pnlAddImages, 1, 4);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// pnlPriority
			// 
			this.pnlPriority.Controls.Add(this.chkGrpAddPriority);
			resources.ApplyResources(this.pnlPriority, "pnlPriority");
			this.pnlPriority.Name = "pnlPriority";
			this.tableLayoutPanel.SetRowSpan(this.pnlPriority, 4);
			// 
			// pnlAddImages
			// 
			this.pnlAddImages.Controls.Add(this.chkGrpAddImages);
			resources.ApplyResources(this.pnlAddImages, "pnlAddImages");
			this.pnlAddImages.Name = "pnlAddImages";
			// 
			// chkGrpAddPriority
			// 
			this.chkGrpAddPriority.Checked = true;
			this.chkGrpAddPriority.Controls.Add(this.lblExplainNullPriority);
			this.chkGrpAddPriority.Controls.Add(this.lblDepthHome);
			this.chkGrpAddPriority.Controls.Add(this.lblDepth2nd);
			this.chkGrpAddPriority.Controls.Add(this.nudPriorityLevHP);
			this.chkGrpAddPriority.Controls.Add(this.lblDepth1st);
			this.chkGrpAddPriority.Controls.Add(this.nudPriorityLev1st);
			this.chkGrpAddPriority.Controls.Add(this.nudPriorityLev2nd);
			resources.ApplyResources(this.chkGrpAddPriority, "chkGrpAddPriority");
			this.chkGrpAddPriority.Name = "chkGrpAddPriority";
			this.chkGrpAddPriority.TabStop = false;
			// 
			// lblExplainNullPriority
			// 
			resources.ApplyResources(this.lblExplainNullPriority, "lblExplainNullPriority");
			this.lblExplainNullPriority.Name = "lblExplainNullPriority";
			// 
			// lblDepthHome
			// 
			resources.ApplyResources(this.lblDepthHome, "lblDepthHome");
			this.lblDepthHome.Name = "lblDepthHome";
			// 
			// lblDepth2nd
			// 
			resources.ApplyResources(this.lblDepth2nd, "lblDepth2nd");
			this.lblDepth2nd.Name = "lblDepth2nd";
			// 
			// nudPriorityLevHP
			// 
			this.nudPriorityLevHP.DecimalPlaces = 1;
			this.nudPriorityLevHP.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.nudPriorityLevHP, "nudPriorityLevHP");
			this.nudPriorityLevHP.Maximum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudPriorityLevHP.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nudPriorityLevHP.Name = "nudPriorityLevHP";
			this.nudPriorityLevHP.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// lblDepth1st
			// 
			resources.ApplyResources(this.lblDepth1st, "lblDepth1st");
			this.lblDepth1st.Name = "lblDepth1st";
			// 
			// nudPriorityLev1st
			// 
			this.nudPriorityLev1st.DecimalPlaces = 1;
			this.nudPriorityLev1st.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.nudPriorityLev1st, "nudPriorityLev1st");
			this.nudPriorityLev1st.Maximum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudPriorityLev1st.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nudPriorityLev1st.Name = "nudPriorityLev1st";
			this.nudPriorityLev1st.Value = new decimal(new int[] {
			9,
			0,
			0,
			65536});
			// 
			// nudPriorityLev2nd
			// 
			this.nudPriorityLev2nd.DecimalPlaces = 1;
			this.nudPriorityLev2nd.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.nudPriorityLev2nd, "nudPriorityLev2nd");
			this.nudPriorityLev2nd.Maximum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudPriorityLev2nd.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nudPriorityLev2nd.Name = "nudPriorityLev2nd";
			this.nudPriorityLev2nd.Value = new decimal(new int[] {
			7,
			0,
			0,
			65536});
			// 
			// chkGrpAddImages
			// 
			this.chkGrpAddImages.Controls.Add(this.chkSkipImagesWithNoAlt);
			this.chkGrpAddImages.Controls.Add(this.lblRelevantImagesMaxReferences);
			this.chkGrpAddImages.Controls.Add(this.nudRelevantImageMaxReferences);
			this.chkGrpAddImages.Controls.Add(this.chkSkipNonRelevantImages);
			resources.ApplyResources(this.chkGrpAddImages, "chkGrpAddImages");
			this.chkGrpAddImages.Name = "chkGrpAddImages";
			this.chkGrpAddImages.TabStop = false;
			// 
			// chkSkipImagesWithNoAlt
			// 
			resources.ApplyResources(this.chkSkipImagesWithNoAlt, "chkSkipImagesWithNoAlt");
			this.chkSkipImagesWithNoAlt.Checked = true;
			this.chkSkipImagesWithNoAlt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSkipImagesWithNoAlt.Name = "chkSkipImagesWithNoAlt";
			this.chkSkipImagesWithNoAlt.UseVisualStyleBackColor = true;
			// 
			// lblRelevantImagesMaxReferences
			// 
			resources.ApplyResources(this.lblRelevantImagesMaxReferences, "lblRelevantImagesMaxReferences");
			this.lblRelevantImagesMaxReferences.Name = "lblRelevantImagesMaxReferences";
			// 
			// nudRelevantImageMaxReferences
			// 
			resources.ApplyResources(this.nudRelevantImageMaxReferences, "nudRelevantImageMaxReferences");
			this.nudRelevantImageMaxReferences.Maximum = new decimal(new int[] {
			99,
			0,
			0,
			0});
			this.nudRelevantImageMaxReferences.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudRelevantImageMaxReferences.Name = "nudRelevantImageMaxReferences";
			this.nudRelevantImageMaxReferences.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// chkSkipNonRelevantImages
			// 
			resources.ApplyResources(this.chkSkipNonRelevantImages, "chkSkipNonRelevantImages");
			this.chkSkipNonRelevantImages.Name = "chkSkipNonRelevantImages";
			this.chkSkipNonRelevantImages.UseVisualStyleBackColor = true;
			// 
			// XmlSitemapExportOptionsUI
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "XmlSitemapExportOptionsUI";
			this.Load += new System.EventHandler(this.XmlSitemapExportOptionsUI_Load);
			this.grpOrderBy.ResumeLayout(false);
			this.grpOrderBy.PerformLayout();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.pnlPriority.ResumeLayout(false);
			this.pnlPriority.PerformLayout();
			this.pnlAddImages.ResumeLayout(false);
			this.pnlAddImages.PerformLayout();
			this.chkGrpAddPriority.ResumeLayout(false);
			this.chkGrpAddPriority.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPriorityLevHP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPriorityLev1st)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPriorityLev2nd)).EndInit();
			this.chkGrpAddImages.ResumeLayout(false);
			this.chkGrpAddImages.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRelevantImageMaxReferences)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.CheckBox chkSkipNonCanonical;
		private System.Windows.Forms.Label lblExplainNullPriority;
		private System.Windows.Forms.Label lblDepth2nd;
		private System.Windows.Forms.Label lblDepth1st;
		private System.Windows.Forms.NumericUpDown nudPriorityLev2nd;
		private System.Windows.Forms.NumericUpDown nudPriorityLev1st;
		private System.Windows.Forms.NumericUpDown nudPriorityLevHP;
		private System.Windows.Forms.Label lblDepthHome;
		private System.Windows.Forms.GroupBox grpOrderBy;
		private System.Windows.Forms.RadioButton rbOrderByAlphabet;
		private System.Windows.Forms.RadioButton rbOrderByCrawlProg;
		private System.Windows.Forms.CheckBox chkUseCanonical;
		private System.Windows.Forms.CheckBox chkSkipNon200;
		private System.Windows.Forms.CheckBox chkSkipNoIndex;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Panel pnlPriority;
		private System.Windows.Forms.Panel pnlAddImages;
		private CheckGroupBox chkGrpAddImages;
		private System.Windows.Forms.NumericUpDown nudRelevantImageMaxReferences;
		private System.Windows.Forms.CheckBox chkSkipNonRelevantImages;
		private System.Windows.Forms.Label lblRelevantImagesMaxReferences;
		private System.Windows.Forms.CheckBox chkSkipImagesWithNoAlt;
		private CheckGroupBox chkGrpAddPriority;
	}
}
