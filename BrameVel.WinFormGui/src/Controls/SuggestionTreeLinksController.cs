/*
 * Drives a link-tree view: keeps the grouped link dictionary, runs the tree build on a background
 * thread, and serves copy, browse, show-in and export commands for the selected row. SetDictionary
 * must come before OnLoad, PrepareIfNeeded or InvalidateOldModel so the view has data to build
 * from. The view's BuildModel runs under buildLocker while modelBuilt and modelBuilding record
 * progress, and InvalidateOldModel resets the same flags under the same lock. When a build ends,
 * DataIsReady is raised, which the controller handles first by telling the view, and a one-shot
 * one-second timer calls the view once more. Export collects the view's rows and visible columns
 * and hands a writer callback to TableExporterUI.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

using System.Globalization;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using BrameVel.Spider.Events;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeLinksController : IController, IPageSelector
    {
        readonly ISuggestionTreeLinksView view;

        /// <summary>
        /// Group key mapped to the links in that group; the model builder sorts each list in place.
        /// </summary>
        Dictionary<string, List<LinkDescriptor>> dic;
        public Dictionary<string, List<LinkDescriptor>> Dic => dic;
        /// <summary>
        /// Total link count passed in with the dictionary and shown as the links-found figure.
        /// </summary>
        public int PreComputedTotal;
        /// <summary>
        /// These two flags keep OnLoad and PrepareIfNeeded from starting a build while one runs or
        /// after one has finished; they are written under buildLocker but read without it.
        /// </summary>
        bool modelBuilt;
        bool modelBuilding;

        public bool ModelBuilt => modelBuilt;
        public Func<string> EmptyTextFunc;
        public Func<string, string> LabelFunc;
        /// <summary>
        /// Created on the first finished build and reused after that; Dispose stops and releases
        /// it.
        /// </summary>
        System.Timers.Timer timer;
        readonly object timerLocker = new object();
        bool timerDisposed;
        object buildLocker = new object();

        /// <summary>
        /// Applied to the view again after every language change, so the duplicate-value name
        /// follows the new language.
        /// </summary>
        public Func<string> DupValueNameFunc { get; set; }

        public SuggestionTreeLinksController(ISuggestionTreeLinksView view)
        {
            this.view = view;
            // Subscribed in the constructor, so this handler runs before any handler added later
            // and the view is updated first.
            DataIsReady += SuggestionTree_DataIsReady;
            // App-wide event; Dispose removes the handler, otherwise the application would keep
            // this controller reachable.
            TheApp.Instance.PostLanguageChanged += Instance_PostLanguageChanged;
        }

        void Instance_PostLanguageChanged(object sender, EventArgs e)
        {
            view.SetDupValueName(DupValueNameFunc);
        }

        /// <summary>
        /// A second call finds the timer null, and removing a handler that is not attached does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            lock (timerLocker)
            {
                timerDisposed = true;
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
        /// Only stores the data and updates the counters; no build starts here. For example, 3 keys
        /// and 120 links show "3" groups and "120" links, formatted in the current culture.
        /// </summary>
        public void SetDictionary(Dictionary<string, List<LinkDescriptor>> dic, int preComputedTotal)
        {
            view.DoCreateHandle();
            var groups = dic.Keys.Count;
            view.SetTxtGroupsText(groups.ToString(CultureInfo.CurrentCulture));
            view.SetTxtLinksFoundText(preComputedTotal.ToString(CultureInfo.CurrentCulture));
            this.dic = dic;
            PreComputedTotal = preComputedTotal;
        }

        /// <summary>
        /// The pie chart shows only when there is at least one group, and a build starts only once
        /// outside design mode.
        /// </summary>
        public void OnLoad()
        {
            if (!view.IsDesignMode)
            {
                bool oldState = dic != null && dic.Keys.Count > 0;
                view.PieChartVisibility(oldState);
            }

            view.SetLoadProgressPosition();
            if (!view.IsDesignMode)
            {
                if (!modelBuilt && !modelBuilding)
                {
                    PrepareDataMain();
                }
            }
        }

        public void PrepareIfNeeded()
        {
            if (!modelBuilt && !modelBuilding)
                PrepareDataMain();
        }

        public double ChartRatioWH { get; set; }

        public void StopPartialProgressIfAny()
        {
            view.StopPartialProgressIfAny();
        }

        // invalidate model and rebuild if needed
        public void InvalidateOldModel()
        {
            view.StopBuilder();
            lock (buildLocker)
            {
                modelBuilding = true;
                this.view.CreateNewModel();
                modelBuilt = false;
                modelBuilding = false;
            }

            // Rebuilds at once only when the view is selected; otherwise the next OnLoad or
            // PrepareIfNeeded does it. SetIsSelectedFunc must have been called first, as the
            // delegate is invoked without a check.
            if (isSelectedFunc())
                PrepareDataMain();
        }
        Func<bool> isSelectedFunc;
        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            this.isSelectedFunc = isSelectedFunc;
        }
        public bool IsSelected() => isSelectedFunc();

        /// <summary>
        /// Each call starts its own thread and copies the caller's culture and UI culture to it, so
        /// numbers and resource strings built there match the UI. It is a background thread, so it
        /// does not keep the process alive on exit.
        /// </summary>
        public void PrepareDataMain()
        {
            view.SetWaitCursor();
            Thread t = new Thread(PrepareDataMainAsynch);
            t.CurrentCulture = CultureInfo.CurrentCulture;
            t.CurrentUICulture = CultureInfo.CurrentUICulture;
            t.IsBackground = true;
            t.Start();
        }

        void PrepareDataMainAsynch()
        {
            // Taking the lock keeps two build threads, or a build and InvalidateOldModel, from
            // interleaving; a second call waits and then builds again.
            lock (buildLocker)
            {
                this.modelBuilt = false;
                modelBuilding = true;
                view.BuildModel();
                this.modelBuilt = true;
                modelBuilding = false;
            }
            
            bool oldState = dic != null && dic.Keys.Count > 0;
            view.PieChartVisibility(oldState);
            view.SetProgressBarToMaxValue();

            lock (timerLocker)
            {
                if (!timerDisposed)
                {
                    // stop timer if it already exists
                    if (timer == null)
                        timer = new System.Timers.Timer();
                    else
                    {
                        timer.Stop();
                        timer.Enabled = false;
                        timer.Elapsed -= timer_ElapsedOneLastTime;
                    }
                    timer.Interval = 1000;
                    timer.AutoReset = false;
                    timer.Elapsed += timer_ElapsedOneLastTime;
                    timer.Enabled = true;
                }
            }

            // Raised on the build thread, not on the thread that called PrepareDataMain.
            OnDataIsReady(EventArgs.Empty);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a synchronizing object
        /// is set, and none is set here.
        /// </summary>
        void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
        {
            view.ElapsedOneLastTime();
            lock (timerLocker)
            {
                if (timer != null)
                {
                    timer.Enabled = false;
                    timer.Stop();
                }
            }
        }

        public event EventHandler DataIsReady;
        protected virtual void OnDataIsReady(EventArgs e)
        {
            EventHandler handler = DataIsReady;
            if (handler != null)
                handler(this, e);
        }

        void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            view.SuggestionTree_DataIsReady();
        }

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var h = PageNodeSelected;
            if (h != null)
                h(sender, e);
        }
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        /// <summary>
        /// Does nothing when no page is selected; passes track: false, while GetSelectedPage below
        /// passes true.
        /// </summary>
        public void CopySourceURL()
        {
            CrawledPage page = view.GetSelectedPage(track: false);
            if (page == null) return;

            Uri uri = page.GetPageFullUri();
            view.CopyToClipboard(uri.ToString());
        }

        public void BrowseSourceURL(IntPtr handler)
        {
            CrawledPage page = view.GetSelectedPage(track: false);
            if (page == null) return;

            Uri uri = page.GetPageFullUri();
            BrowserLauncher.Start(uri.ToString(), handler);
        }

        /// <summary>
        /// Copies the link's target URL, not the page that holds the link.
        /// </summary>
        public void CopyDestinationURL()
        {
            LinkDescriptor linkDescriptor = view.GetSelectedLink();
            if (linkDescriptor == null) return;

            view.CopyToClipboard(linkDescriptor.Url.ToString());
        }

        public void BrowseDestinationURL(IntPtr handler)
        {
            LinkDescriptor linkDescriptor = view.GetSelectedLink();
            if (linkDescriptor == null) return;

            BrowserLauncher.Start(linkDescriptor.Url.ToString(), handler);
        }

        public void CopyKey()
        {
            string val = view.GetSelectedKey();
            if (val == null) return;

            view.CopyToClipboard(val);
        }

        /// <summary>
        /// The caller passes OnShowInCode or OnShowInDom, so this one method serves both events.
        /// The code position comes from the selected link.
        /// </summary>
        public void OnShowInSomewhere(OnShowInDelegate onShowInDelegate)
        {
            LinkDescriptor linkDescriptor = view.GetSelectedLink();

            CodeCoord codeCoord = CodeCoord.GetCodeCoord(linkDescriptor);

            onShowInDelegate(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        public delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);
        public virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            var h = ShowInCode;
            if (h != null)
                h(this, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        public virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            var h = ShowInDom;
            if (h != null)
                h(this, e);
        }

        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage(track: true);
        }

        public void ExportToCsv()
        {
            DataGridViewExStuff.ExportParams exportParams = DataGridViewExStuff.ExportParams.Csv;
            ExportToFormat(exportParams);
        }

        public void ExportToExcel()
        {
            DataGridViewExStuff.ExportParams exportParams = DataGridViewExStuff.ExportParams.Excel;
            ExportToFormat(exportParams);
        }

        /// <summary>
        /// Rows are collected once, before TableExporterUI runs, and their count goes in with them.
        /// The callback takes its file path and export type from the parameters TableExporterUI
        /// passes in.
        /// </summary>
        void ExportToFormat(DataGridViewExStuff.ExportParams exportParams)
        {
            ICollection<ISuggNodeLink> rows = view.GetRows2Export();
            int rowIndex = rows.Count;
            IntPtr handle = view.GetFormHandle();

            object ownerView = view.GetOwnerView();
            object ownerParentView = view.GetOwnerParentView();

            Func<DataGridViewExStuff.ExportParams, string, object> actionBody =
                (ep, fp) => ExportToFormatActionBody(fp, ep.ExportType, rows);

            TableExporterUI.ExportToFormat(exportParams, rowIndex, actionBody, ownerView, ownerParentView, handle);
        }

        /// <summary>
        /// Any existing file at the path is deleted first. The exporter's result (the spreadsheet
        /// id for Google, else null) is returned as it is.
        /// </summary>
        object ExportToFormatActionBody(string filePath, ExportType exportType, ICollection<ISuggNodeLink> rows)
        {
            if (System.IO.File.Exists(filePath))
                System.IO.File.Delete(filePath);

            var columnExporterList = GetVisibleColumnsToExport();

            TableExportable<ISuggNodeLink> tableExportable =
                new TableExportable<ISuggNodeLink>
                {
                    Columns = columnExporterList,
                    Rows = rows
                };

            TableExporter<ISuggNodeLink> tableExporter = new TableExporter<ISuggNodeLink>(tableExportable);

            return tableExporter.ExportToFormat(filePath, exportType);
        }

        /// <summary>
        /// Keeps only visible columns, in the order the view returns them.
        /// </summary>
        List<IColumnExporter<ISuggNodeLink>> GetVisibleColumnsToExport()
        {
            var columns = view.GetColumns();

            List<IColumnExporter<ISuggNodeLink>> columnExporterList = new List<IColumnExporter<ISuggNodeLink>>();

            foreach (var c in columns)
            {
                if (!c.Visible)
                    continue;

                var columnExporter = view.CreateDataBoundColumnExporter(c);

                columnExporterList.Add(columnExporter);
            }

            // break 2 columns if join
            if (columnExporterList.Count >= 2
                && columnExporterList[0] is IForceableHeader joinHeaderHolder_first
                && columnExporterList[1] is IForceableHeader joinHeaderHolder_second)
            {
                var key = columnExporterList[0].HeaderText;
                var val = columnExporterList[1].HeaderText;
                if (key == null && val != null)
                {
                    int pos = val.IndexOf('/');
                    if (pos != -1)
                    {
                        string joinHeaderText_key = val.Substring(0, pos).Trim();
                        string joinHeaderText_value = val.Substring(pos + 1).Trim();

                        joinHeaderHolder_first.ForceHeader(joinHeaderText_key);
                        joinHeaderHolder_second.ForceHeader(joinHeaderText_value);
                    }
                }
            }

            return columnExporterList;
        }
        #region IController Members

        public Forms.IView View => view;

        #endregion
    }
}
