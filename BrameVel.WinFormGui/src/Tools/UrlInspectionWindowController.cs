/*
 * Keeps the selected page and feeds its URL and URL-inspection text to the window. It loads at
 * once when the window is the visible right tool; otherwise it sets a pending flag, which the
 * window's Enter event clears through LoadContent.
 */
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Tools
{
	public class UrlInspectionWindowController : IController, ICloseController
	{
		#region Construction and Infrastructure

		IUrlInspectionWindowView view;
		PageHolder pageHolder;
		bool needsToBeLoaded;

		public UrlInspectionWindowController(IUrlInspectionWindowView view)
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
			// Both holders null, or both holding the same Page, counts as no change, so
			// re-selecting a page does not reload the editor.
			if ((pageHolder == null && this.pageHolder == null) || (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
			{
				return;
			}

			this.pageHolder = pageHolder;

			// The new holder is kept, but no load is scheduled while the editor is disposed.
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

			string json = null;
			string url = null;
			// A null holder or page passes null to both display methods.
			if (pageHolder != null && pageHolder.Page != null)
			{
				CrawledPage page = pageHolder.Page;

				url = page.Url;
				json = page.UrlInspection;
			}


			view.DisplayContentUrl(url);
			view.DisplayContentText(json);

			needsToBeLoaded = false;
		}

		internal void RaiseVSSHelpEvent_PageUrl()
		{
			TheApp.Instance.RaiseVSSHelpEvent("UrlInspection_PageUrl");
		}

		internal void RaiseVSSHelpEvent_TextViewer()
		{
			TheApp.Instance.RaiseVSSHelpEvent("UrlInspection_TextViewer");
		}
		#endregion

		#region ICloseController Members

		/// <summary>
		/// Ignored unless TheApp.Instance.Eto is set; otherwise the view is dropped and View
		/// returns null.
		/// </summary>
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
