/*
 * Loads the selected page's view state into the window: its size, its share of the page, the raw
 * text and a parsed tree. Any parse error is shown as an application error. It loads at once when
 * the window is visible; otherwise it waits for the window's Enter event. It refreshes the type
 * and value boxes on every selection change.
 */
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.ViewState;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.GuiInterfaces;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
	public class ViewStateWindowController : IController, ICloseController
	{
		#region Construction and Infrastructure

		IViewStateWindowView view;
		PageHolder pageHolder;
		bool needsToBeLoaded;

		public ViewStateWindowController(IViewStateWindowView view)
		{
			this.view = view;
			view.Controller = this;
		}

		public bool NeedsToBeLoaded()
		{
			return needsToBeLoaded;
		}

		#endregion

		#region Implementation

		public void SetContent(PageHolder pageHolder)
		{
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

			// Clearing first leaves the window empty for a null holder or page instead of showing
			// the previous page.
			view.CleanUI();

			if (pageHolder != null && pageHolder.Page != null)
			{
				CrawledPage page = pageHolder.Page;

				string rawViewState = page.ViewState;
				// With null ViewState the size and percentage stay blank, but parsing and the raw
				// display still run.
				if (rawViewState != null)
				{
					view.DisplaySizeBytes(rawViewState.Length);
					// Counts characters, e.g. 2,000 of an HtmlLength of 50,000 gives 4, shown
					// "4%".
					view.DisplayPagePercentage(((double)rawViewState.Length / (double)page.HtmlLength) * 100d);
				}

				var model = view.GetViewStateModel(page.ViewState);

				view.DisplayViewStateDecoded(rawViewState);

				view.BindModel(view.ParseViewStateGraph(model));
				// Read after the parse; a message is reported while the returned tree stays bound.
				string msg = view.ErrorMessage(model);
				if (msg != null)
				{
					TheApp.Instance.DisplayError(msg);
				}
			}

			needsToBeLoaded = false;
		}

		/// <summary>
		/// An empty selection gives null, blanking both boxes.
		/// </summary>
		public void UpdateTextFieldsAfterSelectionChanged()
		{
			var item = view.GetSelectedItem();
			view.DisplayTextType(item);
			view.DisplayTextValue(item);
		}


		#endregion

		#region ICloseController Members

		public void CloseForm()
		{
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
