/*
 * Runs a text search over crawled pages for the find dialog. DoFindAll checks the view's criteria,
 * then runs PageSearcher over InitialList on a background thread and reports progress to the
 * progress bar through PercentageChanged. When the search ends, the filtered list or the caught
 * exception is passed back to the view, unless the user has cancelled. Stop and FormClosing ask
 * the searcher to stop only while it reports that it is looping.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrameVel.BL;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    // !!!!!! Do not inherit this controller; it has not lifecyle management code
    /// <summary>
    /// this controller may receive an instance of the read-only collection of all (or more than one) <see cref="CrawledPage"/>s
    /// or it may receive the selected <see cref="CrawledPage"/>
    /// the view is concerned with searching a single page (selected one) or for multiple pages (as in the all pages initial set)
    /// </summary>
    public class FindPageDialogController
    {
        private readonly IFindPageDialogView view;
        /// <summary>
        /// this class has some public events to be notified
        /// </summary>
        private PageSearcher pageSearcher;

        /// <summary>
        /// Usefull to provide UI feedback e.g. w/ an animated progress bar
        /// </summary>
        private SplitProgressController pbLoad;

        public FindPageDialogController(IFindPageDialogView view)
        {
            this.view = view;
            // The progress controller is taken once here; every percentage event from the searcher
            // writes to it.
            pbLoad = this.view.GetSplitProgress().Controller;
            pageSearcher = new PageSearcher();
            pageSearcher.PercentageChanged += pageSearcher_PercentageChanged;
        }

        public void DoFindAll()
        {
            var sc = view.GetSearchPageCriteria();
            
            // An empty query is rejected before any work starts.
            if (string.IsNullOrEmpty(sc.FindWhat))
            {
                view.SetErrorFindWhat(Resources.Strings.FindPageDialog_EnterQuery);
                return;
            }
            // At least one field to search in must be ticked.
            if (!(sc.InUrl || sc.InTitle || sc.InDescription || sc.InHtml || sc.InPageText))
            {
                var message = Resources.Strings.FindPageDialog_SelectOneOption;
                view.SetErrorFindOptions(message);
                return;
            }
            // Stored only after validation, so it always holds the criteria of the last search
            // actually started.
            SearchCriteria = sc;

            view.ProgressBarShow();

            // Captured on the calling thread and set on the worker, so resource text produced
            // during the search uses the user's UI culture.
            var currentUiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            var thr = new Thread(() =>
             {
                 view.SetControlsEnabled(false);
                 System.Threading.Thread.CurrentThread.CurrentUICulture = currentUiCulture;

                 Exception exception = null;
                 List<CrawledPage> filteredList = null;
                 try
                 {
                     filteredList = pageSearcher.GetFilteredList(sc, InitialList);
                 }
                 catch (Exception ex)
                 {
                     // The exception is kept rather than rethrown and is passed to the view
                     // together with a null list.
                     exception = ex;
                 }
                 finally
                 {
                     //At the end, FindAll-I stage is complete!
                     //Invoke  FindAll-II stage (in main Thread) i.e. - FinalizeGetFilteredList 
                     if (!view.DidUserCancel)
                     {
                         // Skipped when the user cancelled, so a cancelled search gives no result
                         // callback.
                         view.FinalizeGetFilteredListException(filteredList, exception);
                     }
                 }
             })
             {
                 // A background thread does not keep the process alive after the last foreground
                 // thread has exited.
                 IsBackground = true
             };
            thr.Start();
        }

        private void pageSearcher_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            pbLoad.Percentage = e.Percentage;
        }

        public void Stop()
        {
            if (IsSearchRunning)
            {
                pageSearcher.Stop();
            }
        }

        public bool IsSearchRunning
        {
            get
            {
                // Reflects the searcher's own Looping flag, so Stop does nothing once a search has
                // finished.
                return pageSearcher != null && pageSearcher.Looping;
            }
        }

        public void FormClosing()
        {
            Stop();
        }

        public SearchPageCriteria SearchCriteria { get; private set; }

        /// <summary>
        /// if the parent form has a selectedPage or a read-only collection of all pages (or more than one, parent's caller's decision)
        /// </summary>
        public System.Collections.Generic.ICollection<CrawledPage> InitialList { get; set; }

        /// <summary>
        /// full or filtered list of pages
        /// </summary>
        public System.Collections.Generic.ICollection<CrawledPage> ResultList { get; set; }
    }


}
