/*
 * Feeds the plain text of the selected page, plus readability counters when available, to a tool
 * window view, and defers the work while the tool is hidden. SetContent records the page and item
 * and marks them pending. LoadContent pushes them to the view and clears the flag, so the view can
 * call it later, after checking NeedsToBeLoaded. CloseForm tears down the view only when
 * TheApp.Instance.Eto is set.
 */
using BrameVel.BL.Readability;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class PlainTextWindowController : BrameVel.WinFormGui.Forms.IController, GuiInterfaces.ICloseController
    {
        IPlainTextWindowView view;
        BrameVel.BL.Filters.PageHolder pageHolder;
        ReadabilityItem item;
        bool needsToBeLoaded;

        public PlainTextWindowController(IPlainTextWindowView view)
        {
            this.view = view;
			view.Controller = this;
        }

        public void SetContent(BrameVel.BL.Filters.PageHolder pageHolder, ReadabilityItem item)
        {
            // Returns early when the old and new holders are both null or point at the same Page,
            // so a different item alone does not trigger a reload.
            if((pageHolder == null && this.pageHolder == null) ||
				(pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
				return;

            this.pageHolder = pageHolder;
            this.item = item;

			// Stops before flagging when the view reports disposed parts, so LoadContent will not
			// push anything into it.
			if(view.IsSomethingDisposed())
				return;

            this.needsToBeLoaded = true;

            if(view.IsToolVisible())
                LoadContent();
        }

        public bool NeedsToBeLoaded()
        {
            return this.needsToBeLoaded;
        }

        public void LoadContent()
        {
            if(!this.needsToBeLoaded)
                return;

            string plainText = null;
            string url = null;
            // With no holder or page, url and plainText stay null and the view receives two nulls.
            if(pageHolder != null && pageHolder.Page != null)
            {
                url = pageHolder.Page.GetPageFullUri().ToString();

                // A readability item supplies precomputed text and counters; without one, the body
                // text is extracted from the holder and the counters are cleared.
                if(item != null)
                {
                    plainText = item.PlainText;
                    view.DisplayUICounters(item.Letters, item.Words, item.Sentences);
                }
                else
                {
                    plainText = pageHolder.GetBodyPlainText();
                    view.ClearUICounters();
                }
            }

            view.DisplayPlainText(url, plainText);
            this.needsToBeLoaded = false;
        }

        #region ICloseController Members

        public void CloseForm()
        {
			if(!TheApp.Instance.Eto)
				return;
			
			view.CloseForm();
			view.DisposeForm();

			this.view = null;
        }

        public void OnFormClosed()
        {
        }

		public BrameVel.WinFormGui.Forms.IView View
		{
			get
			{
				return view;
			}
		}

		#endregion
	}
}
