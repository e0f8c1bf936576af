/*
 * Shows a tabbed report of title and meta description problems found in one crawl session.
 * SetStartingData stores the session; PrepareData then loads its pages and runs an HtmlSuggestions
 * computation using thresholds from the application state. LoadUIOnDataReady binds each result to
 * its tab, builds a summary grid ordered like the tabs, and fills a breakdown grid and pie chart.
 * Text width and line counts are measured here with GDI+ and passed both to the computation and to
 * the width and description trees. Selecting a tab raises events carrying the selected page and
 * that tab's histogram buckets, and clicking a summary row jumps to the matching tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using log4net;

using BrameVel.Spider;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Types;
using BrameVel.Spider.Abstractions;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Export;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls;

using ZedGraph;

namespace BrameVel.WinFormGui.Forms
{
    public class HtmlSuggestionsForm : TabForm, IHistogramSource, IPageNodeSelector, IPageSingleSerpPreviewFeeder, IExportable
    {

        /// <summary>
        /// Session being reported on. It is assigned by SetStartingData and read when building the
        /// title, loading pages and naming exports.
        /// </summary>
        private CrawlingSession crawlSession;

        /// <summary>
        /// Computation object created anew by each PrepareData run that has a session.
        /// LoadUIOnDataReady reads all of its result collections, and Abort forwards to it.
        /// </summary>
        private HtmlSuggestions htmlSugg;

        /// <summary>
        /// Count of every loaded page, noindex pages included. It is passed to the summary list and
        /// to the wrapped exception, separately from htmlSugg.ValidPages.
        /// </summary>
        private int totItems;

        private IContainer components;
        private TabPage tabTitle;
        private TabPage tabDescr;
        private TabControl tabControlTitle;
        private TabPage tabDuplicateTitleTags;
        private SuggestionTree suggTreeTitleDupes;
        private TabPage tabShortTitleTags;
        private SuggestionTree suggTreeShortTitles;
        private TabPage tabLongTitleTags;
        private SuggestionTree suggTreeLongTitles;
        private TabPage tabDuplicateDescriptionTags;
        private SuggestionTree suggTreeDescrDupes;
        private TabPage tabShortDescriptionTags;
        private SuggestionTree suggTreeShortDescrs;
        private TabPage tabLongDescriptionTags;
        private SuggestionTree suggTreeLongDescrs;
        private TabPage tabNonInformativeTitleTags;
        private SuggestionTree suggTreeNonInfoTitles;
        private TabPage tabWideTitleTags;
        private SuggestionTree suggTreeWideTitles;
        private TabPage tabTitleTooManyWords;
        private SuggestionTree suggTreeTooManyWords;
        private TabPage tabTruncatedDescriptionTags;
        private SuggestionTree suggTreeTruncatedDescrs;
        private TabPage tabSummary;
        private DataGridViewEx gridSummary;
        private LinkLabel lnkShowSummary;
        private TabPage tabDuplicateTitleCan;
        private SuggestionTree suggTreeTitleDupesCan;
        private TabPage tabDuplicateDescriptionCan;
        private SuggestionTree suggTreeDescrDupesCan;
        private DataGridViewEx gridBreakDown;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewTextBoxColumn colDescription;
        private Label lblBreakdown;
        private Label lblReports;
        private SuggestionGridP suggGridMissingTitle;
        private SuggestionGridP suggGridMissingDescr;
        private ZedGraphControl zgc;
        private DataGridViewLinkColumn colSummaryDescription;
        private DataGridViewTextBoxColumn colSummaryCount;
        private DataGridViewTextBoxColumn colTotValidPages;
        private DataGridViewTextBoxColumn colPercentage;
        private DataGridViewImageColumn colBitmap;

        /// <summary>
        /// One descriptor per report, filled in LoadUIOnDataReady. It is sorted into tab order and
        /// later searched by tab to find that tab's histogram buckets.
        /// </summary>
        private readonly List<RepDescr<HtmlSuggEnum>> reports = new List<RepDescr<HtmlSuggEnum>>();

        public HtmlSuggestionsForm()
        {
            // InitializeComponent sets every tree's PixelMeasurer and FittingLinesMeasurer to
            // null, so the assignments below must come after it or they would be overwritten.
            InitializeComponent();

            suggGridMissingTitle.SetMandatoryColumns(new[] { SuggestionGridP.Column.Url, SuggestionGridP.Column.Description });
            suggGridMissingDescr.SetMandatoryColumns(new[] { SuggestionGridP.Column.Url, SuggestionGridP.Column.Title });

            // The wide-title and too-many-words trees both measure with the same pixel function as
            // the computation, so their width figures match the criteria.
            suggTreeWideTitles.PixelMeasurer = GetPixelsWidth;
            suggTreeTooManyWords.PixelMeasurer = GetPixelsWidth;
            suggTreeTruncatedDescrs.FittingLinesMeasurer = GetDescrFittingLines;

            // The callback removes the handler before adding it, so a selector reached more than
            // once still forwards each selection only once through OnPageNodeSelected.
            UrlSuggestionsForm.RegisterPageSelectors(tabControlTitle.TabPages, (IPageSelector x) =>
                {
                    x.PageNodeSelected -= OnPageNodeSelected;
                    x.PageNodeSelected += OnPageNodeSelected;
                });
        }

        /// <summary>
        /// The session must be stored before SetSpecializedLocalText runs, because the title is
        /// built from it. A non-session argument fails the cast.
        /// </summary>
        public override void SetStartingData(object data)
        {
            crawlSession = (CrawlingSession)data;
            SetSpecializedLocalText();
            base.SetStartingData(data);
        }

        protected override void SetSpecializedLocalText()
        {
            // The mask is formatted with the domain as argument 0 and the UI session name as
            // argument 1, using the current culture.
            string rawSessionName = ViewSessionForm.GetSessionNameForUI(crawlSession.SessionName);
            string mask = Strings.TitleHtmlSuggestionsMask;
            string title = string.Format(CultureInfo.CurrentCulture, mask, crawlSession.Domain, rawSessionName);

            Text = title;

            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// With no session, the computation is skipped entirely and only the base preparation runs,
        /// so htmlSugg stays as it was.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                // load pages from db
                ICollection<CrawledPage> pagesIncludingNoIndex = LoadSessionPagesFromDB(crawlSession);

                // Taken before computing so the wrapped exception below can report the page count
                // even when Compute fails.
                totItems = pagesIncludingNoIndex.Count;

                // compute results

                htmlSugg = new HtmlSuggestions();
                // Measurers and every criteria value must be set before Compute, since the
                // computation reads them while classifying pages.
                htmlSugg.PixelMeasurer = GetPixelsWidth;
                htmlSugg.FittingLinesMeasurer = GetDescrFittingLines;

                AppState appState = TheApp.Instance.AppState;
                htmlSugg.CriteriaTitleMinChars = appState.HtmlCriteriaTitleMinChars;
                htmlSugg.CriteriaDescriptionMinChars = appState.HtmlCriteriaDescriptionMinChars;
                htmlSugg.CriteriaTitleMaxChars = appState.HtmlCriteriaTitleMaxChars;
                htmlSugg.CriteriaDescriptionMaxChars = appState.HtmlCriteriaDescriptionMaxChars;
                htmlSugg.CriteriaTitleMaxPixels = appState.HtmlCriteriaTitleMaxPixels;
                htmlSugg.CriteriaTitleMaxWords = appState.HtmlCriteriaTitleMaxWords;

                // Progress from the computation is routed to the form's percentage handler.
                htmlSugg.PercentageChanged += Processing_PercentageChanged;

                UseComputedProcessingEvents = true;

                try
                {
                    // Processing is announced inside the try, so the finally block pairs it with
                    // OnDataProcessed on success, on failure or on abort.
                    OnDataProcessing(EventArgs.Empty);

                    htmlSugg.Compute(pagesIncludingNoIndex);
                }
                catch (Exception exception)
                {
                    // Any failure is rethrown as ComputeReportException, which carries the
                    // original exception plus the site's base URI and the total page count.
                    throw new ComputeReportException(exception) {BaseUri = crawlSession.BaseUri, TotPages = totItems};
                }
                finally
                {
                    OnDataProcessed(EventArgs.Empty);
                }
            }

            base.PrepareData();
        }

        /// <summary>
        /// Stops a running computation first, if one was created, and then lets the base class
        /// abort its own work.
        /// </summary>
        public override void Abort()
        {
            if (htmlSugg != null)
            {
                htmlSugg.Abort();
            }

            base.Abort();
        }

        /// <summary>
        /// Ops.. we are in the "background worker" thread..
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private int GetPixelsWidth(string text)
        {
            // A disposed form cannot create a Graphics object, so width 0 is returned instead.
            if (IsDisposed)
            {
                return 0;
            }

            if (text == null || text.Length == 0)
            {
                return 0;
            }

            // Runs of spaces, tabs and line breaks collapse to single spaces before measuring, so
            // "  Foo\t\tBar " is measured as "Foo Bar".
            string[] words = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string normalizedText = String.Join(" ", words);

            // Create a format to use with the string.
            StringFormat fmt = new StringFormat(StringFormat.GenericTypographic); // Format for Text
            // NoWrap keeps the text on one line, so the returned width is the full single-line
            // width, up to the 1536 px box.
            fmt.FormatFlags |= StringFormatFlags.NoWrap;

            // Create a SizeF representing the bounds of the rendered string.
            SizeF area = new SizeF(1536, 19);

            using (fmt)
            using (Font f = new Font("Arial", 18, GraphicsUnit.Pixel))
            {
                using (Graphics g = CreateGraphics())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;

                    int charsFitted;
                    int linesFilled;

                    SizeF textSize = SafeMeasureString(g, normalizedText, f, area, fmt, out charsFitted, out linesFilled);

                    // The fractional width is truncated, so 312.8 px is reported as 312.
                    return (int)textSize.Width;
                }
            }
        }

        /// <summary>
        /// Returns how many lines of 13 px Arial the normalized description fills in a 511 by 120
        /// px box. It returns 0 for a disposed form or for null or empty text.
        /// </summary>
        private int GetDescrFittingLines(string text)
        {
            if (IsDisposed)
            {
                return 0;
            }

            if (text == null || text.Length == 0)
            {
                return 0;
            }

            string[] words = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string normalizedText = String.Join(" ", words);

            // Create a format to use with the string.
            StringFormat fmt = new StringFormat(StringFormat.GenericTypographic); // Format for Text
            // LineLimit lays out only whole lines, so a line that would be cut by the 120 px
            // height is not counted in linesFilled.
            fmt.FormatFlags |= StringFormatFlags.LineLimit;

            // Create a SizeF representing the bounds of the rendered string.
            SizeF area = new SizeF(512, 120);

            // why should I take away ONE "pixel" ?
            // because when in SERP, the description is only ONE pixel less than the listing width. and therefore goes on the 4° line :(
            area.Width -= 1;

            using (fmt)
            using (Font f = new Font("Arial", 13, GraphicsUnit.Pixel))
            {
                using (Graphics g = CreateGraphics())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;

                    int charsFitted;
                    int linesFilled;

                    SafeMeasureString(g, normalizedText, f, area, fmt, out charsFitted, out linesFilled);

                    // Only the line count is used; the measured size and the fitted character
                    // count are discarded.
                    return linesFilled;
                }
            }
        }

        /// <summary>
        /// Grr.. since GDI+ has a 2048 chars size limit for drawing a text, we MUST enforce this limitation
        /// before calling MeasureString or we are going to crash the app.
        /// http://stackoverflow.com/questions/5695965/text-size-limitation
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="area"></param>
        /// <param name="stringFormat"></param>
        /// <param name="charactersFitted"></param>
        /// <returns></returns>
        public static SizeF SafeMeasureString(Graphics g, string text, Font font, SizeF area, StringFormat stringFormat, out int charactersFitted, out int linesFilled)
        {
            // With this limit a 3000 character text is measured as its first 2046 characters, and
            // charactersFitted and linesFilled then refer to that shortened text.
            const int gdiPlusTextLimit = 2048 - 2;

            string measuredText = text;
            if (measuredText.Length > gdiPlusTextLimit)
            {
                measuredText = measuredText.Substring(0, gdiPlusTextLimit);
            }

            return g.MeasureString(measuredText, font, area, stringFormat, out charactersFitted, out linesFilled);
        }

        /// <summary>
        /// Called in GUI thread.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            // Called after data preparation. A closed or aborted form returns before touching
            // htmlSugg, whose results may be incomplete or missing.
            if (IsDisposed)
            {
                return;
            }

            if(Aborted)
            {
                return;
            }

            // The two missing-tag reports pass a page list and show it in a grid. All other
            // reports pass a dictionary of grouped pages and show it in a tree.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingTitle, tabTitle, SuggestionSummaryItem.EnumAlertLevel.Error, htmlSugg.PagesMissingTitle, null)
                            {SuggGridP = suggGridMissingTitle, Text = Strings.HtmlSuggestionsPagesMissingTitleTag});
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingDescr, tabDescr, SuggestionSummaryItem.EnumAlertLevel.Error, htmlSugg.PagesMissingDescr, null)
                            {SuggGridP = suggGridMissingDescr, Text = Strings.HtmlSuggestionsPagesMissingMetaDescriptionTag});

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TitleDupes, tabDuplicateTitleTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicTitleDupes)
                            {SuggTree = suggTreeTitleDupes, DupValueName = LocStrings.DisplayNameTitle});
            // Canonical duplicates are rated Error, while plain duplicates are only a Warning. The
            // same split applies to the description duplicates below.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TitleDupesCan, tabDuplicateTitleCan, SuggestionSummaryItem.EnumAlertLevel.Error, null, htmlSugg.DicTitleDupesCan)
                            {SuggTree = suggTreeTitleDupesCan, DupValueName = LocStrings.DisplayNameTitle});

            // Reports with a HistoBucket feed the histogram view when their tab is selected;
            // reports without one make tab selection publish null.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.ShortTitles, tabShortTitleTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicShortTitles)
                            {HistoBucket=htmlSugg.BucketsCollTitleChars, HistoBucketTitle=Strings.HtmlSuggTitleLength, SuggTree = suggTreeShortTitles, DupValueName = LocStrings.DisplayNameTitle});
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.LongTitles, tabLongTitleTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicLongTitles)
                            {HistoBucket=htmlSugg.BucketsCollTitleChars, HistoBucketTitle=Strings.HtmlSuggTitleLength, SuggTree = suggTreeLongTitles, DupValueName = LocStrings.DisplayNameTitle});
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.NonInfoTitles, tabNonInformativeTitleTags, SuggestionSummaryItem.EnumAlertLevel.Error, null, htmlSugg.DicTitleNonInformative)
                            {SuggTree = suggTreeNonInfoTitles, DupValueName = LocStrings.DisplayNameTitle});

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.DescrDupes, tabDuplicateDescriptionTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicDescrDupes)
                            {SuggTree = suggTreeDescrDupes, DupValueName = LocStrings.DisplayNameMetaDescription});
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.DescrDupesCan, tabDuplicateDescriptionCan, SuggestionSummaryItem.EnumAlertLevel.Error, null, htmlSugg.DicDescrDupesCan)
                            {SuggTree = suggTreeDescrDupesCan, DupValueName = LocStrings.DisplayNameMetaDescription});

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.ShortDescrs, tabShortDescriptionTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicShortDescrs)
                            {HistoBucket=htmlSugg.BucketsCollDescriptionChars, HistoBucketTitle=Strings.HtmlSuggDescriptionsLength, SuggTree = suggTreeShortDescrs, DupValueName = LocStrings.DisplayNameMetaDescription});
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.LongDescrs, tabLongDescriptionTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicLongDescrs)
                            {HistoBucket=htmlSugg.BucketsCollDescriptionChars, HistoBucketTitle=Strings.HtmlSuggDescriptionsLength, SuggTree = suggTreeLongDescrs, DupValueName = LocStrings.DisplayNameMetaDescription});

            // The TruncatedTitles report is shown on the wide-title tab and uses the pixel-width
            // buckets and the pixel criterion.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TruncatedTitles, tabWideTitleTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicWideTitles)
                            {HistoBucket=htmlSugg.BucketsCollTitlePixels, HistoBucketTitle=Strings.HtmlSuggTitleWidth, SuggTree = suggTreeWideTitles, DupValueName = LocStrings.DisplayNameTitle});
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TooManyWords, tabTitleTooManyWords, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicTitleTooManyWords)
                            {HistoBucket=htmlSugg.BucketsCollTitleWords, HistoBucketTitle=Strings.HtmlSuggTitleWords, SuggTree = suggTreeTooManyWords, DupValueName = LocStrings.DisplayNameTitle});

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TruncatedDescrs, tabTruncatedDescriptionTags, SuggestionSummaryItem.EnumAlertLevel.Warning, null, htmlSugg.DicTruncatedDescrs)
                            {HistoBucket=htmlSugg.BucketsCollDescriptionLines, HistoBucketTitle=Strings.HtmlSuggDescriptionLines, SuggTree = suggTreeTruncatedDescrs, DupValueName = LocStrings.DisplayNameMetaDescription});

            // Sorting by tab position makes the summary rows follow tab order, so MissingTitle
            // comes first and the wide-title report is fourth, whatever the Add order above.
            reports.Sort(myComp);

            DataGridViewEx.ExportContext collectionExportContext = new DataGridViewEx.ExportContext();
            collectionExportContext.ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportHtmlSuggestions, crawlSession);

            int totValidPages = htmlSugg.ValidPages;

            // Each summary row is built from one report. Valid pages and total items are passed
            // separately, and the grid's TotValidPages and Percentage columns bind to the results.
            List<SuggestionSummaryItem> summaryCollection = RepDescr<HtmlSuggEnum>.GetSummaryList(reports, totValidPages, totItems, crawlSession);
            gridSummary.SortableBind(summaryCollection, collectionExportContext);

            SetCriteriaFields(suggTreeShortTitles, Strings.HtmlSuggestionsCriteriaMinChars, htmlSugg.CriteriaTitleMinChars);
            SetCriteriaFields(suggTreeShortDescrs, Strings.HtmlSuggestionsCriteriaMinChars, htmlSugg.CriteriaDescriptionMinChars);
            SetCriteriaFields(suggTreeLongTitles, Strings.HtmlSuggestionsCriteriaMaxChars, htmlSugg.CriteriaTitleMaxChars);
            SetCriteriaFields(suggTreeLongDescrs, Strings.HtmlSuggestionsCriteriaMaxChars, htmlSugg.CriteriaDescriptionMaxChars);
            SetCriteriaFields(suggTreeWideTitles, Strings.HtmlSuggestionsCriteriaMaxPixels, htmlSugg.CriteriaTitleMaxPixels);
            SetCriteriaFields(suggTreeTooManyWords, Strings.HtmlSuggestionsCriteriaMaxWords, htmlSugg.CriteriaTitleMaxWords);
            // The description line limit is fixed at 3 here, unlike the other criteria, which come
            // from htmlSugg and so from the application state.
            SetCriteriaFields(suggTreeTruncatedDescrs, Strings.HtmlSuggestionsCriteriaMaxLines, 3);


            // The breakdown grid and pie chart show how the crawled items were classified, not the
            // per-report problems.
            BindBreakDown(htmlSugg.BreakDown, gridBreakDown);
            GraphBreakDown(htmlSugg.BreakDown, zgc);

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Orders two reports by the index of their tab in tabControlTitle. A tab not in that
        /// control would get index -1 and sort first.
        /// </summary>
        private int myComp(RepDescr<HtmlSuggEnum> x, RepDescr<HtmlSuggEnum> y)
        {
            int xIndex = tabControlTitle.TabPages.IndexOf(x.TabPage);
            int yIndex = tabControlTitle.TabPages.IndexOf(y.TabPage);

            return xIndex.CompareTo(yIndex);
        }

        /// <summary>
        /// Builds six rows, ending with the total, and binds them as the grid's data source. The
        /// columns pick up the row values through their Value and Description property names.
        /// </summary>
        internal static void BindBreakDown(CountersBreakDown breakDown, DataGridView grid)
        {
            List<BreakDownDescriptor> rows = new List<BreakDownDescriptor>();

            // Descriptions are supplied as functions returning the localized strings, rather than
            // as fixed text.
            rows.Add(new BreakDownDescriptor { Value = breakDown.NonHtmlItems, DescrFunc = () => Strings.HtmlSuggBreakdownNonHtmlItems });
            rows.Add(new BreakDownDescriptor { Value = breakDown.NoIndexItems, DescrFunc = () => Strings.HtmlSuggBreakdownNoIndexItems });
            rows.Add(new BreakDownDescriptor { Value = breakDown.CanonicalItems, DescrFunc = () => Strings.HtmlSuggBreakdownCanonicalItems });
            rows.Add(new BreakDownDescriptor { Value = breakDown.NonCanonicalItems, DescrFunc = () => Strings.HtmlSuggBreakdownNonCanonicalItems });
            rows.Add(new BreakDownDescriptor { Value = breakDown.HtmlItems, DescrFunc = () => Strings.HtmlSuggBreakdownHtmlItems });
            rows.Add(new BreakDownDescriptor { Value = breakDown.TotalItems, DescrFunc = () => Strings.HtmlSuggBreakdownTotalItems });

            grid.DataSource = rows;
        }

        /// <summary>
        /// Redraws the pie chart from scratch. Old curves and graph objects are cleared first, so
        /// calling it again does not stack slices.
        /// </summary>
        internal static void GraphBreakDown(CountersBreakDown breakDown, ZedGraphControl zgc)
        {
            zgc.Visible = true;

            zgc.GraphPane.CurveList.Clear();
            zgc.GraphPane.GraphObjList.Clear();

            // With no items at all, the cleared chart is redrawn empty and no slices or pane
            // styling are applied.
            if (breakDown.TotalItems == 0)
            {
                // EXIT POINT

                zgc.AxisChange();
                zgc.Invalidate();
                zgc.Refresh();

                return;
            }

            // get a reference to the GraphPane
            GraphPane myPane = zgc.GraphPane;

            // hide the title
            myPane.Title.IsVisible = false;

            // Background color
            myPane.Chart.Fill.Type = FillType.None;

            // hide legend
            myPane.Legend.IsVisible = false;

            // Four categories are drawn. The canonical slice is pulled out of the pie by a 0.2
            // displacement, and every slice's label percentage is taken against TotalItems.
            const float fillAngle = 45.0F;
            AddSlice(myPane, breakDown.NonHtmlItems, Color.Gray, Color.White, fillAngle, 0, "ignored", breakDown.TotalItems);
            AddSlice(myPane, breakDown.NoIndexItems, Color.LightGray, Color.White, fillAngle, 0, "noindex", breakDown.TotalItems);

            AddSlice(myPane, breakDown.CanonicalItems, Color.Green, Color.White, fillAngle, 0.2, "canonical", breakDown.TotalItems);
            AddSlice(myPane, breakDown.NonCanonicalItems, Color.LightGreen, Color.White, fillAngle, 0, "non canonical", breakDown.TotalItems);

            // Calculate the Axis Scale Ranges
            zgc.AxisChange();
            zgc.Invalidate();
            zgc.Refresh();
        }

        /// <summary>
        /// Adds one labeled pie slice with a gradient fill from color1 to color2.
        /// </summary>
        internal static void AddSlice(GraphPane gp, int value, Color color1, Color color2, float fillAngle, double displacement, string label, int total)
        {
            // Zero or negative counts add nothing, so an empty category gets neither a slice nor a
            // label.
            if (value <= 0)
            {
                return;
            }

            Decimal perc = UrlSuggestionsForm.GetPerc(value, total);

            // The percent format multiplies perc by 100 and shows up to two decimals, for example
            // "canonical 60 (…%)".
            string text = String.Format(CultureInfo.CurrentCulture, "{0} {1} ({2:0.##%})", label, value, perc);

            PieItem piece = gp.AddPieSlice(value, color1, color2, fillAngle, displacement, text);

            const float fontSize = 32;
            piece.LabelDetail.FontSpec.Size = fontSize;


            // Border
            piece.LabelDetail.FontSpec.Border.IsVisible = false;
        }

        /// <summary>
        /// Formats the mask with the limit in the current culture and hands the text to the tree;
        /// for example, a limit of 70 fills the mask's placeholder with 70.
        /// </summary>
        private static void SetCriteriaFields(SuggestionTree suggestionTree, string mask, int limit)
        {
            suggestionTree.SetCriteriaFields(string.Format(CultureInfo.CurrentCulture, mask, limit));
        }

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored until the form is activated. A RowIndex of -1 means the column
            // header, and clicks outside the description link column are ignored too.
            if (!IsActivated)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != colSummaryDescription.Index)
            {
                return;
            }

            // Rows not bound to a SuggestionSummaryItem are ignored; otherwise the view switches
            // to the tab carried by the row's item.
            SuggestionSummaryItem item = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
            if (item == null)
            {
                return;
            }

            tabControlTitle.SelectTab(item.TabPage);
        }

        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tabControlTitle.SelectTab(tabSummary);
        }

        /// <summary>
        /// On every tab change, the page selected in the new tab is published, followed by that
        /// tab's histogram buckets, which are null for tabs without a histogram.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            CrawledPage page = UrlSuggestionsForm.GetSelectedPage(e.TabPage);
            OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));

            HistoBucketCollection<CrawledPage> histoBucket = GetSelectedTabHistoBucket(e.TabPage);
            ItemEventArgs<HistoBucketCollection<CrawledPage>> args = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(histoBucket);
            OnHistographSourceChanged(sender, args);
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Tab switching is refused while data is still loading.
            e.Cancel = LoadingData;
        }

        protected void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot make the invocation fail.
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> handler = HistographSourceChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        /// <summary>
        /// Looks up the report whose enum matches the tab's Tag. The Summary tab and untagged tabs
        /// map to Unknown, which no report uses, so they yield null.
        /// </summary>
        private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            HistoBucketCollection<CrawledPage> result = null;

            HtmlSuggEnum sugg = GetSelectedSuggEnum(tabPage);

            RepDescr<HtmlSuggEnum> report = reports.Find(x => x.SuggEnum == sugg);
            if (report != null)
            {
                result = report.HistoBucket;
            }

            return result;
        }

        private static HtmlSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            object tag = tabPage.Tag;
            // The exact-type test means only a boxed HtmlSuggEnum is accepted; a Tag holding a
            // plain integer falls back to Unknown.
            if (tag == null || tag.GetType() != typeof(HtmlSuggEnum))
            {
                return HtmlSuggEnum.Unknown;
            }

            return (HtmlSuggEnum)tag;
        }

        protected void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
        }

        /// <summary>
        /// Selected link cells use the highlight text color so the link stays readable on the
        /// selection background. The visited color is made equal so visited links do not change
        /// color.
        /// </summary>
        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewLinkColumn linkColumn = gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (linkColumn != null)
            {
                DataGridViewLinkCell cell = (DataGridViewLinkCell)gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.LinkColor = cell.Selected ? SystemColors.HighlightText : linkColumn.LinkColor;
                cell.VisitedLinkColor = cell.LinkColor;
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The order of the Controls.Add calls on tabControlTitle sets the
        /// tab indexes that myComp sorts the summary by. Every tree gets null measurers here, and
        /// the constructor replaces them afterwards where needed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HtmlSuggestionsForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            tabTitle = new TabPage();
            suggGridMissingTitle = new SuggestionGridP();
            tabDescr = new TabPage();
            suggGridMissingDescr = new SuggestionGridP();
            tabControlTitle = new TabControl();
            tabSummary = new TabPage();
            zgc = new ZedGraphControl();
            lblBreakdown = new Label();
            lblReports = new Label();
            gridBreakDown = new DataGridViewEx();
            colValue = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            gridSummary = new DataGridViewEx();
            colSummaryDescription = new DataGridViewLinkColumn();
            colSummaryCount = new DataGridViewTextBoxColumn();
            colTotValidPages = new DataGridViewTextBoxColumn();
            colPercentage = new DataGridViewTextBoxColumn();
            colBitmap = new DataGridViewImageColumn();
            tabDuplicateTitleTags = new TabPage();
            suggTreeTitleDupes = new SuggestionTree();
            tabDuplicateTitleCan = new TabPage();
            suggTreeTitleDupesCan = new SuggestionTree();
            tabWideTitleTags = new TabPage();
            suggTreeWideTitles = new SuggestionTree();
            tabShortTitleTags = new TabPage();
            suggTreeShortTitles = new SuggestionTree();
            tabTitleTooManyWords = new TabPage();
            suggTreeTooManyWords = new SuggestionTree();
            tabNonInformativeTitleTags = new TabPage();
            suggTreeNonInfoTitles = new SuggestionTree();
            tabLongTitleTags = new TabPage();
            suggTreeLongTitles = new SuggestionTree();
            tabDuplicateDescriptionTags = new TabPage();
            suggTreeDescrDupes = new SuggestionTree();
            tabDuplicateDescriptionCan = new TabPage();
            suggTreeDescrDupesCan = new SuggestionTree();
            tabTruncatedDescriptionTags = new TabPage();
            suggTreeTruncatedDescrs = new SuggestionTree();
            tabShortDescriptionTags = new TabPage();
            suggTreeShortDescrs = new SuggestionTree();
            tabLongDescriptionTags = new TabPage();
            suggTreeLongDescrs = new SuggestionTree();
            lnkShowSummary = new LinkLabel();
            tabTitle.SuspendLayout();
            tabDescr.SuspendLayout();
            tabControlTitle.SuspendLayout();
            tabSummary.SuspendLayout();
            ((ISupportInitialize)gridBreakDown).BeginInit();
            ((ISupportInitialize)gridSummary).BeginInit();
            tabDuplicateTitleTags.SuspendLayout();
            tabDuplicateTitleCan.SuspendLayout();
            tabWideTitleTags.SuspendLayout();
            tabShortTitleTags.SuspendLayout();
            tabTitleTooManyWords.SuspendLayout();
            tabNonInformativeTitleTags.SuspendLayout();
            tabLongTitleTags.SuspendLayout();
            tabDuplicateDescriptionTags.SuspendLayout();
            tabDuplicateDescriptionCan.SuspendLayout();
            tabTruncatedDescriptionTags.SuspendLayout();
            tabShortDescriptionTags.SuspendLayout();
            tabLongDescriptionTags.SuspendLayout();
            SuspendLayout();
            //
            // tabTitle
            //
            tabTitle.Controls.Add(suggGridMissingTitle);
            resources.ApplyResources(tabTitle, "tabTitle");
            tabTitle.Name = "tabTitle";
            tabTitle.UseVisualStyleBackColor = true;
            //
            // suggGridMissingTitle
            //
            resources.ApplyResources(suggGridMissingTitle, "suggGridMissingTitle");
            suggGridMissingTitle.Name = "suggGridMissingTitle";
            suggGridMissingTitle.ShowDescription = true;
            suggGridMissingTitle.ShowTitle = false;
            //
            // tabDescr
            //
            tabDescr.Controls.Add(suggGridMissingDescr);
            resources.ApplyResources(tabDescr, "tabDescr");
            tabDescr.Name = "tabDescr";
            tabDescr.UseVisualStyleBackColor = true;
            //
            // suggGridMissingDescr
            //
            resources.ApplyResources(suggGridMissingDescr, "suggGridMissingDescr");
            suggGridMissingDescr.Name = "suggGridMissingDescr";
            suggGridMissingDescr.ShowDescription = false;
            suggGridMissingDescr.ShowTitle = true;
            //
            // tabControlTitle
            //
            resources.ApplyResources(tabControlTitle, "tabControlTitle");
            tabControlTitle.Controls.Add(tabSummary);
            tabControlTitle.Controls.Add(tabTitle);
            tabControlTitle.Controls.Add(tabDuplicateTitleTags);
            tabControlTitle.Controls.Add(tabDuplicateTitleCan);
            tabControlTitle.Controls.Add(tabWideTitleTags);
            tabControlTitle.Controls.Add(tabShortTitleTags);
            tabControlTitle.Controls.Add(tabTitleTooManyWords);
            tabControlTitle.Controls.Add(tabNonInformativeTitleTags);
            tabControlTitle.Controls.Add(tabLongTitleTags);
            tabControlTitle.Controls.Add(tabDescr);
            tabControlTitle.Controls.Add(tabDuplicateDescriptionTags);
            tabControlTitle.Controls.Add(tabDuplicateDescriptionCan);
            tabControlTitle.Controls.Add(tabTruncatedDescriptionTags);
            tabControlTitle.Controls.Add(tabShortDescriptionTags);
            tabControlTitle.Controls.Add(tabLongDescriptionTags);
            tabControlTitle.Name = "tabControlTitle";
            tabControlTitle.SelectedIndex = 0;
            tabControlTitle.Selecting += tabControl_Selecting;
            tabControlTitle.Selected += tabControl_Selected;
            //
            // tabSummary
            //
            tabSummary.Controls.Add(zgc);
            tabSummary.Controls.Add(lblBreakdown);
            tabSummary.Controls.Add(lblReports);
            tabSummary.Controls.Add(gridBreakDown);
            tabSummary.Controls.Add(gridSummary);
            resources.ApplyResources(tabSummary, "tabSummary");
            tabSummary.Name = "tabSummary";
            tabSummary.UseVisualStyleBackColor = true;
            //
            // zgc
            //
            resources.ApplyResources(zgc, "zgc");
            zgc.Name = "zgc";
            zgc.ScrollGrace = 0D;
            zgc.ScrollMaxX = 0D;
            zgc.ScrollMaxY = 0D;
            zgc.ScrollMaxY2 = 0D;
            zgc.ScrollMinX = 0D;
            zgc.ScrollMinY = 0D;
            zgc.ScrollMinY2 = 0D;
            //
            // lblBreakdown
            //
            resources.ApplyResources(lblBreakdown, "lblBreakdown");
            lblBreakdown.Name = "lblBreakdown";
            //
            // lblReports
            //
            resources.ApplyResources(lblReports, "lblReports");
            lblReports.Name = "lblReports";
            //
            // gridBreakDown
            //
            gridBreakDown.AllowUserToAddRows = false;
            gridBreakDown.AllowUserToDeleteRows = false;
            gridBreakDown.AllowUserToResizeRows = false;
            resources.ApplyResources(gridBreakDown, "gridBreakDown");
            gridBreakDown.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridBreakDown.Columns.AddRange(new DataGridViewColumn[] { colValue, colDescription });
            gridBreakDown.EnableColumnsSelection = true;
            gridBreakDown.MandatoryColumns = null;
            gridBreakDown.MultiSelect = false;
            gridBreakDown.Name = "gridBreakDown";
            gridBreakDown.ReadOnly = true;
            gridBreakDown.RowContextMenu = null;
            gridBreakDown.RowHeadersVisible = false;
            gridBreakDown.ShowRowNumbers = false;
            //
            // colValue
            //
            colValue.DataPropertyName = "Value";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            colValue.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(colValue, "colValue");
            colValue.Name = "colValue";
            colValue.ReadOnly = true;
            //
            // colDescription
            //
            colDescription.DataPropertyName = "Description";
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.Name = "colDescription";
            colDescription.ReadOnly = true;
            //
            // gridSummary
            //
            gridSummary.AllowUserToAddRows = false;
            gridSummary.AllowUserToDeleteRows = false;
            gridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridSummary.Columns.AddRange(new DataGridViewColumn[] { colSummaryDescription, colSummaryCount, colTotValidPages, colPercentage, colBitmap });
            gridSummary.EnableColumnsSelection = false;
            resources.ApplyResources(gridSummary, "gridSummary");
            gridSummary.MandatoryColumns = null;
            gridSummary.MultiSelect = false;
            gridSummary.Name = "gridSummary";
            gridSummary.ReadOnly = true;
            gridSummary.RowContextMenu = null;
            gridSummary.ShowRowNumbers = true;
            gridSummary.CellContentClick += gridSummary_CellContentClick;
            gridSummary.CellFormatting += gridSummary_CellFormatting;
            //
            // colSummaryDescription
            //
            colSummaryDescription.DataPropertyName = "Description";
            resources.ApplyResources(colSummaryDescription, "colSummaryDescription");
            colSummaryDescription.Name = "colSummaryDescription";
            colSummaryDescription.ReadOnly = true;
            colSummaryDescription.Resizable = DataGridViewTriState.True;
            colSummaryDescription.SortMode = DataGridViewColumnSortMode.Automatic;
            //
            // colSummaryCount
            //
            colSummaryCount.DataPropertyName = "Count";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colSummaryCount.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(colSummaryCount, "colSummaryCount");
            colSummaryCount.Name = "colSummaryCount";
            colSummaryCount.ReadOnly = true;
            //
            // colTotValidPages
            //
            colTotValidPages.DataPropertyName = "TotValidPages";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colTotValidPages.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(colTotValidPages, "colTotValidPages");
            colTotValidPages.Name = "colTotValidPages";
            colTotValidPages.ReadOnly = true;
            //
            // colPercentage
            //
            colPercentage.DataPropertyName = "Percentage";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "0.##%";
            dataGridViewCellStyle4.NullValue = null;
            colPercentage.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(colPercentage, "colPercentage");
            colPercentage.Name = "colPercentage";
            colPercentage.ReadOnly = true;
            //
            // colBitmap
            //
            colBitmap.DataPropertyName = "Bitmap";
            resources.ApplyResources(colBitmap, "colBitmap");
            colBitmap.Name = "colBitmap";
            colBitmap.ReadOnly = true;
            //
            // tabDuplicateTitleTags
            //
            tabDuplicateTitleTags.Controls.Add(suggTreeTitleDupes);
            resources.ApplyResources(tabDuplicateTitleTags, "tabDuplicateTitleTags");
            tabDuplicateTitleTags.Name = "tabDuplicateTitleTags";
            tabDuplicateTitleTags.UseVisualStyleBackColor = true;
            //
            // suggTreeTitleDupes
            //
            suggTreeTitleDupes.AffectedPages = 0;
            suggTreeTitleDupes.CriteriaText = null;
            resources.ApplyResources(suggTreeTitleDupes, "suggTreeTitleDupes");
            suggTreeTitleDupes.FittingLinesMeasurer = null;
            suggTreeTitleDupes.Name = "suggTreeTitleDupes";
            suggTreeTitleDupes.PixelMeasurer = null;
            suggTreeTitleDupes.ShowCanonical = true;
            suggTreeTitleDupes.ShowCriteria = false;
            suggTreeTitleDupes.ShowReferrer = false;
            suggTreeTitleDupes.ShowStatusCode = true;
            suggTreeTitleDupes.ShowTitle = false;
            suggTreeTitleDupes.ShowTopItemChars = false;
            suggTreeTitleDupes.ShowTopItemLines = false;
            suggTreeTitleDupes.ShowTopItemWidth = false;
            suggTreeTitleDupes.ShowTopItemWords = false;
            //
            // tabDuplicateTitleCan
            //
            tabDuplicateTitleCan.Controls.Add(suggTreeTitleDupesCan);
            resources.ApplyResources(tabDuplicateTitleCan, "tabDuplicateTitleCan");
            tabDuplicateTitleCan.Name = "tabDuplicateTitleCan";
            tabDuplicateTitleCan.UseVisualStyleBackColor = true;
            //
            // suggTreeTitleDupesCan
            //
            suggTreeTitleDupesCan.AffectedPages = 0;
            suggTreeTitleDupesCan.CriteriaText = null;
            resources.ApplyResources(suggTreeTitleDupesCan, "suggTreeTitleDupesCan");
            suggTreeTitleDupesCan.FittingLinesMeasurer = null;
            suggTreeTitleDupesCan.Name = "suggTreeTitleDupesCan";
            suggTreeTitleDupesCan.PixelMeasurer = null;
            suggTreeTitleDupesCan.ShowCanonical = true;
            suggTreeTitleDupesCan.ShowCriteria = false;
            suggTreeTitleDupesCan.ShowReferrer = false;
            suggTreeTitleDupesCan.ShowStatusCode = true;
            suggTreeTitleDupesCan.ShowTitle = false;
            suggTreeTitleDupesCan.ShowTopItemChars = false;
            suggTreeTitleDupesCan.ShowTopItemLines = false;
            suggTreeTitleDupesCan.ShowTopItemWidth = false;
            suggTreeTitleDupesCan.ShowTopItemWords = false;
            //
            // tabWideTitleTags
            //
            tabWideTitleTags.Controls.Add(suggTreeWideTitles);
            resources.ApplyResources(tabWideTitleTags, "tabWideTitleTags");
            tabWideTitleTags.Name = "tabWideTitleTags";
            tabWideTitleTags.UseVisualStyleBackColor = true;
            //
            // suggTreeWideTitles
            //
            suggTreeWideTitles.AffectedPages = 0;
            suggTreeWideTitles.CriteriaText = null;
            resources.ApplyResources(suggTreeWideTitles, "suggTreeWideTitles");
            suggTreeWideTitles.FittingLinesMeasurer = null;
            suggTreeWideTitles.Name = "suggTreeWideTitles";
            suggTreeWideTitles.PixelMeasurer = null;
            suggTreeWideTitles.ShowCanonical = false;
            suggTreeWideTitles.ShowCriteria = false;
            suggTreeWideTitles.ShowReferrer = false;
            suggTreeWideTitles.ShowStatusCode = false;
            suggTreeWideTitles.ShowTitle = false;
            suggTreeWideTitles.ShowTopItemChars = false;
            suggTreeWideTitles.ShowTopItemLines = false;
            suggTreeWideTitles.ShowTopItemWidth = true;
            suggTreeWideTitles.ShowTopItemWords = true;
            //
            // tabShortTitleTags
            //
            tabShortTitleTags.Controls.Add(suggTreeShortTitles);
            resources.ApplyResources(tabShortTitleTags, "tabShortTitleTags");
            tabShortTitleTags.Name = "tabShortTitleTags";
            tabShortTitleTags.UseVisualStyleBackColor = true;
            //
            // suggTreeShortTitles
            //
            suggTreeShortTitles.AffectedPages = 0;
            suggTreeShortTitles.CriteriaText = null;
            resources.ApplyResources(suggTreeShortTitles, "suggTreeShortTitles");
            suggTreeShortTitles.FittingLinesMeasurer = null;
            suggTreeShortTitles.Name = "suggTreeShortTitles";
            suggTreeShortTitles.PixelMeasurer = null;
            suggTreeShortTitles.ShowCanonical = false;
            suggTreeShortTitles.ShowCriteria = false;
            suggTreeShortTitles.ShowReferrer = false;
            suggTreeShortTitles.ShowStatusCode = false;
            suggTreeShortTitles.ShowTitle = false;
            suggTreeShortTitles.ShowTopItemChars = true;
            suggTreeShortTitles.ShowTopItemLines = false;
            suggTreeShortTitles.ShowTopItemWidth = false;
            suggTreeShortTitles.ShowTopItemWords = true;
            //
            // tabTitleTooManyWords
            //
            tabTitleTooManyWords.Controls.Add(suggTreeTooManyWords);
            resources.ApplyResources(tabTitleTooManyWords, "tabTitleTooManyWords");
            tabTitleTooManyWords.Name = "tabTitleTooManyWords";
            tabTitleTooManyWords.UseVisualStyleBackColor = true;
            //
            // suggTreeTooManyWords
            //
            suggTreeTooManyWords.AffectedPages = 0;
            suggTreeTooManyWords.CriteriaText = null;
            resources.ApplyResources(suggTreeTooManyWords, "suggTreeTooManyWords");
            suggTreeTooManyWords.FittingLinesMeasurer = null;
            suggTreeTooManyWords.Name = "suggTreeTooManyWords";
            suggTreeTooManyWords.PixelMeasurer = null;
            suggTreeTooManyWords.ShowCanonical = false;
            suggTreeTooManyWords.ShowCriteria = false;
            suggTreeTooManyWords.ShowReferrer = false;
            suggTreeTooManyWords.ShowStatusCode = false;
            suggTreeTooManyWords.ShowTitle = false;
            suggTreeTooManyWords.ShowTopItemChars = false;
            suggTreeTooManyWords.ShowTopItemLines = false;
            suggTreeTooManyWords.ShowTopItemWidth = true;
            suggTreeTooManyWords.ShowTopItemWords = true;
            //
            // tabNonInformativeTitleTags
            //
            tabNonInformativeTitleTags.Controls.Add(suggTreeNonInfoTitles);
            resources.ApplyResources(tabNonInformativeTitleTags, "tabNonInformativeTitleTags");
            tabNonInformativeTitleTags.Name = "tabNonInformativeTitleTags";
            tabNonInformativeTitleTags.UseVisualStyleBackColor = true;
            //
            // suggTreeNonInfoTitles
            //
            suggTreeNonInfoTitles.AffectedPages = 0;
            suggTreeNonInfoTitles.CriteriaText = null;
            resources.ApplyResources(suggTreeNonInfoTitles, "suggTreeNonInfoTitles");
            suggTreeNonInfoTitles.FittingLinesMeasurer = null;
            suggTreeNonInfoTitles.Name = "suggTreeNonInfoTitles";
            suggTreeNonInfoTitles.PixelMeasurer = null;
            suggTreeNonInfoTitles.ShowCanonical = false;
            suggTreeNonInfoTitles.ShowCriteria = false;
            suggTreeNonInfoTitles.ShowReferrer = true;
            suggTreeNonInfoTitles.ShowStatusCode = true;
            suggTreeNonInfoTitles.ShowTitle = false;
            suggTreeNonInfoTitles.ShowTopItemChars = false;
            suggTreeNonInfoTitles.ShowTopItemLines = false;
            suggTreeNonInfoTitles.ShowTopItemWidth = false;
            suggTreeNonInfoTitles.ShowTopItemWords = false;
            //
            // tabLongTitleTags
            //
            tabLongTitleTags.Controls.Add(suggTreeLongTitles);
            resources.ApplyResources(tabLongTitleTags, "tabLongTitleTags");
            tabLongTitleTags.Name = "tabLongTitleTags";
            tabLongTitleTags.UseVisualStyleBackColor = true;
            //
            // suggTreeLongTitles
            //
            suggTreeLongTitles.AffectedPages = 0;
            suggTreeLongTitles.CriteriaText = null;
            resources.ApplyResources(suggTreeLongTitles, "suggTreeLongTitles");
            suggTreeLongTitles.FittingLinesMeasurer = null;
            suggTreeLongTitles.Name = "suggTreeLongTitles";
            suggTreeLongTitles.PixelMeasurer = null;
            suggTreeLongTitles.ShowCanonical = false;
            suggTreeLongTitles.ShowCriteria = false;
            suggTreeLongTitles.ShowReferrer = false;
            suggTreeLongTitles.ShowStatusCode = false;
            suggTreeLongTitles.ShowTitle = false;
            suggTreeLongTitles.ShowTopItemChars = true;
            suggTreeLongTitles.ShowTopItemLines = false;
            suggTreeLongTitles.ShowTopItemWidth = false;
            suggTreeLongTitles.ShowTopItemWords = true;
            //
            // tabDuplicateDescriptionTags
            //
            tabDuplicateDescriptionTags.Controls.Add(suggTreeDescrDupes);
            resources.ApplyResources(tabDuplicateDescriptionTags, "tabDuplicateDescriptionTags");
            tabDuplicateDescriptionTags.Name = "tabDuplicateDescriptionTags";
            tabDuplicateDescriptionTags.UseVisualStyleBackColor = true;
            //
            // suggTreeDescrDupes
            //
            suggTreeDescrDupes.AffectedPages = 0;
            suggTreeDescrDupes.CriteriaText = null;
            resources.ApplyResources(suggTreeDescrDupes, "suggTreeDescrDupes");
            suggTreeDescrDupes.FittingLinesMeasurer = null;
            suggTreeDescrDupes.Name = "suggTreeDescrDupes";
            suggTreeDescrDupes.PixelMeasurer = null;
            suggTreeDescrDupes.ShowCanonical = true;
            suggTreeDescrDupes.ShowCriteria = false;
            suggTreeDescrDupes.ShowReferrer = false;
            suggTreeDescrDupes.ShowStatusCode = true;
            suggTreeDescrDupes.ShowTitle = true;
            suggTreeDescrDupes.ShowTopItemChars = false;
            suggTreeDescrDupes.ShowTopItemLines = false;
            suggTreeDescrDupes.ShowTopItemWidth = false;
            suggTreeDescrDupes.ShowTopItemWords = false;
            //
            // tabDuplicateDescriptionCan
            //
            tabDuplicateDescriptionCan.Controls.Add(suggTreeDescrDupesCan);
            resources.ApplyResources(tabDuplicateDescriptionCan, "tabDuplicateDescriptionCan");
            tabDuplicateDescriptionCan.Name = "tabDuplicateDescriptionCan";
            tabDuplicateDescriptionCan.UseVisualStyleBackColor = true;
            //
            // suggTreeDescrDupesCan
            //
            suggTreeDescrDupesCan.AffectedPages = 0;
            suggTreeDescrDupesCan.CriteriaText = null;
            resources.ApplyResources(suggTreeDescrDupesCan, "suggTreeDescrDupesCan");
            suggTreeDescrDupesCan.FittingLinesMeasurer = null;
            suggTreeDescrDupesCan.Name = "suggTreeDescrDupesCan";
            suggTreeDescrDupesCan.PixelMeasurer = null;
            suggTreeDescrDupesCan.ShowCanonical = true;
            suggTreeDescrDupesCan.ShowCriteria = false;
            suggTreeDescrDupesCan.ShowReferrer = false;
            suggTreeDescrDupesCan.ShowStatusCode = true;
            suggTreeDescrDupesCan.ShowTitle = true;
            suggTreeDescrDupesCan.ShowTopItemChars = false;
            suggTreeDescrDupesCan.ShowTopItemLines = false;
            suggTreeDescrDupesCan.ShowTopItemWidth = false;
            suggTreeDescrDupesCan.ShowTopItemWords = false;
            //
            // tabTruncatedDescriptionTags
            //
            tabTruncatedDescriptionTags.Controls.Add(suggTreeTruncatedDescrs);
            resources.ApplyResources(tabTruncatedDescriptionTags, "tabTruncatedDescriptionTags");
            tabTruncatedDescriptionTags.Name = "tabTruncatedDescriptionTags";
            tabTruncatedDescriptionTags.UseVisualStyleBackColor = true;
            //
            // suggTreeTruncatedDescrs
            //
            suggTreeTruncatedDescrs.AffectedPages = 0;
            suggTreeTruncatedDescrs.CriteriaText = null;
            resources.ApplyResources(suggTreeTruncatedDescrs, "suggTreeTruncatedDescrs");
            suggTreeTruncatedDescrs.FittingLinesMeasurer = null;
            suggTreeTruncatedDescrs.Name = "suggTreeTruncatedDescrs";
            suggTreeTruncatedDescrs.PixelMeasurer = null;
            suggTreeTruncatedDescrs.ShowCanonical = false;
            suggTreeTruncatedDescrs.ShowCriteria = false;
            suggTreeTruncatedDescrs.ShowReferrer = false;
            suggTreeTruncatedDescrs.ShowStatusCode = false;
            suggTreeTruncatedDescrs.ShowTitle = false;
            suggTreeTruncatedDescrs.ShowTopItemChars = false;
            suggTreeTruncatedDescrs.ShowTopItemLines = true;
            suggTreeTruncatedDescrs.ShowTopItemWidth = false;
            suggTreeTruncatedDescrs.ShowTopItemWords = true;
            //
            // tabShortDescriptionTags
            //
            tabShortDescriptionTags.Controls.Add(suggTreeShortDescrs);
            resources.ApplyResources(tabShortDescriptionTags, "tabShortDescriptionTags");
            tabShortDescriptionTags.Name = "tabShortDescriptionTags";
            tabShortDescriptionTags.UseVisualStyleBackColor = true;
            //
            // suggTreeShortDescrs
            //
            suggTreeShortDescrs.AffectedPages = 0;
            suggTreeShortDescrs.CriteriaText = null;
            resources.ApplyResources(suggTreeShortDescrs, "suggTreeShortDescrs");
            suggTreeShortDescrs.FittingLinesMeasurer = null;
            suggTreeShortDescrs.Name = "suggTreeShortDescrs";
            suggTreeShortDescrs.PixelMeasurer = null;
            suggTreeShortDescrs.ShowCanonical = false;
            suggTreeShortDescrs.ShowCriteria = false;
            suggTreeShortDescrs.ShowReferrer = false;
            suggTreeShortDescrs.ShowStatusCode = false;
            suggTreeShortDescrs.ShowTitle = false;
            suggTreeShortDescrs.ShowTopItemChars = true;
            suggTreeShortDescrs.ShowTopItemLines = false;
            suggTreeShortDescrs.ShowTopItemWidth = false;
            suggTreeShortDescrs.ShowTopItemWords = true;
            //
            // tabLongDescriptionTags
            //
            tabLongDescriptionTags.Controls.Add(suggTreeLongDescrs);
            resources.ApplyResources(tabLongDescriptionTags, "tabLongDescriptionTags");
            tabLongDescriptionTags.Name = "tabLongDescriptionTags";
            tabLongDescriptionTags.UseVisualStyleBackColor = true;
            //
            // suggTreeLongDescrs
            //
            suggTreeLongDescrs.AffectedPages = 0;
            suggTreeLongDescrs.CriteriaText = null;
            resources.ApplyResources(suggTreeLongDescrs, "suggTreeLongDescrs");
            suggTreeLongDescrs.FittingLinesMeasurer = null;
            suggTreeLongDescrs.Name = "suggTreeLongDescrs";
            suggTreeLongDescrs.PixelMeasurer = null;
            suggTreeLongDescrs.ShowCanonical = false;
            suggTreeLongDescrs.ShowCriteria = false;
            suggTreeLongDescrs.ShowReferrer = false;
            suggTreeLongDescrs.ShowStatusCode = false;
            suggTreeLongDescrs.ShowTitle = false;
            suggTreeLongDescrs.ShowTopItemChars = true;
            suggTreeLongDescrs.ShowTopItemLines = false;
            suggTreeLongDescrs.ShowTopItemWidth = false;
            suggTreeLongDescrs.ShowTopItemWords = true;
            //
            // lnkShowSummary
            //
            resources.ApplyResources(lnkShowSummary, "lnkShowSummary");
            lnkShowSummary.Name = "lnkShowSummary";
            lnkShowSummary.TabStop = true;
            lnkShowSummary.LinkClicked += lnkShowSummary_LinkClicked;
            //
            // HtmlSuggestionsForm
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lnkShowSummary);
            Controls.Add(tabControlTitle);
            Name = "HtmlSuggestionsForm";
            Controls.SetChildIndex(tabControlTitle, 0);
            Controls.SetChildIndex(lnkShowSummary, 0);
            tabTitle.ResumeLayout(false);
            tabDescr.ResumeLayout(false);
            tabControlTitle.ResumeLayout(false);
            tabSummary.ResumeLayout(false);
            tabSummary.PerformLayout();
            ((ISupportInitialize)gridBreakDown).EndInit();
            ((ISupportInitialize)gridSummary).EndInit();
            tabDuplicateTitleTags.ResumeLayout(false);
            tabDuplicateTitleCan.ResumeLayout(false);
            tabWideTitleTags.ResumeLayout(false);
            tabShortTitleTags.ResumeLayout(false);
            tabTitleTooManyWords.ResumeLayout(false);
            tabNonInformativeTitleTags.ResumeLayout(false);
            tabLongTitleTags.ResumeLayout(false);
            tabDuplicateDescriptionTags.ResumeLayout(false);
            tabDuplicateDescriptionCan.ResumeLayout(false);
            tabTruncatedDescriptionTags.ResumeLayout(false);
            tabShortDescriptionTags.ResumeLayout(false);
            tabLongDescriptionTags.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Identifies each report. Values are matched against TabPage.Tag to find a tab's report,
        /// and Unknown (0) is the fallback for tabs without a matching tag.
        /// </summary>
        public enum HtmlSuggEnum
        {
            Unknown = 0,
            MissingTitle = 1,
            MissingDescr = 2,
            TitleDupes = 3,
            TitleDupesCan = 4,
            ShortTitles = 5,
            LongTitles = 6,
            NonInfoTitles = 7,
            DescrDupes = 8,
            DescrDupesCan = 9,
            ShortDescrs = 10,
            LongDescrs = 11,
            /// <summary>
            /// Used for titles exceeding the pixel-width criterion, shown on the wide-title tab.
            /// </summary>
            TruncatedTitles = 12,
            TooManyWords = 13,
            TruncatedDescrs = 14,
        }
    }
}
