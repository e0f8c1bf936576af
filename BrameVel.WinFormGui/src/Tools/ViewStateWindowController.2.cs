/*
 * Drives the panel that shows a page's decoded view state. SetContent records which page to show
 * and marks it stale. LoadContent does the work only while that flag is set: it clears the view,
 * shows the state's byte count and its share of the page's bytes, then either binds a parsed tree
 * or shows a truncated-content message. The needsToBeLoaded flag links the two, so a hidden panel
 * defers the work until LoadContent is called again.
 */
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.BL.ViewStateViewModel;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
	public class ViewStateWindowController : IController, ICloseController
	{
		IViewStateWindowView view;

		PageHolder pageHolder;
		bool needsToBeLoaded;

		public ViewStateWindowController(IViewStateWindowView view)
		{
			this.view = view;
			view.Controller = this;
		}

		public void SetContent(PageHolder pageHolder)
		{
			if (pageHolder == null && this.pageHolder == null)
				return;

			// The same page is already held, so reselecting it never triggers a reload.
			if (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
				return;

			this.pageHolder = pageHolder;
			needsToBeLoaded = true;

			if (view.IsToolVisible())
			{
				LoadContent();
			}
		}

		public void LoadContent()
		{
			if (!needsToBeLoaded) return;

			ViewStateDescriptor viewStateObject = pageHolder?.ViewState;
			view.CleanUI();

			if (viewStateObject != null && viewStateObject.Raw != null)
			{
				view.DisplaySizeBytes(viewStateObject.BytesNr);

				int bytes = pageHolder.Page.Bytes;
				// A zero-byte page yields 0 instead of dividing by zero. For example, 2,000 state
				// bytes in a 50,000-byte page gives 4.0.
				double percentage = bytes == 0 ? 0 : 100.0 * viewStateObject.BytesNr / bytes;

				view.DisplayPagePercentage(percentage);

				if (!viewStateObject.Truncated)
				{
					view.DisplayViewStateDecoded(viewStateObject.Decoded);
					object viewStateModel = view.GetViewStateModel(viewStateObject.Raw);
					object viewStateGraph = view.ParseViewStateGraph(viewStateModel);

					view.BindModel(viewStateGraph);

					if (view.ErrorMessage(viewStateModel) != null)
					{
						view.DisplayTextValue(view.ErrorMessage(viewStateModel));
					}
				}
				else
				{
					view.DisplayViewStateDecoded(Strings.ViewStateViewerTruncatedContent);
				}
			}

			// Also reached when the holder or its state is null: the view has been cleaned and the
			// flag is reset, so clearing the page empties the panel.
			needsToBeLoaded = false;
		}

		public void UpdateTextFieldsAfterSelectionChanged()
		{
			object selection = view.GetSelectedItem();

			if (selection == null)
			{
				view.DisplayTextType(null);
				view.DisplayTextValue(null);
			}
			else
			{
				view.DisplayTextType(selection);
				view.DisplayTextValue(selection);
			}
		}

		public void CloseForm()
		{
			if (!TheApp.Instance.Eto)
			{
				// do nothing, this is persistent form
			}
			else
			{
				((ICloseView)view).CloseForm();
				((ICloseView)view).DisposeForm();
				view = null;
			}
		}

		public void OnFormClosed()
		{
		}

		public IView View
		{
			get { return view; }
		}
	}
}
