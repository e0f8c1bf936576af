namespace BrameVel.WinFormGui.Tools
{
	partial class ViewStateWindow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewStateWindow));
			this.treeViewAdv = new Aga.Controls.Tree.TreeViewAdv();
			this.colLabel = new Aga.Controls.Tree.TreeColumn();
			this.colType = new Aga.Controls.Tree.TreeColumn();
			this.colValue = new Aga.Controls.Tree.TreeColumn();
			this.nodeLabel = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeValue = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeType = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.txtPagePercentage = new System.Windows.Forms.TextBox();
			this.lblPagePercentage = new System.Windows.Forms.Label();
			this.txtSizeBytes = new System.Windows.Forms.TextBox();
			this.lblSizeBytes = new System.Windows.Forms.Label();
			this.txtViewStateDec = new System.Windows.Forms.TextBox();
			this.lblViewStateDec = new System.Windows.Forms.Label();
			this.tabDetails = new System.Windows.Forms.TabPage();
			this.lblValue = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.txtType = new System.Windows.Forms.TextBox();
			this.tabControl.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewAdv
			// 
			resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
			this.treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewAdv.Columns.Add(this.colLabel);
			this.treeViewAdv.Columns.Add(this.colType);
			this.treeViewAdv.Columns.Add(this.colValue);
			this.treeViewAdv.DefaultToolTipProvider = null;
			this.treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
			this.treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
			this.treeViewAdv.Model = null;
			this.treeViewAdv.Name = "treeViewAdv";
			this.treeViewAdv.NodeControls.Add(this.nodeLabel);
			this.treeViewAdv.NodeControls.Add(this.nodeValue);
			this.treeViewAdv.NodeControls.Add(this.nodeType);
			this.treeViewAdv.SelectedNode = null;
			this.treeViewAdv.UseColumns = true;
			this.treeViewAdv.NodeMouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.treeViewAdv_NodeMouseClick);
			this.treeViewAdv.ColumnClicked += new System.EventHandler<Aga.Controls.Tree.TreeColumnEventArgs>(this.treeViewAdv_ColumnClicked);
			this.treeViewAdv.SelectionChanged += new System.EventHandler(this.treeViewAdv_SelectionChanged);
			// 
			// colLabel
			// 
			resources.ApplyResources(this.colLabel, "colLabel");
			this.colLabel.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// colType
			// 
			resources.ApplyResources(this.colType, "colType");
			this.colType.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// colValue
			// 
			resources.ApplyResources(this.colValue, "colValue");
			this.colValue.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// nodeLabel
			// 
			this.nodeLabel.DataPropertyName = "Label";
			this.nodeLabel.IncrementalSearchEnabled = true;
			this.nodeLabel.LeftMargin = 3;
			this.nodeLabel.ParentColumn = this.colLabel;
			// 
			// nodeValue
			// 
			this.nodeValue.DataPropertyName = "DisplayValue";
			this.nodeValue.IncrementalSearchEnabled = true;
			this.nodeValue.LeftMargin = 3;
			this.nodeValue.ParentColumn = this.colValue;
			// 
			// nodeType
			// 
			this.nodeType.DataPropertyName = "Type";
			this.nodeType.IncrementalSearchEnabled = true;
			this.nodeType.LeftMargin = 3;
			this.nodeType.ParentColumn = this.colType;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabGeneral);
			this.tabControl.Controls.Add(this.tabDetails);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.txtPagePercentage);
			this.tabGeneral.Controls.Add(this.lblPagePercentage);
			this.tabGeneral.Controls.Add(this.txtSizeBytes);
			this.tabGeneral.Controls.Add(this.lblSizeBytes);
			this.tabGeneral.Controls.Add(this.txtViewStateDec);
			this.tabGeneral.Controls.Add(this.lblViewStateDec);
			resources.ApplyResources(this.tabGeneral, "tabGeneral");
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// txtPagePercentage
			// 
			resources.ApplyResources(this.txtPagePercentage, "txtPagePercentage");
			this.txtPagePercentage.Name = "txtPagePercentage";
			this.txtPagePercentage.ReadOnly = true;
			this.txtPagePercentage.Click += new System.EventHandler(this.lblPagePercentage_Click);
			// 
			// lblPagePercentage
			// 
			resources.ApplyResources(this.lblPagePercentage, "lblPagePercentage");
			this.lblPagePercentage.Name = "lblPagePercentage";
			this.lblPagePercentage.Click += new System.EventHandler(this.lblPagePercentage_Click);
			// 
			// txtSizeBytes
			// 
			resources.ApplyResources(this.txtSizeBytes, "txtSizeBytes");
			this.txtSizeBytes.Name = "txtSizeBytes";
			this.txtSizeBytes.ReadOnly = true;
			this.txtSizeBytes.Click += new System.EventHandler(this.lblSizeBytes_Click);
			// 
			// lblSizeBytes
			// 
			resources.ApplyResources(this.lblSizeBytes, "lblSizeBytes");
			this.lblSizeBytes.Name = "lblSizeBytes";
			this.lblSizeBytes.Click += new System.EventHandler(this.lblSizeBytes_Click);
			// 
			// txtViewStateDec
			// 
			resources.ApplyResources(this.txtViewStateDec, "txtViewStateDec");
			this.txtViewStateDec.Name = "txtViewStateDec";
			this.txtViewStateDec.ReadOnly = true;
			this.txtViewStateDec.Click += new System.EventHandler(this.lblViewStateDec_Click);
			// 
			// lblViewStateDec
			// 
			resources.ApplyResources(this.lblViewStateDec, "lblViewStateDec");
			this.lblViewStateDec.Name = "lblViewStateDec";
			this.lblViewStateDec.Click += new System.EventHandler(this.lblViewStateDec_Click);
			// 
			// tabDetails
			// 
			this.tabDetails.Controls.Add(this.lblValue);
			this.tabDetails.Controls.Add(this.lblType);
			this.tabDetails.Controls.Add(this.txtValue);
			this.tabDetails.Controls.Add(this.txtType);
			this.tabDetails.Controls.Add(this.treeViewAdv);
			resources.ApplyResources(this.tabDetails, "tabDetails");
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.UseVisualStyleBackColor = true;
			// 
			// lblValue
			// 
			resources.ApplyResources(this.lblValue, "lblValue");
			this.lblValue.Name = "lblValue";
			this.lblValue.Click += new System.EventHandler(this.lblValue_Click);
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			this.lblType.Click += new System.EventHandler(this.lblType_Click);
			// 
			// txtValue
			// 
			resources.ApplyResources(this.txtValue, "txtValue");
			this.txtValue.Name = "txtValue";
			this.txtValue.ReadOnly = true;
			this.txtValue.Click += new System.EventHandler(this.lblValue_Click);
			// 
			// txtType
			// 
			resources.ApplyResources(this.txtType, "txtType");
			this.txtType.Name = "txtType";
			this.txtType.ReadOnly = true;
			this.txtType.Click += new System.EventHandler(this.lblType_Click);
			// 
			// ViewStateWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = "ViewStateWindow";
			this.Enter += new System.EventHandler(this.ViewStateWindow_Enter);
			this.tabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabDetails.ResumeLayout(false);
			this.tabDetails.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private Aga.Controls.Tree.TreeViewAdv treeViewAdv;
		private Aga.Controls.Tree.TreeColumn colLabel;
		private Aga.Controls.Tree.TreeColumn colType;
		private Aga.Controls.Tree.TreeColumn colValue;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeLabel;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeValue;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeType;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabDetails;
		private System.Windows.Forms.TextBox txtViewStateDec;
		private System.Windows.Forms.Label lblViewStateDec;
		private System.Windows.Forms.TextBox txtSizeBytes;
		private System.Windows.Forms.Label lblSizeBytes;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.TextBox txtPagePercentage;
		private System.Windows.Forms.Label lblPagePercentage;
	}
}
