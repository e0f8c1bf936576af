/*
 * Tracks the selected page and passes it to the validation panel. It loads right away when the
 * window is the visible bottom tool; otherwise it leaves a pending flag that the window's Enter
 * event clears. It also re-exposes the panel's ShowInCode and ShowInDom events, so a subscriber
 * here ends up on the panel controller through the view.
 */
using System;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Tools
{
	public class ValidationWindowController : IController, ICloseController
	{
		#region Construction and Infrastructure

		IValidationWindowView view;
		ValidationPanelController validationPanel;
		PageHolder pageHolder;
		bool needsToBeLoaded;

		public ValidationWindowController(IValidationWindowView view)
		{
			this.view = view;
			view.Controller = this;

			validationPanel = view.GetValidationPanelView().Controller;

		}


		#endregion

		#region Implementation

		public void SetContent(PageHolder pageHolder)
		{
			// Both null, or both holding the same Page, counts as no change and leaves the pending
			// flag as it was.
			if ((pageHolder == null && this.pageHolder == null) || (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
			{
				return;
			}

			this.pageHolder = pageHolder;

			if (view.IsSomethingDisposed())
			{
				return;
			}

			needsToBeLoaded = true;
			if (view.IsToolVisible())
			{
				LoadContent();
			}
		}



		public void LoadContent()
		{
			if (!needsToBeLoaded)
			{
				return;
			}

			// The holder may be null here; it is passed on unchanged.
			view.SetValidationPanelContent(pageHolder);

			needsToBeLoaded = false;
		}



		/// <summary>
		/// Handlers go to view.ShowInCode, which forwards them to the panel controller.
		/// </summary>
		public event EventHandler<BrameVel.Spider.ItemEventArgs<BrameVel.WinFormGui.Forms.CodeCoord>> ShowInCode
		{
			add { view.ShowInCode += value; }
			remove { view.ShowInCode -= value; }
		}


		public event EventHandler<BrameVel.Spider.ItemEventArgs<BrameVel.WinFormGui.Forms.CodeCoord>> ShowInDom
		{
			add { view.ShowInDom += value; }
			remove { view.ShowInDom -= value; }
		}

		#endregion

		#region ICloseController Members

		public void CloseForm()
		{
			// Ignored unless TheApp.Instance.Eto is set; otherwise the view is dropped and View
			// then returns null.
			if (!TheApp.Instance.Eto)
			{
				return;
			}

			view.CloseForm();
			view.DisposeForm();
			view = null;
		}

		public void OnFormClosed()
		{
		}

		#endregion

		public IView View
		{
			get { return view; }
		}



	}
}
