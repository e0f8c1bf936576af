/*
 * Bottom-docked tool window that hosts a ValidationPanel and lets a ValidationWindowController
 * drive it. The controller hands over the selected page through SetValidationPanelContent, which
 * goes straight to the panel's own controller. Entering the window asks the controller to load
 * anything pending. ShowInCode and ShowInDom are not stored here; subscriptions pass through to
 * the panel controller.
 */
using System;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.BL.Filters;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
	public partial class ValidationWindow : ToolWindow, IValidationWindowView
	{
		#region NOTES
		#endregion

		#region Construction and Infrastructure

		private ValidationWindowController controller;
		private ValidationPanelController panelController;

		public ValidationWindow()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates validationPanel.
			panelController = validationPanel.Controller;
		}

		protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			controller.OnFormClosed();
		}

		public bool IsToolVisible()
		{
			return TabToolsOrchestrator.CurrentBottomTool == this;
		}

		#endregion




		public void SetValidationPanelContent(PageHolder pageHolder)
		{
			panelController.SetContent(pageHolder);
		}



		private void ValidationWindow_Enter(object sender, EventArgs e)
		{
			controller.LoadContent();
		}

		#region IValidationWindowView Members

		/// <summary>
		/// Adding or removing a handler here does so on the panel controller's event, so the panel
		/// raises it directly to subscribers.
		/// </summary>
		public event EventHandler<BrameVel.Spider.ItemEventArgs<BrameVel.WinFormGui.Forms.CodeCoord>> ShowInCode
		{
			add { panelController.ShowInCode += value; }
			remove { panelController.ShowInCode -= value; }
		}


		public event EventHandler<BrameVel.Spider.ItemEventArgs<BrameVel.WinFormGui.Forms.CodeCoord>> ShowInDom
		{
			add { panelController.ShowInDom += value; }
			remove { panelController.ShowInDom -= value; }
		}


		public BrameVel.WinFormGui.Controls.IValidationPanelView GetValidationPanelView()
		{
			return validationPanel;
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
			get { return IsDisposed; }
		}

		/// <summary>
		/// Checks only the panel; once it is disposed the controller stops scheduling loads.
		/// </summary>
		public bool IsSomethingDisposed()
		{
			return validationPanel.IsDisposed;
		}

		#endregion

		public BrameVel.WinFormGui.Forms.IController Controller
		{
			get { return controller; }
			set { controller = (ValidationWindowController)value; }
		}
	}
}
