/*
 * Feeds a histogram of crawled pages to its view and defers drawing until the tool window is
 * visible. SetContent stores a new collection and marks it pending, and LoadContent pushes the
 * graph, mean, median and count to the view, then clears that mark. The constructor registers this
 * object as the view's controller. Help topics go through the application singleton.
 */
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
    public class HistogramWindowController : IController, ICloseController
    {
        private IHistogramWindowView view;
        private HistoBucketCollection<CrawledPage> histoBucketCollection;

        /// <summary>
        /// True from receiving a new collection until it is displayed, so LoadContent can skip
        /// needless redraws.
        /// </summary>
        private bool needsToBeLoaded;
        public HistogramWindowController(IHistogramWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }

        internal void SetContent(HistoBucketCollection<CrawledPage> histoBucketCollection)
        {
            if (histoBucketCollection == null)
            {
                view.ClearAll();
                this.histoBucketCollection = null;
                needsToBeLoaded = false;
            }
            else
            {
                // Passing the same reference again leaves both the view and the pending flag
                // unchanged.
                if (histoBucketCollection == this.histoBucketCollection)
                    return;
                this.histoBucketCollection = histoBucketCollection;
                needsToBeLoaded = true;
                // While hidden, the collection stays pending until LoadContent is called.
                if (view.IsToolVisible())
                {
                    LoadContent();
                }
            }
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded)
                return;
            view.DisplayGraph(histoBucketCollection);
            view.DisplayElementsMean(histoBucketCollection.Mean);
            view.DisplayElementsMedian(histoBucketCollection.Median);
            view.DisplayElementsCount(histoBucketCollection.Elements);
            // This is cleared only after all four displays, so later calls do nothing until
            // SetContent supplies a different collection.
            needsToBeLoaded = false;
        }

        public void CloseForm()
        {
            // Nothing is closed unless TheApp.Instance.Eto is set.
            if (!TheApp.Instance.Eto)
                return;
            view.CloseForm();
            view.DisposeForm();
            view = null;
        }

        public void OnFormClosed()
        {
        }

        public IView View
        {
            get { return view; }
        }

        internal void RaiseVSSHelpEvent_Elements()
        {
            TheApp.Instance.RaiseVSSHelpEvent("Histogram_Items");
        }

        internal void RaiseVSSHelpEvent_Mean()
        {
            TheApp.Instance.RaiseVSSHelpEvent("Histogram_Mean");
        }

        internal void RaiseVSSHelpEvent_Median()
        {
            TheApp.Instance.RaiseVSSHelpEvent("Histogram_Median");
        }

        internal void RaiseVSSHelpEvent_Graph()
        {
            TheApp.Instance.RaiseVSSHelpEvent("Histogram_Graph");
        }
    }
}
