/*
 * Right-docked tool window that shows the selected page's address in a read-only tool-strip box
 * and its stored URL-inspection text in an editor. A UrlInspectionWindowController attaches itself
 * through the Controller property and pushes content through the two display methods. Entering the
 * window asks it to load anything still pending, and clicks on the label, box or editor raise help
 * topics.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Tools
{
	public partial class UrlInspectionWindow : ToolWindow, IUrlInspectionWindowView
	{
		#region NOTES

		#endregion
		#region Construction and Infrastructure

		private UrlInspectionWindowController controller;

		public UrlInspectionWindow()
		{
			InitializeComponent();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			controller.OnFormClosed();
		}

		/// <summary>
		/// True only while the orchestrator reports this window as the current right-side tool; the
		/// controller then loads at once instead of deferring.
		/// </summary>
		public bool IsToolVisible()
		{
			return TabToolsOrchestrator.CurrentRightTool == this;
		}

		#endregion



		void IUrlInspectionWindowView.DisplayContentUrl(string resourceUrl)
		{
			SafeGui.SetToolStripItemText(toolStrip, tsTxtUrl, resourceUrl);
		}



		void IUrlInspectionWindowView.DisplayContentText(string json)
		{
			textEditor.Text = json;
			textEditor.Refresh();
		}



		/// <summary>
		/// Content that changed while the window was hidden is loaded here.
		/// </summary>
		private void UrlInspectionWindow_Enter(object sender, EventArgs e)
		{
			controller.LoadContent();
		}


		#region ICloseView Members

		public void CloseForm()
		{
		}


		public void DisposeForm()
		{
		}

		public bool IsFormDisposed
		{
			get { return IsDisposed; }
		}

		public bool IsSomethingDisposed()
		{
			return textEditor.IsDisposed;
		}

		#endregion




		/// <summary>
		/// Set by the controller's constructor; it must run before Enter or close, which both use
		/// the field.
		/// </summary>
		public BrameVel.WinFormGui.Forms.IController Controller
		{
			get { return controller; }
			set { controller = (UrlInspectionWindowController)value; }
		}

		private void tsLblUrl_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_PageUrl();
		}

		private void tsTxtUrl_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_PageUrl();
		}

		private void textEditor_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_TextViewer();
		}
	}
}
