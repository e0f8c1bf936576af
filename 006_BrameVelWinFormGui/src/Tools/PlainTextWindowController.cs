using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Forms;
using BrameVel.BL.Readability;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// The controller in the case of the PlainText window
    /// </summary>
    public class PlainTextWindowController : IController
    {
        /// <summary>
        /// The wired view
        /// </summary>
        IPlainTextWindowView view;

        /// <summary>
        /// Used while triggering side effects
        /// </summary>
        PageHolder pageHolder;

        /// <summary>
        /// Precomputed readability data; when present it supplies the text and the counters instead
        /// of the page body.
        /// </summary>
        ReadabilityItem item;

        /// <summary>
        /// While setting a content, it ensures that it is to be parsed once, and not again if not needed.
        /// Used not to load an already loaded control.
        ///
        /// It is restored to false at the time of loading the content.
        /// 
        /// </summary>
        bool needsToBeLoaded = false;

        public PlainTextWindowController(IPlainTextWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }

        /// <summary>
        /// Store parameters needed for actually performing content fill in,
        /// but does the actual filling in only if the tool is visible.
        /// 
        /// This was needed because when the tool is not visible, there is no need to spend valuable resources for loading it.
        /// 
        /// </summary>
        /// <param name="pageHolder"></param>
        /// <param name="item"></param>
        public void SetContent(PageHolder pageHolder, ReadabilityItem item)
        {
            // Exit if the pageHolder is already loaded
            if ((pageHolder == null && this.pageHolder == null) ||
                (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
            {
                // Only the page is compared, so a new ReadabilityItem for the same page is ignored
                // here.
                return;
            }
           

            this.pageHolder = pageHolder; // Keeps track of as needed when triggering side effects
            // Stored before the disposed check, so the latest item is kept for a later load.
            this.item = item;

            // Discontinue the process if the grid has been disposed
            if (view.IsSomethingDisposed())
            {
                return;
            }

            // Mark the content as needing to be loaded if the tool becomes visible
            needsToBeLoaded = true;

            // Load content immediately if the tool is visible
            if (view.IsToolVisible())
            {
                this.LoadContent();
            }
        }

        /// <summary>
        /// Lets the view decide, for example on becoming visible, whether LoadContent has pending
        /// work.
        /// </summary>
        public bool NeedsToBeLoaded()
        {
            return needsToBeLoaded;
        }

        /// <summary>
        /// Fills in the content from pageHolder
        /// </summary>
        public void LoadContent()
        {
            // If no need to load the content, exit method
            if (needsToBeLoaded == false)
            {
                return;
            }

            string text = null;
            // With no page, null text is displayed and the counters are left as they were.
            if (pageHolder != null && pageHolder.Page != null) // pageholder can seem to be disposed if no page is selected currently from main grid
            {
                if (item != null)
                {
                    text = item.PlainText;
                    this.view.DisplayUICounters(item.Letters, item.Words, item.Sentences);
                }
                else
                {
                    text = pageHolder.GetBodyPlainText();
                    // Counters are cleared because the raw body text has no letter, word or
                    // sentence counts.
                    this.view.ClearUICounters();
                }
            }
            view.DisplayPlainText(text);

            // Set value of control indicating whether the content is visible
            needsToBeLoaded = false;
        }

        #region IController Members

        public IView View
        {
            get { return view; }
        }

        #endregion
    }
}
