/*
 * Shows crawled pages grouped by a shared issue value, fills a tree in the background and handles
 * selection, copying, the tabular view and export. SetDictionary must run first: it stores the
 * groups and the label delegates, and writes the counters to the view. PrepareDataMain then starts
 * a background thread running PrepareDataMainAsynch. That method configures the view's model
 * builder, builds the tree while reporting progress, and starts a one-shot timer that hides the
 * progress bar. It then raises DataIsReady, which restores the cursor. Exports and the tabular
 * view read the same groups and the view's visible columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeController : Forms.IController, GuiInterfaces.IPageSelector
    {
        private ISuggestionTreeView view = null;
        private TextProgressBarController pbLoad;
        /// <summary>
        /// Maps each shared issue value to the pages that share it. It is null until SetDictionary,
        /// so PrepareDataMain and TabularView throw NullReferenceException if called before it.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> dic;
        private CrawlingSession crawlSession;
        /// <summary>
        /// Label text taken once in SetDictionary and passed to the tabular view. A language change
        /// refreshes the on-screen label but not this field.
        /// </summary>
        private string text;
        /// <summary>
        /// One-shot timer that hides the progress bar after a build. PrepareDataMainAsynch creates
        /// it; its own Elapsed handler or Dispose disposes it and sets it back to null.
        /// </summary>
        private System.Timers.Timer timer;
        private readonly object timerLock = new object();

        public string CriteriaText { get; set; }
        /// <summary>
        /// Caller-supplied page total, forwarded only to the tabular view. It is -1 until
        /// SetDictionary, and it is separate from the local total used for progress in
        /// PrepareDataMainAsynch.
        /// </summary>
        private int totPages = -1;

        public SuggestionTreeController(ISuggestionTreeView view)
        {
            // Registers this object as the view's controller so the view can call back into it.
            this.view = view; ((Forms.IView)view).Controller = this;
            pbLoad = view.GetTextProgressBarView().Controller;
            // Pairs with the wait cursor set in PrepareDataMain; the handler restores the default
            // cursor once the build finishes.
            DataIsReady += new System.EventHandler(this.SuggestionTree_DataIsReady);

            // An application-wide event holds a reference to this controller until Dispose
            // unsubscribes it.
            TheApp.Instance.PostLanguageChanged += Instance_PostLanguageChanged;
        }

        /// <summary>
        /// Re-runs the stored delegates so the column header and label follow the new language.
        /// Before SetDictionary both delegates are null, so nothing happens.
        /// </summary>
        private void Instance_PostLanguageChanged(object sender, EventArgs e)
        {
            if (dupValueNameFunc != null) view.SetColName(dupValueNameFunc);
            if (lblItemsTextFunc != null)
            {
                var txt = lblItemsTextFunc();
                view.SetItemText(txt + ":");
            }
        }

        public void Dispose()
        {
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

            TheApp.Instance.PostLanguageChanged -= Instance_PostLanguageChanged;
        }

        /// <summary>
        /// Stored as delegates rather than strings so the texts can be produced again after a
        /// language change.
        /// </summary>
        Func<string> dupValueNameFunc = null;
        Func<string> lblItemsTextFunc = null;

        public void SetDictionary(Func<string> dupValueNameFunc, Dictionary<string, List<CrawledPage>> dic,
                                  Func<string> textFunc, int totValidPages, CrawlingSession crawlSession, int totPages)
        {
            this.crawlSession = crawlSession;
            this.totPages = totPages;

            this.dupValueNameFunc = dupValueNameFunc;
            view.SetColName(dupValueNameFunc);
            view.SetColumnVisibilities();

            this.dic = dic;
            // textFunc is evaluated once here; its result feeds both the cached text field and the
            // label.
            string txt = textFunc();
            text = txt;
            SetCounters(dic, totValidPages);
            lblItemsTextFunc = textFunc;
            view.SetItemText(txt + ":");
        }

        public void PrepareDataMain()
        {
            view.SetWaitCursor();

            // Builds on a dedicated thread that copies both cultures, so numbers and localized
            // texts match the UI thread. As a background thread it does not keep the process alive
            // on exit.
            Thread t = new Thread(PrepareDataMainAsynch);
            t.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
            t.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
            t.IsBackground = true;

            t.Start();
        }

        void PrepareDataMainAsynch()
        {
            var editionMediator = IocContainer.GetEditionMediator();

            ISuggestionTreeModelBuilder builder = view.CreateModelBuilder();
            builder.WordCounter = HtmlSuggestions.CalculateWordsCount;
            builder.WidthComputer = CalculateTextWidth;
            builder.LinesComputer = CalculateLines;

            SuggTreeBuildOptions options = new SuggTreeBuildOptions
            {
                ShowTopItemWords = view.ShowTopItemWords,
                ShowTopItemWidth = view.ShowTopItemWidth,
                ShowTopItemLines = view.ShowTopItemLines
            };

            // Edition limits cap how many nodes the builder puts on each tree level; int.MaxValue
            // means no cap.
            builder.Max1stLevelNodes = editionMediator.SuggTreeMax1stLevelNodes;
            builder.Max2ndLevelNodes = editionMediator.SuggTreeMax2ndLevelNodes;

            builder.PercentageChanged -= builder_PercentageChanged;
            builder.PercentageChanged += builder_PercentageChanged;

            int totPages;
            // With a capped first level, the progress total counts only pages in the largest
            // groups. Keys are sorted by page count, descending, with ties broken by key. Example:
            // A:5, B:3, C:3 with a cap of 2 keeps A and B for a total of 8.
            if (editionMediator.SuggTreeMax1stLevelNodes != int.MaxValue)
            {
                var keys = dic.Keys.OrderByDescending(x => dic[x].Count).ThenBy(x => x).Take(editionMediator.SuggTreeMax1stLevelNodes);
                int tot = 0;
                foreach (var key in keys) tot += dic[key].Count;
                totPages = tot;
            }
            else
            {
                totPages = dic.Sum(x => x.Value.Count);
            }

            // The tree is bound inside one suspend/resume pair and then suspended again for the
            // build. builder_PercentageChanged resumes and re-suspends the tree so partial results
            // appear.
            view.SafeTreeSuspend();
            view.SafeTreeBind();
            view.SafeTreeResume();
            view.SafeTreeSuspend();
            builder.Start(dic, totPages, options);
            view.SafeTreeResume();

            // Fills the bar completely whatever percentage the builder last reported.
            pbLoad.SetValue(pbLoad.GetMaximum());

            lock (timerLock)
            {
                if (timer == null)
                {
                    timer = new System.Timers.Timer();
                }
                else
                {
                    // A leftover timer from an earlier build is stopped and its handler detached
                    // before reattaching, so the handler never runs twice.
                    timer.Stop();
                    timer.Enabled = false;
                    timer.Elapsed -= timer_ElapsedOneLastTime;
                }
                timer.Interval = 1000;
                // AutoReset false makes the timer fire once, one second after the build ends.
                timer.AutoReset = false;
                timer.Elapsed += timer_ElapsedOneLastTime;
                timer.Enabled = true;
            }

            // Raised on the background thread, so SuggestionTree_DataIsReady also runs there.
            OnDataIsReady(EventArgs.Empty);
        }

        /// <summary>
        /// For each progress step it selects and expands the first node, then briefly resumes the
        /// tree so it repaints with the nodes built so far.
        /// </summary>
        void builder_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            int v = view.GetProgressValue();
            view.SelectAndExpandFirst();
            view.SafeTreeResume();
            view.SafeTreeSuspend();
            pbLoad.Percentage = e.Percentage;
        }

        /// <summary>
        /// Runs on a timer thread. If the form or the progress bar is gone it returns early;
        /// otherwise it hides the bar and disposes the timer so the next build creates a new one.
        /// </summary>
        private void timer_ElapsedOneLastTime(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed) return;
            view.ProgressVisible(false);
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
            EventHandler handler = this.DataIsReady;
            if (handler != null) handler(this, e);
        }

        private void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            view.SetDefaultCursor();
        }

        /// <summary>
        /// Must be set before building: CalculateTextWidth invokes it directly, so a builder call
        /// while it is unset throws NullReferenceException. FittingLinesMeasurer works the same
        /// way.
        /// </summary>
        public HtmlSuggestions.GetPixelsWidthDelegate PixelMeasurer { get; set; }
        private int CalculateTextWidth(string txt)
        {
            return PixelMeasurer(txt);
        }

        public HtmlSuggestions.GetFittingLinesDelegate FittingLinesMeasurer { get; set; }
        private int CalculateLines(string txt)
        {
            return FittingLinesMeasurer(txt);
        }

        //---
        private void SetCounters(Dictionary<string, List<CrawledPage>> dic, int totValidPages)
        {
            view.SetItemCount(dic.Count.ToString(System.Globalization.CultureInfo.CurrentCulture));
            int affected = dic.Sum(x => x.Value.Count);
            AffectedPages = affected;
            decimal perc = totValidPages != 0 ? (affected) * 100m / (totValidPages) : 0.0m;
            string txt = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##}%)", affected, totValidPages, perc);
            view.SetAffectedPages(txt);
        }

        public void SetCriteriaFields(string text)
        {
            view.SetCriteriaFields(text);
        }

        /// <summary>
        /// Sum of group sizes from the last SetCounters call.
        /// </summary>
        public int AffectedPages { get; set; }

        /// <summary>
        /// Forwards the selection to PageNodeSelected subscribers, keeping the original sender.
        /// </summary>
        public void OnPageNodeSelected(object sender, Spider.Events.CrawledPageEventArgs e)
        {
            var handler = PageNodeSelected;
            if (handler != null) handler(sender, e);
        }

        public event EventHandler<Spider.Events.CrawledPageEventArgs> PageNodeSelected;

        //---
        public void CopyFullUrl()
        {
            CrawledPage page = view.GetSelectedPage(false);
            // Returns without action when no page is selected; BrowseUrl does the same.
            if (page == null) return;
            Uri link = page.GetPageFullUri();
            view.CopyToClipboard(link.ToString());
        }

        public void BrowseUrl(IntPtr handle)
        {
            CrawledPage page = view.GetSelectedPage(false);
            if (page == null) return;
            Uri link = page.GetPageFullUri();
            Helpers.BrowserLauncher.Start(link.ToString(), handle);
        }

        public void CopyKey()
        {
            string key = view.GetSelectedKey();
            // Copies the selected group's shared value, or does nothing when none is selected.
            if (key == null) return;
            view.CopyToClipboard(key);
        }

        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage();
        }
        //---
        public void TabularView()
        {
            List<CrawledPage> crawledPages = new List<CrawledPage>();
            // Flattens all groups, so a page that belongs to several groups appears once per
            // group.
            foreach (string key in dic.Keys) crawledPages.AddRange(dic[key]);

            TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, crawlSession, null, FrameworkForms.StartProjectFormController.StartMode.LoadProject, null,
                this.text, crawledPages, this.totPages, null);
        }

        public void ExportToCsv()
        {
            var exportParams = DataGridViewExStuff.ExportParams.Csv;
            ExportToFormat(exportParams);
        }

        public void ExportToExcel()
        {
            var exportParams = DataGridViewExStuff.ExportParams.Excel;
            ExportToFormat(exportParams);
        }

        private void ExportToFormat(ExportParams exportParams)
        {
            ICollection<ISuggNode> rows = view.GetRows2Export();
            // This is the number of exported rows, not the AffectedPages property, and it is
            // passed to the export dialog.
            int affectedPages = rows.Count;

            IntPtr formHandle = view.GetFormHandle();
            object owner = view.GetOwnerView();
            object ownerParent = view.GetOwnerParentView();

            // TableExporterUI runs this later with the chosen file path; the rows are captured
            // now, at the time of the call.
            Func<ExportParams, string, object> action = (ep, fp) => ExportToFormatActionBody(fp, ep.ExportType, rows);

            Helpers.TableExporterUI.ExportToFormat(exportParams, affectedPages, action, owner, ownerParent, formHandle);
        }

        private object ExportToFormatActionBody(string filePath, DataGridViewExStuff.ExportType exportType, ICollection<ISuggNode> rows)
        {
            // Deletes an existing file first so the exporter always writes a fresh one.
            if (File.Exists(filePath)) File.Delete(filePath);

            List<IColumnExporter<ISuggNode>> colsToExport = GetVisibleColumnsToExport();
            var exportable = new TableExportable<ISuggNode>
            {
                Columns = colsToExport,
                Rows = rows
            };

            var exporter = new TableExporter<ISuggNode>(exportable);
            return exporter.ExportToFormat(filePath, exportType, null, null, false);
        }

        /// <summary>
        /// Writes the same column selection into a worksheet the caller owns, starting at the given
        /// offsets.
        /// </summary>
        public void ExportTableToExcelSheet(OfficeOpenXml.ExcelWorksheet worksheet, int rowOffset, int colOffset, ICollection<ISuggNode> rows)
        {
            List<IColumnExporter<ISuggNode>> colsToExport = GetVisibleColumnsToExport();
            var exportable = new TableExportable<ISuggNode>
            {
                Columns = colsToExport,
                Rows = rows
            };
            var exporter = new TableExporter<ISuggNode>(exportable);
            exporter.ExportTableToExcelSheet(worksheet, rowOffset, colOffset, null, null);
        }

        private List<IColumnExporter<ISuggNode>> GetVisibleColumnsToExport()
        {
            IEnumerable<IColumnWrapper> allColumns = view.GetColumns();
            List<IColumnExporter<ISuggNode>> ret = new List<IColumnExporter<ISuggNode>>();
            foreach (IColumnWrapper column in allColumns)
            {
                // Only visible columns whose type is string or int are exported; all other columns
                // are skipped.
                if (column.Visible == false) continue;

                var ty = column.ItsType;
                if (ty != typeof(string) && ty != typeof(int)) continue;

                var columnExporter = view.CreateDataBoundColumnExporter(column);
                ret.Add(columnExporter);
            }

            IForceableHeader firstHeader, secondHeader;
            // When both of the first two exporters accept forced headers, the first header is null
            // and the second contains a slash, the second header is split across both. Example:
            // "Title / Page" becomes "Title" and "Page".
            if (ret.Count >= 2 && (firstHeader = ret[0] as IForceableHeader) is IForceableHeader && (secondHeader = ret[1] as IForceableHeader) is IForceableHeader)
            {
                string pageColumnHeader = ret[0].HeaderText;
                string dupColumnHeader = ret[1].HeaderText;

                int slashIndex;
                if (pageColumnHeader == null && dupColumnHeader != null && (slashIndex = dupColumnHeader.IndexOf('/')) != -1)
                {
                    var dupMegaHeader = dupColumnHeader.Substring(0, slashIndex).Trim();
                    var dup2ndHeader = dupColumnHeader.Substring(slashIndex + 1).Trim();
                    firstHeader.ForceHeader(dupMegaHeader);
                    secondHeader.ForceHeader(dup2ndHeader);
                }
            }

            return ret;
        }

        /// <summary>
        /// Casts the stored view to Forms.IView, the same cast the constructor relies on.
        /// </summary>
        public BrameVel.WinFormGui.Forms.IView View => (BrameVel.WinFormGui.Forms.IView)view;
    }
}
