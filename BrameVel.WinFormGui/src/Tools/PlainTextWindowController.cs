/*
 * Decides what the plain-text window shows and when it shows it. SetContent records a page and its
 * optional readability result, and LoadContent pushes them to the view once per change. If a
 * change arrives while the window is not the visible tool, only needsToBeLoaded is set; the view
 * calls LoadContent later, on Enter or after a docking change. The remaining methods close the
 * form and raise help topics for the clicks the view forwards.
 */
using BrameVel.BL.Filters;
using BrameVel.BL.Readability;

using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;


namespace BrameVel.WinFormGui.Tools
{
	public class PlainTextWindowController:IController, ICloseController
	{
        IPlainTextWindowView view;
        PageHolder pageHolder;
        ReadabilityItem item;
        /// <summary>
        /// True between a content change and the next LoadContent; it keeps repeated Enter events
        /// from pushing the same text again.
        /// </summary>
        bool needsToBeLoaded;

		public PlainTextWindowController(IPlainTextWindowView view)
		{
            this.view = view;
            ((IView)view).Controller = this;
		}

        public void SetContent(PageHolder pageHolder, ReadabilityItem item)
        {
            // Only a change of page counts: null to a holder, a holder to null, or holders for
            // different Page objects. A new holder for the same page is ignored, even when it
            // brings a different item.
            if
            (
                (pageHolder == null && this.pageHolder != null)
                ||
                (pageHolder != null && this.pageHolder == null)
                ||
                (pageHolder != null && this.pageHolder != null && pageHolder.Page != this.pageHolder.Page)
            )
            {
                this.pageHolder = pageHolder;
                this.item = item;
                // The fields already hold the new page, but a disposed view is never marked or
                // loaded.
                if (view.IsSomethingDisposed()) { return; }
                needsToBeLoaded = true;
                if (view.IsToolVisible()) { LoadContent(); }
            }
        }

        public bool NeedsToBeLoaded()
        {
            return needsToBeLoaded;
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded) { return; }
            string text = null;
            string url = null;

            if (pageHolder != null && pageHolder.Page != null)
            {
                url = pageHolder.Page.GetPageFullUri().ToString();
                // With a readability item, the text and counters come from it; without one, the
                // holder's body text is shown and the counters are blanked.
                if (item != null)
                {
                    text = item.PlainText;
                    view.DisplayUICounters(item.Letters, item.Words, item.Sentences);
                }
                else
                {
                    text = pageHolder.GetBodyPlainText();
                    view.ClearUICounters();
                }
            }
            
            // With no page, url and text stay null and are passed on as null.
            view.DisplayPlainText(url, text);
            needsToBeLoaded = false;
        }

        #region ICloseController Members
        public void CloseForm()
        {
            // Returns without closing unless TheApp.Instance.Eto is set; after closing, the
            // controller holds no view.
            if (!ObjectModel.TheApp.Instance.Eto) { return; }
            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();
            view = null;
        }

        public void OnFormClosed()
        {

        }
        #endregion

        public IView View
        {
            get { return (IView)view; }
        }

        internal void RaiseVSSHelpEvent_PageUrl()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("PlainText_PageUrl");
        }

        internal void RaiseVSSHelpEvent_Words()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("PlainText_Words");
        }

        internal void RaiseVSSHelpEvent_Sentences()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("PlainText_Sentences");
        }

        internal void RaiseVSSHelpEvent_Characters()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("PlainText_Characters");
        }

        internal void RaiseVSSHelpEvent_TextViewer()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("PlainText_TextViewer");
        }

        internal void RaiseVSSHelpEvent_SearchPanel()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("PlainText_SearchPanel");
        }
    }
}
