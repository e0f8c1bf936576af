/*
 * Tool window for a page's view state. A General tab shows its approximate size, its share of the
 * page and the raw text. A Details tab holds a label/type/value tree with boxes for the selected
 * node. A ViewStateWindowController drives it, passing models as plain objects that these methods
 * cast back to ViewStateModel and TreeModel. Entering triggers a pending load, and a new tree
 * selection refills the type and value boxes. Clicks on labels, their boxes, tabs, columns or
 * nodes raise help topics.
 */
using System;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ViewState;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
	public partial class ViewStateWindow : ToolWindow, IViewStateWindowView
	{
		#region NOTES

		#endregion

		#region Construction and Infrastructure

		private ViewStateWindowController controller;

		public ViewStateWindow()
		{
			InitializeComponent();
		}


		protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			controller.OnFormClosed();
		}

		/// <summary>
		/// The controller loads at once only while this is the orchestrator's current bottom tool.
		/// </summary>
		public bool IsToolVisible()
		{
			return TabToolsOrchestrator.CurrentBottomTool == this;
		}

		#endregion

		#region Events

		private void ViewStateWindow_Enter(object sender, EventArgs e)
		{
			controller.LoadContent();
		}



		private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
		{
			controller.UpdateTextFieldsAfterSelectionChanged();
		}

		#endregion

		#region IViewStateWindowView Members

		/// <summary>
		/// The model must be the TreeModel from ParseViewStateGraph, or the cast throws. All nodes
		/// are expanded after binding.
		/// </summary>
		public void BindModel(object model)
		{
			treeViewAdv.Model = (TreeModel)model;
			treeViewAdv.ExpandAll();
		}

		/// <summary>
		/// Prefixes "~" and formats with the current culture, e.g. 2000 shows "~2000".
		/// </summary>
		public void DisplaySizeBytes(int bytesNr)
		{
			SafeGui.SetText(txtSizeBytes, "~" + bytesNr.ToString(System.Globalization.CultureInfo.CurrentCulture));
		}

		/// <summary>
		/// Keeps at most two decimals and drops trailing zeros: 4.0 shows "4%", 3.14159 shows
		/// "3.14%".
		/// </summary>
		public void DisplayPagePercentage(double perc)
		{
			SafeGui.SetText(txtPagePercentage, string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.##}%", perc));
		}

		public void DisplayViewStateDecoded(string itemDecoded)
		{
			SafeGui.SetText(txtViewStateDec, itemDecoded);
		}


		/// <summary>
		/// Blank when the argument is not a ViewStateItem, as with no selection, or when its Type
		/// is null.
		/// </summary>
		public void DisplayTextType(object objType)
		{
			string displayText = null;
			ViewStateItem vsItem = objType as ViewStateItem;
			if (vsItem != null)
				displayText = (vsItem.Type == null) ? null : vsItem.Type.ToString();
			SafeGui.SetText(txtType, displayText);
		}

		public void DisplayTextValue(object objValue)
		{
			string displayText = null;
			ViewStateItem vsItem = objValue as ViewStateItem;
			if (vsItem != null)
				displayText = (vsItem.Value == null) ? null : vsItem.Value.ToString();
			SafeGui.SetText(txtValue, displayText);
		}

		/// <summary>
		/// Clears every box and unbinds the tree, so nothing from the previous page remains.
		/// </summary>
		public void CleanUI()
		{
			SafeGui.SetText(txtSizeBytes, null);
			SafeGui.SetText(txtPagePercentage, null);

			SafeGui.SetText(txtViewStateDec, null);

			SafeGui.SetText(txtType, null);
			SafeGui.SetText(txtValue, null);

			treeViewAdv.Model = null;
		}

		/// <summary>
		/// Gives the selected node's Tag only if it is a ViewStateItem; otherwise null.
		/// </summary>
		public object GetSelectedItem()
		{
			if (treeViewAdv.SelectedNode == null)
				return null;

			ViewStateItem model = treeViewAdv.SelectedNode.Tag as ViewStateItem;
			return model;
		}


		public object GetViewStateModel(string raw)
		{
			return new ViewStateModel(raw);
		}

		public object ParseViewStateGraph(object vsm)
		{
			return ((ViewStateModel)vsm).ParseViewStateGraph();
		}

		public string ErrorMessage(object vsm)
		{
			return ((ViewStateModel)vsm).ErrorMessage;
		}


		#endregion

		#region ICloseView Members

		public void CloseForm()
		{
		}

		public void DisposeForm()
		{
		}

		public bool IsFormDisposed
		{
			get { return this.IsDisposed; }
		}

		/// <summary>
		/// Always false, so the controller's disposed check never blocks a load here.
		/// </summary>
		public bool IsSomethingDisposed()
		{
			return false;
		}

		#endregion

		public BrameVel.WinFormGui.Forms.IController Controller
		{
			get { return controller; }
			set { controller = (ViewStateWindowController)value; }
		}

		private void lblSizeBytes_Click(object sender, EventArgs e)
		{
			TheApp.Instance.RaiseVSSHelpEvent("ViewState_lblSizeBytes");
		}

		private void lblPagePercentage_Click(object sender, EventArgs e)
		{
			TheApp.Instance.RaiseVSSHelpEvent("ViewState_lblPagePercentage");
		}

		private void lblViewStateDec_Click(object sender, EventArgs e)
		{
			TheApp.Instance.RaiseVSSHelpEvent("ViewState_lblViewStateDec");
		}

		private void lblType_Click(object sender, EventArgs e)
		{
			TheApp.Instance.RaiseVSSHelpEvent("ViewState_lblType");
		}

		private void lblValue_Click(object sender, EventArgs e)
		{
			TheApp.Instance.RaiseVSSHelpEvent("ViewState_lblValue");
		}

		/// <summary>
		/// Index 0 is General and 1 is Details, in the designer's order.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (tabControl.SelectedIndex)
			{
				case 0:
					TheApp.Instance.RaiseVSSHelpEvent("ViewState_tabGeneral");
					break;
				case 1:
					TheApp.Instance.RaiseVSSHelpEvent("ViewState_tabDetails");
					break;
			}

		}

		private void treeViewAdv_ColumnClicked(object sender, Aga.Controls.Tree.TreeColumnEventArgs e)
		{
			HighlightHelp(e.Column.Index);
		}

		/// <summary>
		/// Uses the node control's parent column, not its position in NodeControls, where value
		/// comes before type; a value cell gives index 2.
		/// </summary>
		private void treeViewAdv_NodeMouseClick(object sender, Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
		{
			if (e.Control == null)
				return;
			HighlightHelp(e.Control.ParentColumn.Index);
		}

		private void HighlightHelp(int index)
		{
            switch (index)
            {
                case 0:
                    TheApp.Instance.RaiseVSSHelpEvent("ViewState_colLabel");
                    break;
                case 1:
                    TheApp.Instance.RaiseVSSHelpEvent("ViewState_colType");
                    break;
                case 2:
                    TheApp.Instance.RaiseVSSHelpEvent("ViewState_colValue");
                    break;
            }
		}
	}

}
