/*
 * Controller for the single search-result preview window: it binds to the view and passes a
 * crawled page to a SerpItemController built on the view's snippet sub-view.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class SingleSerpPreviewWindowController : IController, ICloseController
    {
        private ISingleSerpPreviewWindowView view;

        private SerpItemController serpItem;

        public SingleSerpPreviewWindowController(ISingleSerpPreviewWindowView view)
        {
            this.view = view;
            // The view gets its controller before the sub-view is requested, so the view is
            // already bound when GetSerpItemView runs.
            view.Controller = this;
            serpItem = new SerpItemController(view.GetSerpItemView());            
        }

        public void SetContent(CrawledPage page)
        {
            // Skips the update once the view reports a disposed part.
            if (view.IsSomethingDisposed()) return;
            serpItem.SetContent(page);
        }

        #region ICloseController Members

        public void CloseForm()
        {
            // Closes, disposes and drops the view only when TheApp.Instance.Eto is true, and
            // otherwise does nothing.
            if (!TheApp.Instance.Eto)
                return;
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
