/*
 * Drives a grid of crawled pages for one suggestion, with optional title and description columns.
 * SetList binds the pages with an export name, shows the "count / total (percent)" summary and
 * stores the session, text and page total. DoOpenInTabularView later passes those stored values to
 * the tabular view command. Outside design mode the controller tracks the app's edition, and that
 * edition's mediator caps how many items the view lists. The constructor does not register itself
 * as the view's controller, and there is no count column name to apply.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionGridPController : IController, IPageSelector, IExportable
    {
        public enum ColumnP { UriLeftPart, Url, Path, PathDecoded, Title, Description, CanonicalUrl, CanonicalPath, CanonicalPathDecoded }
        private ISuggestionGridPView view;
        private DataGridViewExController grid;
        private List<CrawledPage> list;
        private CrawlingSession crawlSession;
        private string text;
        /// <summary>
        /// Stays -1 until SetList stores the caller's total, which the tabular view then receives.
        /// </summary>
        private int totPages = -1;

        public SuggestionGridPController(ISuggestionGridPView view, bool isDesignMode = false)
        {
            this.view = view;
            grid = view.GetDataGridViewExView().Controller;

            // Design-mode construction skips the edition subscription, so MaxItemsToShow is not
            // set from here.
            if (!isDesignMode)
            {
                TheApp.Instance.EditionChanged += Instance_EditionChanged;
                System.ComponentModel.IComponent component = view as System.ComponentModel.IComponent;
                // The handler is detached only if the view is an IComponent, when it raises
                // Disposed.
                if (component != null)
                    component.Disposed += (s, a) => TheApp.Instance.EditionChanged -= Instance_EditionChanged;
                // The handler is run immediately with no arguments, so the view gets its item
                // limit from the container's mediator before any edition change occurs.
                Instance_EditionChanged(this, null);
            }
        }

        void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
        {
            // Null event data or a null Item means the mediator is taken from the container.
            IEditionMediator mediator = e != null && e.Item != null ? e.Item : IocContainer.GetEditionMediator();
            view.MaxItemsToShow = mediator.SuggGridMaxGridItems;
        }

        public void SetList(List<CrawledPage> list, ISuggestionSummaryItem suggItem, string text, CrawlingSession crawlSession, int totPages)
        {
            this.crawlSession = crawlSession;
            this.totPages = totPages;
            this.list = list;

            this.text = text;

            // The export name is built from the text and session before binding.
            ExportContext exp = new ExportContext() { ReportName = this.CalculateExportName(this.text, crawlSession) };

            view.SortableBind(this.list, exp);
            // For example, Count 5, TotValidPages 200 and Percentage 0.025 format as "5 / 200
            // (2.5%)". The separators follow the current culture.
            string name = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##%})", suggItem.Count, suggItem.TotValidPages, suggItem.Percentage);
            view.SetTxtCount(name);
            view.SetDescription(text);
        }

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            if (PageNodeSelected != null)
                PageNodeSelected(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage();
        }

        public void CopyFullUrl()
        {
            CrawledPage page = view.GetSelectedPage();
            // The clipboard is left untouched when no row is selected.
            if (page == null) return;

            Uri fullUri = page.GetPageFullUri();
            view.CopyToClipboard(fullUri.ToString());
        }

        public void BrowseUrl(IntPtr handler)
        {
            CrawledPage page = view.GetSelectedPage();
            if (page == null) return;

            Uri fullUri = page.GetPageFullUri();
            BrowserLauncher.Start(fullUri.ToString(), handler);
        }

        public void DoOpenInTabularView()
        {
            // The rows come back as a non-generic list whose items may be pages or page counters.
            IList gp = view.GetCrawledPages();
            if (gp == null || gp.Count == 0)
            { view.ShowMessageNoMuchToExport(); return; }

            int len = gp.Count;

            List<CrawledPage> list = new List<CrawledPage>(len);

            // Every item is assumed to be of the first item's type, and counters are unwrapped
            // through their Page.
            if (gp[0] is CrawledPage)
            {
                foreach (CrawledPage page in gp)
                    list.Add(page);
            }
            else
            {
                foreach (CrawledPageCounter pc in gp)
                {
                    CrawledPage page = pc.Page;
                    list.Add(page);
                }
            }

            // Forwards the values stored by the last SetList. Without one they are null, null and
            // -1.
            TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, crawlSession, null, StartProjectFormController.StartMode.LoadProject, null, text, list, totPages);
        }

        public void ExportToExcel()
        {
            // Export is skipped when the view supplied no grid controller.
            if (grid == null) return;

            grid.ExportToExcel();
        }

        public void ExportToCsv()
        {
            if (this.grid == null) return;
            grid.ExportToCsv();
        }

        /// <summary>
        /// Write-only; the value goes straight to the view and cannot be read back here.
        /// </summary>
        public bool ShowTitle
        {
            set { view.ShowTitle = value; }
        }
        public bool ShowDescription
        {
            set { view.ShowDescription = value; }
        }

        public IView View
        {
            get { return (IView)view; }
        }
    }
}
