/*
 * Drives a suggestion tree view from a map of issue names to affected crawled pages. SetDictionary
 * stores the map and fills the counters. PrepareDataMain then builds the tree on a background
 * thread with a builder that the view creates. Builder progress events move the progress bar and
 * let the tree repaint. When the build ends, the bar is set full, a one-shot timer hides it a
 * second later, and DataIsReady restores the cursor. The remaining members act on the page
 * selected in the view or open a tabular view, and SetDictionary must run before PrepareDataMain
 * or TabularView because both read dic.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Timers;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeController : IController, IPageSelector
    {
        private ISuggestionTreeView view;
        private TextProgressBarController pbLoad;
        private Dictionary<string, List<CrawledPage>> dic;        
        private CrawlingSession crawlSession;
        private string text;
        public string CriteriaText { get; set; } 
        private System.Timers.Timer timer;
        /// <summary>
        /// Guards timer, which is created on the build thread and torn down in the Elapsed
        /// callback, which a System.Timers.Timer raises on a thread-pool thread.
        /// </summary>
        private readonly object timerLock = new object();

        /// <summary>
        /// Stays -1 until SetDictionary runs; it is only handed on unchanged to the tabular
        /// command.
        /// </summary>
        private int totPages = -1;

        /// <summary>
        /// Registers itself as the view's controller, takes the progress bar controller from the
        /// view, and subscribes its own cursor reset to DataIsReady.
        /// </summary>
        public SuggestionTreeController(ISuggestionTreeView view)
        {
            this.view = view;
            ((IView)view).Controller = this;
            pbLoad = this.view.GetTextProgressBarView().Controller;
            DataIsReady += new EventHandler(SuggestionTree_DataIsReady);

        }

        public void SetDictionary(string dupValueName, Dictionary<string, List<CrawledPage>> dic,
            string text, int totValidPages, CrawlingSession crawlSession, int totPages)
        {
            this.crawlSession = crawlSession;
            this.totPages = totPages;
            this.view.SetColName(dupValueName);
            this.view.SetColumnVisibilities();
            this.dic = dic;
            this.text = text;
            SetCounters(dic, totValidPages);           
            view.SetItemText(text + ":");

        }

        /// <summary>
        /// Costruisce il tree.
        /// </summary>
        public void PrepareDataMain()
        {
            view.SetWaitCursor();
            // The worker copies the caller's culture and UI culture so text and numbers produced
            // during the build match the UI, and as a background thread it does not keep the
            // process alive.
            Thread t1 = new Thread(new ThreadStart(PrepareDataMainAsynch))
                {
                    // *** prepara le numerazioni culturali del thread ***
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                    IsBackground = true
                };
            t1.Start();
        }

        private void PrepareDataMainAsynch()
        {
            // *** recupera i parametri per la visualizzazione dell'albero ****
            IEditionMediator sm = IocContainer.GetEditionMediator();

            // *** prepara il costruttore dell'albero ***
            ISuggestionTreeModelBuilder builder = view.CreateModelBuilder();
            // The width and line delegates forward to PixelMeasurer and FittingLinesMeasurer, so
            // both must be assigned before PrepareDataMain or invoking them throws
            // NullReferenceException.
            builder.WordCounter = HtmlSuggestions.CalculateWordsCount;
            builder.WidthComputer = CalculateTextWidth;
            builder.LinesComputer = CalculateLines;

            SuggTreeBuildOptions options = new SuggTreeBuildOptions
            {
                ShowTopItemWords = view.ShowTopItemWords,
                ShowTopItemWidth = view.ShowTopItemWidth,
                ShowTopItemLines = view.ShowTopItemLines
            };

            builder.Max1stLevelNodes = sm.SuggTreeMax1stLevelNodes;
            builder.Max2ndLevelNodes = sm.SuggTreeMax2ndLevelNodes;

            int affected;

            // Removing before adding keeps a single subscription; removing a handler that is not
            // attached does nothing.
            builder.PercentageChanged -= new EventHandler<ProgressionEventArgs>(builder_PercentageChanged);
            builder.PercentageChanged += new EventHandler<ProgressionEventArgs>(builder_PercentageChanged);
                       
            // Example: with A=5 pages, B=3, C=3 and a limit of 2, ordering by count and then by
            // name keeps A and B, so affected is 8; with no limit, all 11 are summed.
            if (sm.SuggTreeMax1stLevelNodes != int.MaxValue)
            {
                List<string> topIssueNames = new List<string>(dic.Keys);
                var top = topIssueNames.OrderByDescending(x => dic[x].Count).ThenBy(x => x).Take(sm.SuggTreeMax1stLevelNodes);
                int num = 0;
                foreach (var issueName in top)
                    num += dic[issueName].Count;
                affected = num;
            }
            else
            {
                affected = dic.Sum(x => x.Value.Count);
            }

            // Binding and building each run between a suspend and a resume, so the tree is not
            // redrawn for every node added.
            view.SafeTreeSuspend();
            view.SafeTreeBind();
            view.SafeTreeResume();

            view.SafeTreeSuspend();          
            builder.Start(dic, affected, options);         
            view.SafeTreeResume();                     
          
            // Forces the bar to full whatever percentage the builder last reported.
            pbLoad.SetValue(pbLoad.GetMaximum());

            // A timer left from an earlier build is stopped and its handler detached before being
            // re-attached, so Elapsed fires once; AutoReset false gives a single tick after 1000
            // ms.
            lock (timerLock)
            {
                if (timer == null)
                {
                    timer = new System.Timers.Timer();
                }
                else
                {
                    timer.Stop();
                    timer.Enabled = false;
                    timer.Elapsed -= new ElapsedEventHandler(this.timer_ElapsedOneLastTime);
                }
                timer.Interval = 1000;
                timer.AutoReset = false;
                timer.Elapsed += new ElapsedEventHandler(timer_ElapsedOneLastTime);
                timer.Enabled = true;
            }
                      
            // Raised on the worker thread, so DataIsReady handlers run there too.
            OnDataIsReady(EventArgs.Empty);
        }

        /// <summary>
        /// On each progress report, the first node is selected and expanded, and the tree is
        /// briefly resumed so the nodes built so far show before it is suspended again for the rest
        /// of the build.
        /// </summary>
        private void builder_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            view.GetProgressValue();
            view.SelectAndExpandFirst();
            view.SafeTreeResume();
            view.SafeTreeSuspend();
            pbLoad.Percentage = e.Percentage;
        }

        private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
        {
            // Does nothing once the form has no handle or the progress bar is disposed.
            if (pbLoad == null || !view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                return;

            /* progresso finale arrivato */
            view.ProgressVisible(false);

            // Nulling the field after disposal makes the next PrepareDataMain create a fresh
            // timer.
            lock (timerLock)
            {
                if (timer != null)
                {
                    timer.Enabled = false;
                    timer.Stop();
                    timer.Close();
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        protected event EventHandler DataIsReady;

        protected virtual void OnDataIsReady(EventArgs e)
        {
            if (DataIsReady != null)
                DataIsReady(this, e);
        }

        private void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            view.SetDefaultCursor();
        }

        /// <summary>
        /// Assegna un delegato per determinare l'ampiezza di un testo espresso in pixels.
        /// </summary>
        public HtmlSuggestions.GetPixelsWidthDelegate PixelMeasurer { get; set; }

        private int CalculateTextWidth(string txt)
        {
            return PixelMeasurer.Invoke(txt);
        }

        public HtmlSuggestions.GetFittingLinesDelegate FittingLinesMeasurer { get; set; }

        private int CalculateLines(string txt)
        {
            return FittingLinesMeasurer.Invoke(txt);
        }

        /// <summary>
        /// Counts every list entry, so a page listed under two issues counts twice. Example: 25 of
        /// 200 valid pages gives "25 / 200 (12.5%)", and 0 valid pages gives 0%.
        /// </summary>
        private void SetCounters(Dictionary<string, List<CrawledPage>> dic, int totValidPages)
        {
            view.SetItemCount(dic.Count.ToString(CultureInfo.CurrentCulture));

            int totAffectedPages = dic.Sum(x => x.Value.Count);
            AffectedPages = totAffectedPages;
            decimal percent = totValidPages != 0 ? (totAffectedPages * 100M) / totValidPages : 0.0M;
            string affectedPages = string.Format(CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##}%)", totAffectedPages, totValidPages, percent);
            view.SetAffectedPages(affectedPages);
        }

        public void SetCriteriaFields(string text)
        {
            view.SetCriteriaFields(text);
        }

        public int AffectedPages { get; set; }

        /// <summary>
        /// Relays the tree's selection to subscribers, keeping the original sender.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            if (PageNodeSelected != null)
                PageNodeSelected(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void CopyFullUrl()
        {
            // With no selected page, nothing is copied.
            CrawledPage pg = view.GetSelectedPage(false);

            if (pg == null)
                return;
            var url = pg.GetPageFullUri();
            view.CopyToClipboard(url.ToString());
        }

        public void BrowseUrl(IntPtr handle)
        {
            CrawledPage pg = view.GetSelectedPage(false);
            if (pg == null)
                return;
            var url = pg.GetPageFullUri();
            BrowserLauncher.Start(url.ToString(), handle);
        }

        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage();
        }

        /// <summary>
        /// Flattens all issue lists into one, repeating pages that appear under several keys. The
        /// command receives the stored session, text and totPages with the LoadProject mode and a
        /// null filter.
        /// </summary>
        public void TabularView()
        {           
            List<CrawledPage> issuesPgs = new List<CrawledPage>();
            foreach (string key in dic.Keys)
            {
                issuesPgs.AddRange(dic[key]);
            }
            TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, crawlSession, null,
                StartProjectFormController.StartMode.LoadProject, null, text, issuesPgs, totPages, (CustomFilter)null);
        }

        /// <summary>
        /// Exposes the same IView cast the constructor uses to register the controller.
        /// </summary>
        public IView View
        {
            get { return (IView)view; }
        }
    }
}
