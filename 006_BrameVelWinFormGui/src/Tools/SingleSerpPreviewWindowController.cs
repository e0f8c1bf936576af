using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools {
    /// <summary>
    /// Supports the task of making the SERP preview tool to display the page selected in the active MdiChild
    /// </summary>
    public class SingleSerpPreviewWindowController : IController {
        private ISingleSerpPreviewWindowView view;

        public SingleSerpPreviewWindowController(ISingleSerpPreviewWindowView view) {
            this.view = view;
            ((IView)view).Controller = this;
        }

        /// <summary>
        /// Takes the page as selected in the active MdiChild and shows it in the view.
        /// </summary>
        public void SetContent(CrawledPage page) {
            // Unlike the other controllers there is no deferral or duplicate check: every call
            // updates the view at once.
            if (view.IsSomethingDisposed()) {
                return;
            }
            view.SetContentInView(page);
        }

        public IView View {
            get { return (IView)view; }
        }
    }
}
