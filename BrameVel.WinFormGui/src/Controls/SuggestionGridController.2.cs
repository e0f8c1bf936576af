/*
 * Drives a grid of crawled-page counters for one suggestion. SetList binds the rows with an export
 * name, shows a "count / total (percent)" summary and stores the session, text and page total.
 * DoOpenInTabularView later forwards those stored values, along with the grid's rows, to the
 * tabular view command. Outside design mode the controller follows the app's EditionChanged event,
 * and the current edition's mediator sets how many items the view may show. Copy, browse and
 * export act on the current selection or grid and do nothing when there is none.
 */
using System;
using System.Collections.Generic;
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
    public class SuggestionGridController : IController, IPageSelector, IExportable
    {
        public enum Column { UriLeftPart, Url, Path, PathDecoded, Title, Count, CanonicalUrl, CanonicalPath, CanonicalPathDecoded }
        private ISuggestionGridView view;
        private DataGridViewExController grid;
        private List<CrawledPageCounter> list;
        private CrawlingSession crawlSession;
        private string text;
        /// <summary>
        /// Stays -1 until SetList runs and is passed unchanged to the tabular view.
        /// </summary>
        private int totPages = -1;

        public SuggestionGridController(ISuggestionGridView view, bool isDesignMode = false)
        {
            this.view = view;
            ((IView)view).Controller = this;
            grid = view.GetDataGridViewExView().Controller;

            // In design mode no edition subscription is made and MaxItemsToShow is left as the
            // view sets it.
            if (!isDesignMode)
            {
                // The handler is detached when the view is disposed, so the app does not keep this
                // controller alive after its view closes.
                TheApp.Instance.EditionChanged += Instance_EditionChanged;
                // A view that is not an IComponent gets no Disposed hook, so its handler stays
                // attached to the app.
                System.ComponentModel.IComponent component = view as System.ComponentModel.IComponent;
                if (component != null)
                    component.Disposed += (s, a) => TheApp.Instance.EditionChanged -= Instance_EditionChanged;
                // The null arguments make the handler take the container's mediator, so
                // MaxItemsToShow is set right away instead of waiting for the first edition
                // change.
                Instance_EditionChanged(this, null);
            }
        }

        void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
        {
            // When either the arguments or their Item are null, this falls back to the container's
            // mediator, which is the path the constructor's call takes.
            IEditionMediator mediator = e != null && e.Item != null ? e.Item : IocContainer.GetEditionMediator();
            view.MaxItemsToShow = mediator.SuggGridMaxGridItems;
        }

        public void SetList(List<CrawledPageCounter> list, ISuggestionSummaryItem suggItem, string text, CrawlingSession crawlSession, int totPages)
        {
            this.crawlSession = crawlSession;
            this.totPages = totPages;
            this.list = list;

            this.text = text;

            // The report name is computed from the text and session before binding, so exports
            // from the bound grid carry it.
            ExportContext exp = new ExportContext() { ReportName = this.CalculateExportName(this.text, crawlSession) };
            view.SortableBind(this.list, exp);

            // The % format multiplies by 100 and keeps up to two decimals in the current culture.
            // For example, Count 12, TotValidPages 300 and Percentage 0.04567 give "12 / 300
            // (4.57%)".
            string name = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##%})", suggItem.Count, suggItem.TotValidPages, suggItem.Percentage);
            view.SetTxtCount(name);
            view.SetDescription(text);

            // The count column name is applied only after CountName has been given a value.
            if (view.CountName != null)
                view.SetCountName();
        }

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            // The event is re-raised to this controller's subscribers with the original sender and
            // arguments.
            if (PageNodeSelected != null)
                PageNodeSelected(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage();
        }

        public void SetCriteriaFields(string mask, int limit)
        {
            view.SetCriteriaFields(mask, limit);
        }

        public string CountName
        {
            get { return view.CountName; }
            set { view.CountName = value; }
        }

        public void CopyFullUrl()
        {
            CrawledPage page = view.GetSelectedPage();
            // Without a selected row, nothing is copied.
            if (page == null) return;

            Uri fullUri = page.GetPageFullUri();
            view.CopyToClipboard(fullUri.ToString());
        }

        public void BrowseUrl(IntPtr handler)
        {
            CrawledPage page = view.GetSelectedPage();
            // Without a selected row, no browser is started.
            if (page == null) return;

            Uri fullUri = page.GetPageFullUri();
            BrowserLauncher.Start(fullUri.ToString(), handler);
        }

        public void DoOpenInTabularView()
        {
            // The grid may hold either CrawledPage or CrawledPageCounter rows, so a non-generic
            // list is read here.
            System.Collections.IList gp = view.GetCrawledPages();
            if (gp == null || gp.Count == 0)
            { view.ShowMessageNoMuchToExport(); return; }

            int len = gp.Count;

            List<CrawledPage> list = new List<CrawledPage>(len);

            // The first item decides how the whole list is read, and every later item is cast to
            // that same type.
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

            // The session, text and totPages come from the last SetList call. Before any call they
            // are null, null and -1.
            TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, crawlSession, null, StartProjectFormController.StartMode.LoadProject, null, text, list, totPages);
        }

        public void ExportToExcel()
        {
            // Without a grid controller, export silently does nothing.
            if (grid == null) return;

            grid.ExportToExcel();
        }

        public void ExportToCsv()
        {
            if (this.grid == null) return;
            grid.ExportToCsv();
        }

        public IView View
        {
            get { return (IView)view; }
        }
    }
}
