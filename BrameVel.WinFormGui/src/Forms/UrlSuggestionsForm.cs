/*
 * Acts as the WinForms view for UrlSuggestionsFormController, which it creates in its constructor
 * and which owns the report data and the access rules. The controller fetches tab adapters and
 * child-grid controllers through the getters here, then pushes the summary and breakdown back
 * through BindSummary, BindBreakDown and GraphBreakDown. Tab switching goes through two Selecting
 * handlers: the designer one cancels while data is loading, and the later one cancels detail tabs
 * and shows the promo when the user lacks access. A completed switch tells the controller the new
 * page, its histogram bucket and its help topic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using System.Drawing;

namespace BrameVel.WinFormGui.Forms
{
    public partial class UrlSuggestionsForm : TabFormView, IUrlSuggestionsFormView, ICloseView
    {
        /// <summary>
        /// Created once in the constructor and also handed to the base Controller property; every
        /// gate, selection and abort in this form goes through it.
        /// </summary>
        private UrlSuggestionsFormController controller;

        public UrlSuggestionsForm()
        {
            InitializeComponent();

            // Created after InitializeComponent so the child grids and trees already exist when
            // the controller asks for their controllers through the getters below.
            controller = new UrlSuggestionsFormController(this);
            Controller = controller;

            // Grids of type SuggestionGridP get Url and Title as mandatory columns; the plain
            // SuggestionGrid ones further down get Url and Count instead.
            suggGridWeirdCharacters.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridEncodedPath.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridEncodedFileName.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridUpperCaseFileName.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridQsEmptyValues.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridQsRepeatedValues.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridCanonicalMissing.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridCanonicalNotMatchingPath.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });
            suggGridCanonicalNotMatchingPathCasingOnly.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });

            suggGridUrlTooLong.SetMandatoryColumns(new[] { SuggestionGridController.Column.Url,
                SuggestionGridController.Column.Count });
            suggGridUrlTooDeep.SetMandatoryColumns(new[] { SuggestionGridController.Column.Url,
                SuggestionGridController.Column.Count });
            suggGridQsTooManyParams.SetMandatoryColumns(new[] { SuggestionGridController.Column.Url,
                SuggestionGridController.Column.Count });
            suggGridTooManyTokens.SetMandatoryColumns(new[] { SuggestionGridController.Column.Url,
                SuggestionGridController.Column.Count });

            // These three pages are detached from the tab control but stay alive as fields;
            // GetTabPage maps no enum value to them, so the controller never receives adapters for
            // them.
            tabControlUrl.TabPages.Remove(tabNonAsciiCharacters);
            tabControlUrl.TabPages.Remove(tabQsEmptyValues);
            tabControlUrl.TabPages.Remove(tabQsRepeatedValues);

            AutoHideRightPanes = true;

            // Attached after InitializeComponent wired tabControl_Selecting, so it runs second.
            // The first handler assigns e.Cancel from LoadingData rather than OR-ing it, so
            // swapping the order would let the loading check clear the access cancel.
            tabControlUrl.Selecting += tabControlUrl_Selecting;
        }

        /// <summary>
        /// The summary tab is always allowed. Any other tab is cancelled and the promo is shown
        /// unless the controller reports the user may see detail tabs.
        /// </summary>
        void tabControlUrl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tabSummary) return;

            if (controller.UserCanSeeDetailTabs) return;

            e.Cancel = true;
            controller.InvokePromo();
        }

        /// <summary>
        /// Removing the handler before adding it keeps repeated calls from subscribing
        /// OnPageNodeSelected twice on the same selector. Removing a handler that was never
        /// attached does nothing.
        /// </summary>
        public void RegisterPageSelectors()
        {
            UISuggestionsHelper.RegisterPageSelectors(tabControlUrl.TabPages, x =>
            {
                x.PageNodeSelected -= controller.OnPageNodeSelected;
                x.PageNodeSelected += controller.OnPageNodeSelected;
            });
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }

        #region Implementation of IUrlSuggestionsFormView

        /// <summary>
        /// Throws NotImplementedException, through GetTabPage, for any enum value without a page,
        /// including Unknown.
        /// </summary>
        public ITabPageAdapter GetTabWrapper(UrlSuggEnum suggEnum)
        {
            var tabPage = GetTabPage(suggEnum);
            return new TabPageAdapterWinForms(tabPage);
        }

        /// <summary>
        /// One page per report kind. A new UrlSuggEnum value needs its own case here, or
        /// GetTabWrapper throws for it.
        /// </summary>
        private TabPage GetTabPage(UrlSuggEnum suggEnum)
        {
            switch (suggEnum)
            {
                case UrlSuggEnum.CanonicalAndNoIndex:
                    return tabCanonicalAndNoIndex;

                case UrlSuggEnum.CanonicalizedToNoIndexPages:
                    return tabCanonicalizedToNoIndexPages;

                case UrlSuggEnum.CanonicalizedToHttpIssueUrls:
                    return tabCanonicalizedToHttpIssueUrls;

                case UrlSuggEnum.CanonicalizedToNonHtmlPages:
                    return tabCanonicalizedToNonHtmlPages;

                case UrlSuggEnum.CanonicalizedToNonCanonicalPages:
                    return tabCanonicalizedToNonCanonicalPages;

                case UrlSuggEnum.CanonicalizedToNonCrawledUrls:
                    return tabCanonicalizedToNonCrawledUrls;

                case UrlSuggEnum.CanonicalizedToOutOfSessionUrls:
                    return tabCanonicalizedToOutOfSessionUrls;

                case UrlSuggEnum.UrlTooLong:
                    return tabUrlTooLong;

                case UrlSuggEnum.UrlTooDeep:
                    return tabUrlTooDeep;

                case UrlSuggEnum.QsTooManyParams:
                    return tabQsTooManyParams;

                case UrlSuggEnum.EncodedPath:
                    return tabEncodedPath;

                case UrlSuggEnum.EncodedFileName:
                    return tabEncodedFileName;

                case UrlSuggEnum.UpperCaseFileName:
                    return tabUpperCaseFileName;

                case UrlSuggEnum.CanonicalMissing:
                    return tabCanonicalMissing;

                case UrlSuggEnum.CanonicalNotMatchingPath:
                    return tabCanonicalNotMatchingPath;

                case UrlSuggEnum.CanonicalNotMatchingPathCasingOnly:
                    return tabCanonicalNotMatchingPathCasingOnly;

                case UrlSuggEnum.CanonicalDuplicated:
                    return tabCanonicalDuplicated;

                case UrlSuggEnum.CanonicalDuplicatedCI:
                    return tabCanonicalDuplicatedCI;

                case UrlSuggEnum.UrlsDuplicatedCI:
                    return tabUrlsDuplicatedCI;

                case UrlSuggEnum.TooManyTokens:
                    return tabTooManyTokens;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Cast throws InvalidCastException if any item is not a SuggestionSummaryItem, so the list
        /// must come from summary items of that concrete type.
        /// </summary>
        public void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList)
        {
            var summaryList = iSummaryList.Cast<SuggestionSummaryItem>().ToList();
            gridSummary.SortableBind(summaryList, context);
        }

        /// <summary>
        /// The list replaces the grid's data source outright. Its rows fill colValue and
        /// colDescription through their Value and Description property names.
        /// </summary>
        public void BindBreakDown(List<BreakDownDescriptor> breakDownList)
        {
            gridBreakDown.DataSource = breakDownList;
        }

        /// <summary>
        /// Each getter returns the controller of the child control on the matching tab, so the form
        /// controller can fill that tab without touching the controls themselves.
        /// </summary>
        public SuggestionGridPController GetSuggGridCanonicalAndNoIndex()
        {
            return (SuggestionGridPController)suggGridCanonicalAndNoIndex.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalizedToNoIndexPages()
        {
            return (SuggestionGridPController)suggGridCanonicalizedToNoIndexPages.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalizedToHttpIssueUrls()
        {
            return (SuggestionGridPController)suggGridCanonicalizedToHttpIssueUrls.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalizedToNonHtmlPages()
        {
            return (SuggestionGridPController)suggGridCanonicalizedToNonHtmlPages.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalizedToNonCanonicalPages()
        {
            return (SuggestionGridPController)suggGridCanonicalizedToNonCanonicalPages.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalizedToNonCrawledUrls()
        {
            return (SuggestionGridPController)suggGridCanonicalizedToNonCrawledUrls.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalizedToOutOfSessionUrls()
        {
            return (SuggestionGridPController)suggGridCanonicalizedToOutOfSessionUrls.Controller;
        }

        public SuggestionGridController GetSuggGridUrlTooLong()
        {
            return (SuggestionGridController)suggGridUrlTooLong.Controller;
        }

        public SuggestionGridController GetSuggGridUrlTooDeep()
        {
            return (SuggestionGridController)suggGridUrlTooDeep.Controller;
        }

        public SuggestionGridPController GetSuggGridEncodedPath()
        {
            return (SuggestionGridPController)suggGridEncodedPath.Controller;
        }

        public SuggestionGridPController GetSuggGridEncodedFileName()
        {
            return (SuggestionGridPController)suggGridEncodedFileName.Controller;
        }

        public SuggestionGridPController GetSuggGridUpperCaseFileName()
        {
            return (SuggestionGridPController)suggGridUpperCaseFileName.Controller;
        }

        public SuggestionGridController GetSuggGridQsTooManyParams()
        {
            return (SuggestionGridController)suggGridQsTooManyParams.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalMissing()
        {
            return (SuggestionGridPController)suggGridCanonicalMissing.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalNotMatchingPath()
        {
            return (SuggestionGridPController)suggGridCanonicalNotMatchingPath.Controller;
        }

        public SuggestionGridPController GetSuggGridCanonicalNotMatchingPathCasingOnly()
        {
            return (SuggestionGridPController)suggGridCanonicalNotMatchingPathCasingOnly.Controller;
        }

        public SuggestionTreeController GetSuggTreeCanonicalDupes()
        {
            return (SuggestionTreeController)suggTreeCanonicalDupes.Controller;
        }

        public SuggestionTreeController GetSuggTreeCanonicalDupesCI()
        {
            return (SuggestionTreeController)suggTreeCanonicalDupesCI.Controller;
        }

        public SuggestionTreeController GetSuggTreeUrlsDupesCI()
        {
            return (SuggestionTreeController)suggTreeUrlsDupesCI.Controller;
        }

        public SuggestionGridController GetSuggGridTooManyTokens()
        {
            return (SuggestionGridController)suggGridTooManyTokens.Controller;
        }

        /// <summary>
        /// Returns a new builder on each call. Nothing is cached or shared between summaries.
        /// </summary>
        public ISuggestionSummaryItemBuilder GetSummaryItemBuilder()
        {
            var builder = new SuggestionSummaryItemBuilderWinForms();
            return builder;
        }

        #endregion
        #region Comparer

        /// <summary>
        /// Orders report descriptors by where their tabs sit in the tab control. With the three
        /// removals, CanonicalMissing is at index 8 and UrlTooLong at 14, so 14.CompareTo(8) = 1
        /// and CanonicalMissing sorts first. A page not in the control gets IndexOf = -1 and sorts
        /// before all others. The cast assumes the adapters came from GetTabWrapper.
        /// </summary>
        public int myComp(RepDescr<UrlSuggEnum> x, RepDescr<UrlSuggEnum> y)
        {
            int xTabIndex = tabControlUrl.TabPages.IndexOf(((TabPageAdapterWinForms)x.TabPage).Tab);
            int yTabIndex = tabControlUrl.TabPages.IndexOf(((TabPageAdapterWinForms)y.TabPage).Tab);

            return xTabIndex.CompareTo(yTabIndex);
        }
        #endregion

        #region Misc
        /// <summary>
        /// Uses the same static pie-chart routine as HtmlSuggestionsForm, drawn into this form's
        /// pieChartViewer.
        /// </summary>
        public void GraphBreakDown(CountersBreakDown breakDown)
        {
            HtmlSuggestionsForm.GraphBreakDown(breakDown, pieChartViewer);
        }

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored until the form is activated (under Mono, where the docking library
            // activates no content, while the grid has no focus), on the header row (RowIndex -1),
            // and outside the link column.
            if (!IsActivated && !(Type.GetType("Mono.Runtime") != null && gridSummary.Focused)) return;
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex != colSummaryDescription.Index) return;

            if (!controller.UserCanSeeDetailTabs)
            {
                controller.InvokePromo();
            }
            else
            {
                var item = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
                if (item == null) return;

                // SelectTab raises Selecting again, so a click made while data is loading is still
                // cancelled there.
                tabControlUrl.SelectTab(item.TabPage);
            }
        }

        /// <summary>
        /// The summary tab passes the access gate, but a switch made during loading is still
        /// cancelled.
        /// </summary>
        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tabControlUrl.SelectTab(tabSummary);
        }

        /// <summary>
        /// Runs only after both Selecting handlers let the switch through. Each step feeds the
        /// controller: the page shown, with no folder, then the tab's histogram source, which is
        /// null when no report matches, then the help topic for the tab's enum.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            var selectedPage = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(
                selectedPage, (FolderDescriptor)null));

            HistoBucketCollection<CrawledPage> histoBucket = GetSelectedTabHistoBucket(e.TabPage);
            var histoArgs = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(histoBucket);
            controller.OnHistographSourceChanged(sender, histoArgs);

            UrlSuggEnum selectedSuggEnum = GetSelectedSuggEnum(e.TabPage);
            controller.RaiseVSSHelpEvent_Tab(selectedSuggEnum);
        }

        /// <summary>
        /// Assigns rather than ORs, so it must stay the first Selecting handler; see the
        /// constructor.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = controller.LoadingData;
        }

        /// <summary>
        /// Looks up the report whose SuggEnum matches the tab's Tag. When the Tag is not a
        /// UrlSuggEnum, or no report matches, the result is null.
        /// </summary>
        private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            HistoBucketCollection<CrawledPage> histoBucket = null;
            UrlSuggEnum sugg = GetSelectedSuggEnum(tabPage);
            var repDescr = controller.Reports.Find(x => x.SuggEnum == sugg);
            if (repDescr != null) histoBucket = repDescr.HistoBucket;
            return histoBucket;
        }

        /// <summary>
        /// The exact type check means a null Tag, or a Tag of any other type (an int, say), gives
        /// Unknown instead of throwing on the unboxing cast.
        /// </summary>
        private static UrlSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            var obj = tabPage.Tag;
            if (obj == null || obj.GetType() != typeof(UrlSuggEnum)) return UrlSuggEnum.Unknown;
            return (UrlSuggEnum)obj;
        }

        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the link column is restyled. On a selected row the link takes the highlight
            // text colour so it stays readable on the highlight background, and the visited colour
            // copies it so clicked rows look the same as unclicked ones.
            var col = gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (col != null)
            {
                var cell = ((DataGridViewLinkCell)gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                cell.LinkColor = cell.Selected ? SystemColors.HighlightText : col.LinkColor;
                cell.VisitedLinkColor = cell.LinkColor;
            }
        }
        #endregion
        #region ICloseView members

        /// <summary>
        /// Queues the action on the main form's UI thread through BeginInvoke and returns without
        /// waiting for it to run.
        /// </summary>
        public void InvokeAsync(System.Action action)
        {
            TheApp.Instance.MainForm.BeginInvoke(action);
        }

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        /// <summary>
        /// Reports the Control.IsDisposed state of this form.
        /// </summary>
        public bool IsFormDisposed
        {
            get { return IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }
        #endregion
    }
}
