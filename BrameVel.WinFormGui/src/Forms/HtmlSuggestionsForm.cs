/*
 * Presents HTML problems found in crawled pages, with one tab for each kind of problem. Each tab
 * holds a suggestion grid or tree, and the typed getters hand out that control's controller. A
 * summary tab adds a grid of links, a breakdown grid and a pie chart. The
 * HtmlSuggestionsFormController created in the constructor owns the data: it asks this view for
 * tab adapters, builders and text measurements, and the view passes tab switches, page selections
 * and aborts back to it. GetTabPage is the single map from HtmlSuggEnum to tab, and a selected
 * tab's Tag is read back as that enum, falling back to Unknown. While the controller reports
 * LoadingData, every tab change is cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Implements IHtmlSuggestionsFormView and ICloseView. The controller made in the constructor
    /// reaches the controls through public members such as GetTabWrapper, the typed getters and the
    /// Bind methods, and the private handlers further down pass user actions back to it.
    /// </summary>
    public class HtmlSuggestionsForm : TabFormView, IHtmlSuggestionsFormView, ICloseView
    {

        /// <summary>
        /// The same instance is also stored in the base Controller property; the handlers in this
        /// form call it through this typed field.
        /// </summary>
        private HtmlSuggestionsFormController controller;

        /// <summary>
        /// tabTitle is one page inside tabControlTitle, not the whole control. It holds
        /// suggGridMissingTitle, and GetTabPage returns it for MissingTitle.
        /// </summary>
        private System.Windows.Forms.TabPage tabTitle;
        private System.Windows.Forms.TabPage tabDescr;
        /// <summary>
        /// Holds nineteen pages, with tabSummary first and then the order set in
        /// InitializeComponent. myComp sorts reports by this order. Its Selecting and Selected
        /// events go to tabControl_Selecting and tabControl_Selected.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlTitle;
        private System.Windows.Forms.TabPage tabDuplicateTitleTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeTitleDupes;
        private System.Windows.Forms.TabPage tabShortTitleTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeShortTitles;
        private System.Windows.Forms.TabPage tabLongTitleTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeLongTitles;
        private System.Windows.Forms.TabPage tabDuplicateDescriptionTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeDescrDupes;
        private System.Windows.Forms.TabPage tabShortDescriptionTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeShortDescrs;
        private System.Windows.Forms.TabPage tabLongDescriptionTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeLongDescrs;
        /// <summary>
        /// Its tree, suggTreeNonInfoTitles, is the only tree with ShowReferrer turned on.
        /// </summary>
        private System.Windows.Forms.TabPage tabNonInformativeTitleTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeNonInfoTitles;
        /// <summary>
        /// Its tree, suggTreeWideTitles, and suggTreeTooManyWords are the only two trees with
        /// ShowTopItemWidth turned on.
        /// </summary>
        private System.Windows.Forms.TabPage tabWideTitleTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeWideTitles;
        private System.Windows.Forms.TabPage tabTitleTooManyWords;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeTooManyWords;
        /// <summary>
        /// Its tree, suggTreeTruncatedDescrs, is the only tree with ShowTopItemLines turned on.
        /// </summary>
        private System.Windows.Forms.TabPage tabTruncatedDescriptionTags;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeTruncatedDescrs;
        private System.Windows.Forms.TabPage tabSummary;
        /// <summary>
        /// Holds one row per SuggestionSummaryItem passed to BindSummary. A click on a row's
        /// Description link selects that item's TabPage.
        /// </summary>
        private DataGridViewEx gridSummary;
        /// <summary>
        /// This link sits on the form itself rather than inside a tab page, and clicking it selects
        /// tabSummary.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkShowSummary;
        /// <summary>
        /// All six duplicate trees, with or without the Can suffix, turn on ShowCanonical and
        /// ShowStatusCode. The seven length, width and word-count trees turn both off.
        /// </summary>
        private System.Windows.Forms.TabPage tabDuplicateTitleCan;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeTitleDupesCan;
        private System.Windows.Forms.TabPage tabDuplicateDescriptionCan;
        private BrameVel.WinFormGui.Controls.SuggestionTree suggTreeDescrDupesCan;
        /// <summary>
        /// Filled only by BindBreakDown. It is read-only, allows a single selection and shows no
        /// row headers.
        /// </summary>
        private DataGridViewEx gridBreakDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.Label lblBreakdown;
        private System.Windows.Forms.Label lblReports;
        private SuggestionGridP suggGridMissingTitle;
        private SuggestionGridP suggGridMissingDescr;
        /// <summary>
        /// The only link column in gridSummary. gridSummary_CellContentClick acts only on clicks in
        /// this column, and gridSummary_CellFormatting recolours its cells.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn colSummaryDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSummaryCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotValidPages;
        /// <summary>
        /// Shows Percentage with the "0.##%" format, so a bound value of 0.5 is displayed as 50%.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colPercentage;
        private System.Windows.Forms.DataGridViewImageColumn colBitmap;
        /// <summary>
        /// GetTabPage maps the four H1 pages from MissingFirstH1, MultipleH1, FirstH1Dupes and
        /// FirstH1DupesCan. The missing-first-H1 grid shows both Title and Description.
        /// </summary>
        private System.Windows.Forms.TabPage tabMissing1stH1;
        private SuggestionGridP suggGridMissing1stH1;
        private System.Windows.Forms.TabPage tabDuplicatedFirstH1Tag;
        private SuggestionTree suggTree1stH1Dupes;
        private System.Windows.Forms.TabPage tabDuplicatedFirstH1Can;
        private SuggestionTree suggTree1stH1DupesCan;
        private System.Windows.Forms.TabPage tabMultipleH1;
        private SuggestionGrid suggGridMultipleH1;
        /// <summary>
        /// Holds the breakdown slices added by GraphBreakDown; its HighlightedPieIndexChanged event
        /// is subscribed in the constructor.
        /// </summary>
        private PieChartViewer pieChartViewer;

        private System.ComponentModel.IContainer components = null;

        public HtmlSuggestionsForm()
        {
            // The controls must exist before the controller is built and before the grids and the
            // pie chart are set up below, because those lines use the fields that
            // InitializeComponent assigns.
            InitializeComponent();
            // The controller receives this form as its view after the controls exist. Anything its
            // constructor does through the view still runs before SetMandatoryColumns and the pie
            // chart subscription below.
            controller = new HtmlSuggestionsFormController(this);
            Controller = controller;

            // The mandatory columns match the visibility set in InitializeComponent. The
            // missing-title grid shows Description but not Title, and the missing-description grid
            // shows Title but not Description, so each keeps Url plus the field it shows.
            suggGridMissingTitle.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Description });
            suggGridMissingDescr.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            this.AutoHideRightPanes = true;
            pieChartViewer.HighlightedPieIndexChanged += new EventHandler<HighlightedPieIndexChangedEventArgs>(PieChartViewer_HighlightedPieIndexChanged);
        }

        void PieChartViewer_HighlightedPieIndexChanged(object sender, HighlightedPieIndexChangedEventArgs e)
        {
        }

        /// <summary>
        /// Hands every page of tabControlTitle to UISuggestionsHelper along with a callback. The
        /// callback wires a page selector's PageNodeSelected event to
        /// controller.OnPageNodeSelected, the same method tabControl_Selected calls on a tab
        /// switch.
        /// </summary>
        public void RegisterPageSelectors()
        {
            // Removing the handler before adding it leaves exactly one subscription per selector,
            // even if this method runs more than once; removing a handler that was never added
            // does nothing.
            UISuggestionsHelper.RegisterPageSelectors(
                tabControlTitle.TabPages,
                x =>
                {
                    x.PageNodeSelected -= controller.OnPageNodeSelected;
                    x.PageNodeSelected += controller.OnPageNodeSelected;
                }
            );
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            // The decision rests entirely with the controller; the form adds no check of its own.
            return controller.ShouldIBeActivated(parameter);
        }

        public override void Abort()
        {
            // The controller's Abort runs before the base class's Abort, so the controller is told
            // first.
            controller.Abort();
            base.Abort();
        }

        /// <summary>
        /// Calculates the pixels width for the given text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public int GetPixelsWidth(string text)
        {
            // CreateGraphics below cannot be used on a disposed form, so a disposed form reports a
            // width of 0; null or empty text also gives 0 without being measured.
            if (this.IsDisposed)
                return 0;
            if (text == null || text.Length == 0)
                return 0;

            // Runs of whitespace collapse to single spaces, so "Home \t\r\n Page" becomes "Home
            // Page" and tabs or line breaks in the source never add to the width.
            string[] words = text.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string txtTrimmed = String.Join(" ", words);
            // GenericTypographic leaves out the extra spacing the default StringFormat adds at the
            // ends of a line, so the width covers the glyphs alone.
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            // NoWrap keeps the text on one line, so the width covers the whole run. The fractional
            // width is then truncated by the int cast, so 301.7 becomes 301.
            format.FormatFlags |= StringFormatFlags.NoWrap;

            // These two using blocks dispose the StringFormat and the pixel-sized Arial font when
            // the method returns, including through the return inside.
            using (format)
            using (Font font = new Font("Arial", 18, GraphicsUnit.Pixel))
            {
                // The box holds a whole line of the font: with the LineLimit of GenericTypographic
                // no line taller than the box is measured, and libgdiplus rounds a line's ascent and
                // descent each up to a whole pixel, one pixel at most over font.Height.
                SizeF area = new SizeF(1776, font.Height + 1);
                // CreateGraphics gives a new Graphics for this form on every call, and the using
                // block disposes it.
                using (Graphics g = CreateGraphics())
                {
                    // Pixel page units make MeasureString report pixels, in the same unit as the
                    // pixel-sized font.
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;
                    int charactersFitted, linesFilled;
                    // Only the width of the returned box is used; the character and line counts
                    // from the out parameters are ignored here.
                    var bounds = SafeMeasureString(g, txtTrimmed, font, area, format, out charactersFitted, out linesFilled);
                    return (int)bounds.Width;
                }
            }
        }

        /// <summary>
        /// Calculates how many lines fit in our preview box
        /// </summary>
        /// <returns>The number of lines that fit.</returns>
        public int GetDescrFittingLines(string text)
        {
            // Uses the same guards as GetPixelsWidth: a disposed form, null text or empty text
            // gives 0 lines.
            if (this.IsDisposed)
                return 0;
            if (text == null || text.Length == 0)
                return 0;

            // Collapses whitespace exactly as GetPixelsWidth does, so both measurements see the
            // same text.
            string[] words = text.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string txtTrimmed = String.Join(" ", words);
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            // LineLimit lays out only lines that fit entirely within the area's height, so
            // linesFilled counts complete lines in the 591 by 120 box. Unlike GetPixelsWidth,
            // wrapping is allowed here.
            format.FormatFlags |= StringFormatFlags.LineLimit;
            // With LineLimit, linesFilled can never exceed the number of whole lines of the
            // 13-pixel font that fit in 120 pixels of height.
            SizeF area = new SizeF(592, 120);
            area.Width -= 1; // for safety margin

            using (format)
            using (Font font = new Font("Arial", 13, GraphicsUnit.Pixel))
            {
                using (Graphics g = CreateGraphics())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;
                    int charactersFitted, linesFilled;
                    // The returned size is not used here; only linesFilled is returned.
                    var bounds = SafeMeasureString(g, txtTrimmed, font, area, format, out charactersFitted, out linesFilled);

                    // The count comes from the out parameter; when SafeMeasureString hits a GDI+
                    // error it reports 1 line.
                    return linesFilled;
                }
            }
        }

        /// <summary>
        /// Measure string
        /// </summary>
        public static SizeF SafeMeasureString(Graphics g, string text, Font font, SizeF area, StringFormat stringFormat, out int charactersFitted, out int linesFilled)
        {
            // Text longer than 2046 characters is cut to its first 2046 before measuring, so
            // nothing past that cap affects the width or line count. Text must not be null,
            // because its Length is read here; both callers in this form return early on null.
            int maxLength = 2046;
            string newText = text;
            if (newText.Length > maxLength)
                newText = newText.Substring(0, maxLength);

            SizeF result;
            try
            {
                // charactersFitted and linesFilled describe the possibly cut text. For a
                // 3000-character input they cover only its first 2046 characters.
                result = g.MeasureString(newText, font, area, stringFormat, out charactersFitted, out linesFilled);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                result = SizeF.Empty;
                charactersFitted = 0;
                linesFilled = 1;
            }

            return result;
        }

        public ITabPageAdapter GetTabWrapper(HtmlSuggEnum suggEnum)
        {
            // Each call wraps the tab in a new TabPageAdapterWinForms, so two wrappers for the
            // same tab are different objects; myComp therefore compares their underlying tabs, not
            // the wrappers.
            TabPage tabPage = GetTabPage(suggEnum);

            var tabWrapper = new TabPageAdapterWinForms(tabPage);
            return tabWrapper;
        }

        private TabPage GetTabPage(HtmlSuggEnum suggEnum)
        {
            // Each listed HtmlSuggEnum maps to exactly one page; TruncatedTitles lands on
            // tabWideTitleTags. Any other value, including Unknown, throws
            // ArgumentOutOfRangeException.
            switch (suggEnum)
            {
                case HtmlSuggEnum.MissingTitle:
                    return tabTitle;
                case HtmlSuggEnum.MissingDescr:
                    return tabDescr;

                case HtmlSuggEnum.TitleDupes:
                    return tabDuplicateTitleTags;
                case HtmlSuggEnum.TitleDupesCan:
                    return tabDuplicateTitleCan;

                case HtmlSuggEnum.ShortTitles:
                    return tabShortTitleTags;
                case HtmlSuggEnum.LongTitles:
                    return tabLongTitleTags;
                case HtmlSuggEnum.NonInfoTitles:
                    return tabNonInformativeTitleTags;

                case HtmlSuggEnum.DescrDupes:
                    return tabDuplicateDescriptionTags;
                case HtmlSuggEnum.DescrDupesCan:
                    return tabDuplicateDescriptionCan;

                case HtmlSuggEnum.ShortDescrs:
                    return tabShortDescriptionTags;
                case HtmlSuggEnum.LongDescrs:
                    return tabLongDescriptionTags;

                case HtmlSuggEnum.TruncatedTitles:
                    return tabWideTitleTags;
                case HtmlSuggEnum.TooManyWords:
                    return tabTitleTooManyWords;
                case HtmlSuggEnum.TruncatedDescrs:
                    return tabTruncatedDescriptionTags;

                case HtmlSuggEnum.MissingFirstH1:
                    return this.tabMissing1stH1;
                case HtmlSuggEnum.MultipleH1:
                    return this.tabMultipleH1;
                case HtmlSuggEnum.FirstH1Dupes:
                    return this.tabDuplicatedFirstH1Tag;
                case HtmlSuggEnum.FirstH1DupesCan:
                    return this.tabDuplicatedFirstH1Can;
                default:
                    throw new ArgumentOutOfRangeException("suggEnum");
            }
        }


        public void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList)
        {
            // Cast is lazy, so ToList throws InvalidCastException if any item is not a
            // SuggestionSummaryItem. gridSummary_CellContentClick reads this concrete type back
            // from DataBoundItem to find the target tab.
            var summaryList = iSummaryList.Cast<SuggestionSummaryItem>().ToList();
            gridSummary.SortableBind(summaryList, context);
        }


        public void BindBreakDown(List<BreakDownDescriptor> breakDownList)
        {
            // Replaces the whole data source; colValue and colDescription bind to each
            // BreakDownDescriptor's Value and Description properties.
            gridBreakDown.DataSource = breakDownList;
        }


        // GRIDS AND TREES

        public SuggestionGridPController GetSuggGridMissingTitle()
        {
            // Each getter casts the control's Controller to the concrete type its caller expects;
            // a control holding a different controller type throws InvalidCastException here.
            return (SuggestionGridPController)suggGridMissingTitle.Controller;
        }

        public SuggestionGridPController GetSuggGridMissingDescr()
        {
            return (SuggestionGridPController)suggGridMissingDescr.Controller;

        }


        public SuggestionTreeController GetSuggTreeTitleDupes()
        {
            return (SuggestionTreeController)suggTreeTitleDupes.Controller;
        }

        public SuggestionTreeController GetSuggTreeTitleDupesCan()
        {
            return (SuggestionTreeController)suggTreeTitleDupesCan.Controller;
        }


        public SuggestionTreeController GetSuggTreeShortTitles()
        {
            return (SuggestionTreeController)suggTreeShortTitles.Controller;
        }

        public SuggestionTreeController GetSuggTreeLongTitles()
        {
            return (SuggestionTreeController)suggTreeLongTitles.Controller;
        }

        public SuggestionTreeController GetSuggTreeNonInfoTitles()
        {
            return (SuggestionTreeController)suggTreeNonInfoTitles.Controller;
        }


        public SuggestionTreeController GetSuggTreeDescrDupes()
        {
            return (SuggestionTreeController)suggTreeDescrDupes.Controller;
        }

        public SuggestionTreeController GetSuggTreeDescrDupesCan()
        {
            return (SuggestionTreeController)suggTreeDescrDupesCan.Controller;
        }


        public SuggestionTreeController GetSuggTreeShortDescrs()
        {
            return (SuggestionTreeController)suggTreeShortDescrs.Controller;
        }

        public SuggestionTreeController GetSuggTreeLongDescrs()
        {
            return (SuggestionTreeController)suggTreeLongDescrs.Controller;
        }


        public SuggestionTreeController GetSuggTreeWideTitles()
        {
            return (SuggestionTreeController)suggTreeWideTitles.Controller;
        }

        public SuggestionTreeController GetSuggTreeTooManyWords()
        {
            return (SuggestionTreeController)suggTreeTooManyWords.Controller;
        }

        public SuggestionTreeController GetSuggTreeTruncatedDescrs()
        {
            return (SuggestionTreeController)suggTreeTruncatedDescrs.Controller;
        }

        public SuggestionGridPController GetSuggGridMissingH1()
        {
            return (SuggestionGridPController)suggGridMissing1stH1.Controller;
        }

        public SuggestionGridController GetSuggGridMultipleH1()
        {
            // The multiple-H1 tab uses a plain SuggestionGrid, so its controller is a
            // SuggestionGridController rather than the SuggestionGridPController the other grids
            // return.
            return (SuggestionGridController)suggGridMultipleH1.Controller;
        }

        public SuggestionTreeController GetSuggTreeFirstH1Dupes()
        {
            return (SuggestionTreeController)suggTree1stH1Dupes.Controller;
        }

        public SuggestionTreeController GetSuggTreeFirstH1DupesCan()
        {
            return (SuggestionTreeController)suggTree1stH1DupesCan.Controller;
        }

        public ISuggestionSummaryItemBuilder GetSummaryItemBuilder()
        {
            // Returns a new builder on every call; nothing is cached on the form.
            ISuggestionSummaryItemBuilder summaryItem = new SuggestionSummaryItemBuilderWinForms();
            return summaryItem;
        }

        public int myComp(Helpers.RepDescr<HtmlSuggEnum> x, Helpers.RepDescr<HtmlSuggEnum> y)
        {
            // Orders two reports by the position of their tabs in tabControlTitle, which follows
            // the order InitializeComponent adds them: tabSummary, tabTitle, tabDuplicateTitleCan
            // and so on. A tab not in the control gets -1 and sorts before all others. A TabPage
            // that is not a TabPageAdapterWinForms throws InvalidCastException.
            int xTabIndex = this.tabControlTitle.TabPages.IndexOf((((TabPageAdapterWinForms)x.TabPage).Tab));
            int yTabIndex = this.tabControlTitle.TabPages.IndexOf((((TabPageAdapterWinForms)y.TabPage).Tab));
            // CompareTo is negative when x's tab comes first. A report on tabTitle (index 1)
            // against one on tabDescr (index 4) gives -1, so a sort with this comparison puts
            // reports in tab order.
            return xTabIndex.CompareTo(yTabIndex);
        }

        public void GraphBreakDown(CountersBreakDown breakDown)
        {
            // This overload draws into the form's own pie chart; the static overload runs the same
            // drawing on any PieChartViewer.
            GraphBreakDown(breakDown, pieChartViewer);
        }

        internal static void GraphBreakDown(CountersBreakDown breakDown, PieChartViewer pieChartViewer)
        {
            // The chart is made visible even with no data; when TotalItems is 0 it is only
            // repainted and no slice is added.
            pieChartViewer.Visible = true;
            // TotalItems is the total for every slice, and this check keeps AddSlice from
            // receiving a total of 0.
            if (breakDown.TotalItems == 0)
            {
                pieChartViewer.Refresh();
            }
            else
            {
                // Slices are added in a fixed order and colour: ignored in gray, noindex in light
                // gray, canonical in green and non canonical in light green. Each one passes
                // TotalItems as the total for its percentage.
                AddSlice(pieChartViewer, breakDown.NonHtmlItems, Color.Gray, "ignored", breakDown.TotalItems);
                AddSlice(pieChartViewer, breakDown.NoIndexItems, Color.LightGray, "noindex", breakDown.TotalItems);
                AddSlice(pieChartViewer, breakDown.CanonicalItems, Color.Green, "canonical", breakDown.TotalItems);
                AddSlice(pieChartViewer, breakDown.NonCanonicalItems, Color.LightGreen, "non canonical", breakDown.TotalItems);
            }
        }

        internal static void AddSlice(PieChartViewer pc, int value, Color color1, string label, int total)
        {
            // A zero or negative count adds no slice, so an empty category leaves neither a wedge
            // nor a label.
            if (value <= 0)
                return;

            // GetPerc receives the count and the total exactly as GraphBreakDown passed them; the
            // fraction it returns is what the % format below scales.
            decimal perc = SuggestionsHelper.GetPerc(value, total);
            // The % specifier multiplies by 100 and keeps up to two decimals in the current
            // culture. For example, label "canonical", value 30 and perc 0.75 give "canonical 30
            // (75%)", and a perc of 0.123456 shows as 12.35% in an English culture.
            string labelPerc = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                "{0} {1} ({2:0.##%})", label, value, perc);
            // The slice size is the raw count; the percentage appears only in the label.
            pc.AddPieSlice(value, color1, labelPerc);
        }

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored until the form is activated (under Mono, where the docking library
            // activates no content, while the grid has no focus). Header clicks, where RowIndex is -1,
            // and clicks outside the link column are ignored as well.
            if (!IsActivated && !(Type.GetType("Mono.Runtime") != null && gridSummary.Focused))
                return;

            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex != colSummaryDescription.Index)
                return;

            // A row whose bound item is not a SuggestionSummaryItem gives null, and the click is
            // dropped.
            var rep = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
            if (rep == null)
                return;

            // Selecting the tab goes through tabControl_Selecting, so the jump is cancelled while
            // the controller is loading; when it succeeds, tabControl_Selected notifies the
            // controller.
            tabControlTitle.SelectTab(rep.TabPage);
        }

        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This jump is also cancelled by tabControl_Selecting while data is loading.
            tabControlTitle.SelectTab(tabSummary);
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // The controller gets three notifications in this order: the page currently selected
            // on the new tab, the histogram source for that tab, then the help event for the tab's
            // HtmlSuggEnum.
            CrawledPage visiblePage = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            // The page comes from the newly selected tab rather than from a node click, and the
            // second event argument is null.
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(visiblePage, null));

            // For a tab with no matching report this is null, and the controller receives an event
            // carrying a null bucket.
            HistoBucketCollection<CrawledPage> histoBucket = GetSelectedTabHistoBucket(e.TabPage);
            // The bucket, null or not, is wrapped in a new event-args object on every tab change.
            var evt = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(histoBucket);
            controller.OnHistographSourceChanged(sender, evt);

            HtmlSuggEnum sugg = GetSelectedSuggEnum(e.TabPage);
            // A tab whose Tag is not an HtmlSuggEnum sends Unknown with the help event.
            controller.RaiseVSSHelpEvent_Tab(sugg);
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Any tab change is cancelled while the controller is loading data, whether it comes
            // from a click or from SelectTab via the summary grid or lnkShowSummary.
            e.Cancel = controller.LoadingData;
        }

        /// <summary>
        /// Finds a tab's histogram data in two steps: the tab's Tag gives the HtmlSuggEnum, then
        /// the controller's Reports list gives the report for that enum.
        /// </summary>
        private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            // Stays null when no report matches.
            HistoBucketCollection<CrawledPage> ret = null;
            HtmlSuggEnum sugg = GetSelectedSuggEnum(tabPage);

            // Find returns the first report with this enum, or null; for Unknown it finds one only
            // if a report is registered under Unknown.
            RepDescr<HtmlSuggEnum> rep = controller.Reports.Find(x => x.SuggEnum == sugg);
            if (rep != null)
                ret = rep.HistoBucket;

            return ret;
        }

        private static HtmlSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            object tag = tabPage.Tag;
            // The exact-type check accepts only a boxed HtmlSuggEnum; a null Tag, a string, or
            // even an int holding the same value yields Unknown.
            if(tag == null || tag.GetType() != typeof(HtmlSuggEnum))
                return HtmlSuggEnum.Unknown;
            // This unboxing cannot throw, because the check above has confirmed the exact type.
            return (HtmlSuggEnum)tag;
        }

        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Of the five columns in gridSummary, only colSummaryDescription is a link column. The
            // as cast gives null for every other column, so only its cells are recoloured.
            var linkColumn = this.gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (linkColumn != null)
            {
                // Cells of a DataGridViewLinkColumn are DataGridViewLinkCell, so this cast matches
                // the column type found above.
                var linkCell = (DataGridViewLinkCell)this.gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // In a selected row the link takes the highlight text colour so it stays readable
                // on the selection background; otherwise it uses the column's link colour. Making
                // the visited colour match stops clicked links from changing colour.
                linkCell.LinkColor = linkCell.Selected ? SystemColors.HighlightText : linkColumn.LinkColor;
                linkCell.VisitedLinkColor = linkCell.LinkColor;
            }
        }



        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get
            {
                // Reports the Control.IsDisposed state of this form.
                return IsDisposed;
            }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, meaning an explicit Dispose call
            // rather than finalization, and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlSuggestionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabTitle = new System.Windows.Forms.TabPage();
            this.suggGridMissingTitle = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabDescr = new System.Windows.Forms.TabPage();
            this.suggGridMissingDescr = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabControlTitle = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.pieChartViewer = new BrameVel.WinFormGui.Controls.PieChartViewer();
            this.lblBreakdown = new System.Windows.Forms.Label();
            this.lblReports = new System.Windows.Forms.Label();
            this.gridBreakDown = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridSummary = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colSummaryDescription = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colSummaryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotValidPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabDuplicateTitleCan = new System.Windows.Forms.TabPage();
            this.suggTreeTitleDupesCan = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabDuplicateTitleTags = new System.Windows.Forms.TabPage();
            this.suggTreeTitleDupes = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabDuplicateDescriptionCan = new System.Windows.Forms.TabPage();
            this.suggTreeDescrDupesCan = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabDuplicateDescriptionTags = new System.Windows.Forms.TabPage();
            this.suggTreeDescrDupes = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabMissing1stH1 = new System.Windows.Forms.TabPage();
            this.suggGridMissing1stH1 = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabMultipleH1 = new System.Windows.Forms.TabPage();
            this.suggGridMultipleH1 = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDuplicatedFirstH1Can = new System.Windows.Forms.TabPage();
            this.suggTree1stH1DupesCan = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabDuplicatedFirstH1Tag = new System.Windows.Forms.TabPage();
            this.suggTree1stH1Dupes = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabWideTitleTags = new System.Windows.Forms.TabPage();
            this.suggTreeWideTitles = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabTruncatedDescriptionTags = new System.Windows.Forms.TabPage();
            this.suggTreeTruncatedDescrs = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabShortTitleTags = new System.Windows.Forms.TabPage();
            this.suggTreeShortTitles = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabLongTitleTags = new System.Windows.Forms.TabPage();
            this.suggTreeLongTitles = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabShortDescriptionTags = new System.Windows.Forms.TabPage();
            this.suggTreeShortDescrs = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabLongDescriptionTags = new System.Windows.Forms.TabPage();
            this.suggTreeLongDescrs = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabNonInformativeTitleTags = new System.Windows.Forms.TabPage();
            this.suggTreeNonInfoTitles = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.tabTitleTooManyWords = new System.Windows.Forms.TabPage();
            this.suggTreeTooManyWords = new BrameVel.WinFormGui.Controls.SuggestionTree();
            this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
            this.tabTitle.SuspendLayout();
            this.tabDescr.SuspendLayout();
            this.tabControlTitle.SuspendLayout();
            this.tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
            this.tabDuplicateTitleCan.SuspendLayout();
            this.tabDuplicateTitleTags.SuspendLayout();
            this.tabDuplicateDescriptionCan.SuspendLayout();
            this.tabDuplicateDescriptionTags.SuspendLayout();
            this.tabMissing1stH1.SuspendLayout();
            this.tabMultipleH1.SuspendLayout();
            this.tabDuplicatedFirstH1Can.SuspendLayout();
            this.tabDuplicatedFirstH1Tag.SuspendLayout();
            this.tabWideTitleTags.SuspendLayout();
            this.tabTruncatedDescriptionTags.SuspendLayout();
            this.tabShortTitleTags.SuspendLayout();
            this.tabLongTitleTags.SuspendLayout();
            this.tabShortDescriptionTags.SuspendLayout();
            this.tabLongDescriptionTags.SuspendLayout();
            this.tabNonInformativeTitleTags.SuspendLayout();
            this.tabTitleTooManyWords.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTitle
            // 
            this.tabTitle.Controls.Add(this.suggGridMissingTitle);
            resources.ApplyResources(this.tabTitle, "tabTitle");
            this.tabTitle.Name = "tabTitle";
            this.tabTitle.UseVisualStyleBackColor = true;
            // 
            // suggGridMissingTitle
            // 
            resources.ApplyResources(this.suggGridMissingTitle, "suggGridMissingTitle");
            this.suggGridMissingTitle.Name = "suggGridMissingTitle";
            this.suggGridMissingTitle.ShowDescription = true;
            this.suggGridMissingTitle.ShowTitle = false;
            // 
            // tabDescr
            // 
            this.tabDescr.Controls.Add(this.suggGridMissingDescr);
            resources.ApplyResources(this.tabDescr, "tabDescr");
            this.tabDescr.Name = "tabDescr";
            this.tabDescr.UseVisualStyleBackColor = true;
            // 
            // suggGridMissingDescr
            // 
            resources.ApplyResources(this.suggGridMissingDescr, "suggGridMissingDescr");
            this.suggGridMissingDescr.Name = "suggGridMissingDescr";
            this.suggGridMissingDescr.ShowDescription = false;
            this.suggGridMissingDescr.ShowTitle = true;
            // 
            // tabControlTitle
            // 
            resources.ApplyResources(this.tabControlTitle, "tabControlTitle");
            this.tabControlTitle.Controls.Add(this.tabSummary);
            this.tabControlTitle.Controls.Add(this.tabTitle);
            this.tabControlTitle.Controls.Add(this.tabDuplicateTitleCan);
            this.tabControlTitle.Controls.Add(this.tabDuplicateTitleTags);
            this.tabControlTitle.Controls.Add(this.tabDescr);
            this.tabControlTitle.Controls.Add(this.tabDuplicateDescriptionCan);
            this.tabControlTitle.Controls.Add(this.tabDuplicateDescriptionTags);
            this.tabControlTitle.Controls.Add(this.tabMissing1stH1);
            this.tabControlTitle.Controls.Add(this.tabMultipleH1);
            this.tabControlTitle.Controls.Add(this.tabDuplicatedFirstH1Can);
            this.tabControlTitle.Controls.Add(this.tabDuplicatedFirstH1Tag);
            this.tabControlTitle.Controls.Add(this.tabWideTitleTags);
            this.tabControlTitle.Controls.Add(this.tabTruncatedDescriptionTags);
            this.tabControlTitle.Controls.Add(this.tabShortTitleTags);
            this.tabControlTitle.Controls.Add(this.tabLongTitleTags);
            this.tabControlTitle.Controls.Add(this.tabShortDescriptionTags);
            this.tabControlTitle.Controls.Add(this.tabLongDescriptionTags);
            this.tabControlTitle.Controls.Add(this.tabNonInformativeTitleTags);
            this.tabControlTitle.Controls.Add(this.tabTitleTooManyWords);
            this.tabControlTitle.Name = "tabControlTitle";
            this.tabControlTitle.SelectedIndex = 0;
            this.tabControlTitle.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControlTitle.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.pieChartViewer);
            this.tabSummary.Controls.Add(this.lblBreakdown);
            this.tabSummary.Controls.Add(this.lblReports);
            this.tabSummary.Controls.Add(this.gridBreakDown);
            this.tabSummary.Controls.Add(this.gridSummary);
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // pieChartViewer
            // 
            resources.ApplyResources(this.pieChartViewer, "pieChartViewer");
            this.pieChartViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieChartViewer.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pieChartViewer.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pieChartViewer.MinDistanceFromBorder = 0;
            this.pieChartViewer.Name = "pieChartViewer";
            this.pieChartViewer.NavigateEnabled = false;
            this.pieChartViewer.NormalizedDistanceFromBorder = 0.2F;
            this.pieChartViewer.ShowLegend = false;
            this.pieChartViewer.ShowTotal = false;
            this.pieChartViewer.Title = null;
            this.pieChartViewer.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.pieChartViewer.UseValues = false;
            // 
            // lblBreakdown
            // 
            resources.ApplyResources(this.lblBreakdown, "lblBreakdown");
            this.lblBreakdown.Name = "lblBreakdown";
            // 
            // lblReports
            // 
            resources.ApplyResources(this.lblReports, "lblReports");
            this.lblReports.Name = "lblReports";
            // 
            // gridBreakDown
            // 
            this.gridBreakDown.AllowUserToAddRows = false;
            this.gridBreakDown.AllowUserToDeleteRows = false;
            this.gridBreakDown.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridBreakDown, "gridBreakDown");
            this.gridBreakDown.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBreakDown.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colValue,
            this.colDescription});
            this.gridBreakDown.EnableColumnsSelection = true;
            this.gridBreakDown.MandatoryColumns = null;
            this.gridBreakDown.MultiSelect = false;
            this.gridBreakDown.Name = "gridBreakDown";
            this.gridBreakDown.ReadOnly = true;
            this.gridBreakDown.RowContextMenu = null;
            this.gridBreakDown.RowHeadersVisible = false;
            this.gridBreakDown.ShowRowNumbers = false;
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colValue.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.DataPropertyName = "Description";
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // gridSummary
            // 
            this.gridSummary.AllowUserToAddRows = false;
            this.gridSummary.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.gridSummary, "gridSummary");
            this.gridSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSummaryDescription,
            this.colSummaryCount,
            this.colTotValidPages,
            this.colPercentage,
            this.colBitmap});
            this.gridSummary.EnableColumnsSelection = false;
            this.gridSummary.MandatoryColumns = null;
            this.gridSummary.MultiSelect = false;
            this.gridSummary.Name = "gridSummary";
            this.gridSummary.ReadOnly = true;
            this.gridSummary.RowContextMenu = null;
            this.gridSummary.ShowRowNumbers = true;
            this.gridSummary.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSummary_CellContentClick);
            this.gridSummary.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSummary_CellFormatting);
            // 
            // colSummaryDescription
            // 
            this.colSummaryDescription.DataPropertyName = "Description";
            resources.ApplyResources(this.colSummaryDescription, "colSummaryDescription");
            this.colSummaryDescription.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.colSummaryDescription.Name = "colSummaryDescription";
            this.colSummaryDescription.ReadOnly = true;
            this.colSummaryDescription.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSummaryDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSummaryCount
            // 
            this.colSummaryCount.DataPropertyName = "Count";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSummaryCount.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colSummaryCount, "colSummaryCount");
            this.colSummaryCount.Name = "colSummaryCount";
            this.colSummaryCount.ReadOnly = true;
            // 
            // colTotValidPages
            // 
            this.colTotValidPages.DataPropertyName = "TotValidPages";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTotValidPages.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colTotValidPages, "colTotValidPages");
            this.colTotValidPages.Name = "colTotValidPages";
            this.colTotValidPages.ReadOnly = true;
            // 
            // colPercentage
            // 
            this.colPercentage.DataPropertyName = "Percentage";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "0.##%";
            dataGridViewCellStyle4.NullValue = null;
            this.colPercentage.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colPercentage, "colPercentage");
            this.colPercentage.Name = "colPercentage";
            this.colPercentage.ReadOnly = true;
            // 
            // colBitmap
            // 
            this.colBitmap.DataPropertyName = "Bitmap";
            resources.ApplyResources(this.colBitmap, "colBitmap");
            this.colBitmap.Name = "colBitmap";
            this.colBitmap.ReadOnly = true;
            // 
            // tabDuplicateTitleCan
            // 
            this.tabDuplicateTitleCan.Controls.Add(this.suggTreeTitleDupesCan);
            resources.ApplyResources(this.tabDuplicateTitleCan, "tabDuplicateTitleCan");
            this.tabDuplicateTitleCan.Name = "tabDuplicateTitleCan";
            this.tabDuplicateTitleCan.UseVisualStyleBackColor = true;
            // 
            // suggTreeTitleDupesCan
            // 
            resources.ApplyResources(this.suggTreeTitleDupesCan, "suggTreeTitleDupesCan");
            this.suggTreeTitleDupesCan.CriteriaText = null;
            this.suggTreeTitleDupesCan.Name = "suggTreeTitleDupesCan";
            this.suggTreeTitleDupesCan.ShowCanonical = true;
            this.suggTreeTitleDupesCan.ShowCriteria = false;
            this.suggTreeTitleDupesCan.ShowReferrer = false;
            this.suggTreeTitleDupesCan.ShowStatusCode = true;
            this.suggTreeTitleDupesCan.ShowTitle = false;
            this.suggTreeTitleDupesCan.ShowTopItemChars = false;
            this.suggTreeTitleDupesCan.ShowTopItemLines = false;
            this.suggTreeTitleDupesCan.ShowTopItemWidth = false;
            this.suggTreeTitleDupesCan.ShowTopItemWords = false;
            // 
            // tabDuplicateTitleTags
            // 
            this.tabDuplicateTitleTags.Controls.Add(this.suggTreeTitleDupes);
            resources.ApplyResources(this.tabDuplicateTitleTags, "tabDuplicateTitleTags");
            this.tabDuplicateTitleTags.Name = "tabDuplicateTitleTags";
            this.tabDuplicateTitleTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeTitleDupes
            // 
            resources.ApplyResources(this.suggTreeTitleDupes, "suggTreeTitleDupes");
            this.suggTreeTitleDupes.CriteriaText = null;
            this.suggTreeTitleDupes.Name = "suggTreeTitleDupes";
            this.suggTreeTitleDupes.ShowCanonical = true;
            this.suggTreeTitleDupes.ShowCriteria = false;
            this.suggTreeTitleDupes.ShowReferrer = false;
            this.suggTreeTitleDupes.ShowStatusCode = true;
            this.suggTreeTitleDupes.ShowTitle = false;
            this.suggTreeTitleDupes.ShowTopItemChars = false;
            this.suggTreeTitleDupes.ShowTopItemLines = false;
            this.suggTreeTitleDupes.ShowTopItemWidth = false;
            this.suggTreeTitleDupes.ShowTopItemWords = false;
            // 
            // tabDuplicateDescriptionCan
            // 
            this.tabDuplicateDescriptionCan.Controls.Add(this.suggTreeDescrDupesCan);
            resources.ApplyResources(this.tabDuplicateDescriptionCan, "tabDuplicateDescriptionCan");
            this.tabDuplicateDescriptionCan.Name = "tabDuplicateDescriptionCan";
            this.tabDuplicateDescriptionCan.UseVisualStyleBackColor = true;
            // 
            // suggTreeDescrDupesCan
            // 
            resources.ApplyResources(this.suggTreeDescrDupesCan, "suggTreeDescrDupesCan");
            this.suggTreeDescrDupesCan.CriteriaText = null;
            this.suggTreeDescrDupesCan.Name = "suggTreeDescrDupesCan";
            this.suggTreeDescrDupesCan.ShowCanonical = true;
            this.suggTreeDescrDupesCan.ShowCriteria = false;
            this.suggTreeDescrDupesCan.ShowReferrer = false;
            this.suggTreeDescrDupesCan.ShowStatusCode = true;
            this.suggTreeDescrDupesCan.ShowTitle = true;
            this.suggTreeDescrDupesCan.ShowTopItemChars = false;
            this.suggTreeDescrDupesCan.ShowTopItemLines = false;
            this.suggTreeDescrDupesCan.ShowTopItemWidth = false;
            this.suggTreeDescrDupesCan.ShowTopItemWords = false;
            // 
            // tabDuplicateDescriptionTags
            // 
            this.tabDuplicateDescriptionTags.Controls.Add(this.suggTreeDescrDupes);
            resources.ApplyResources(this.tabDuplicateDescriptionTags, "tabDuplicateDescriptionTags");
            this.tabDuplicateDescriptionTags.Name = "tabDuplicateDescriptionTags";
            this.tabDuplicateDescriptionTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeDescrDupes
            // 
            resources.ApplyResources(this.suggTreeDescrDupes, "suggTreeDescrDupes");
            this.suggTreeDescrDupes.CriteriaText = null;
            this.suggTreeDescrDupes.Name = "suggTreeDescrDupes";
            this.suggTreeDescrDupes.ShowCanonical = true;
            this.suggTreeDescrDupes.ShowCriteria = false;
            this.suggTreeDescrDupes.ShowReferrer = false;
            this.suggTreeDescrDupes.ShowStatusCode = true;
            this.suggTreeDescrDupes.ShowTitle = true;
            this.suggTreeDescrDupes.ShowTopItemChars = false;
            this.suggTreeDescrDupes.ShowTopItemLines = false;
            this.suggTreeDescrDupes.ShowTopItemWidth = false;
            this.suggTreeDescrDupes.ShowTopItemWords = false;
            // 
            // tabMissing1stH1
            // 
            this.tabMissing1stH1.Controls.Add(this.suggGridMissing1stH1);
            resources.ApplyResources(this.tabMissing1stH1, "tabMissing1stH1");
            this.tabMissing1stH1.Name = "tabMissing1stH1";
            this.tabMissing1stH1.UseVisualStyleBackColor = true;
            // 
            // suggGridMissing1stH1
            // 
            resources.ApplyResources(this.suggGridMissing1stH1, "suggGridMissing1stH1");
            this.suggGridMissing1stH1.Name = "suggGridMissing1stH1";
            this.suggGridMissing1stH1.ShowDescription = true;
            this.suggGridMissing1stH1.ShowTitle = true;
            // 
            // tabMultipleH1
            // 
            this.tabMultipleH1.Controls.Add(this.suggGridMultipleH1);
            resources.ApplyResources(this.tabMultipleH1, "tabMultipleH1");
            this.tabMultipleH1.Name = "tabMultipleH1";
            this.tabMultipleH1.UseVisualStyleBackColor = true;
            // 
            // suggGridMultipleH1
            // 
            resources.ApplyResources(this.suggGridMultipleH1, "suggGridMultipleH1");
            this.suggGridMultipleH1.Name = "suggGridMultipleH1";
            // 
            // tabDuplicatedFirstH1Can
            // 
            this.tabDuplicatedFirstH1Can.Controls.Add(this.suggTree1stH1DupesCan);
            resources.ApplyResources(this.tabDuplicatedFirstH1Can, "tabDuplicatedFirstH1Can");
            this.tabDuplicatedFirstH1Can.Name = "tabDuplicatedFirstH1Can";
            this.tabDuplicatedFirstH1Can.UseVisualStyleBackColor = true;
            // 
            // suggTree1stH1DupesCan
            // 
            resources.ApplyResources(this.suggTree1stH1DupesCan, "suggTree1stH1DupesCan");
            this.suggTree1stH1DupesCan.CriteriaText = null;
            this.suggTree1stH1DupesCan.Name = "suggTree1stH1DupesCan";
            this.suggTree1stH1DupesCan.ShowCanonical = true;
            this.suggTree1stH1DupesCan.ShowCriteria = false;
            this.suggTree1stH1DupesCan.ShowReferrer = false;
            this.suggTree1stH1DupesCan.ShowStatusCode = true;
            this.suggTree1stH1DupesCan.ShowTitle = false;
            this.suggTree1stH1DupesCan.ShowTopItemChars = false;
            this.suggTree1stH1DupesCan.ShowTopItemLines = false;
            this.suggTree1stH1DupesCan.ShowTopItemWidth = false;
            this.suggTree1stH1DupesCan.ShowTopItemWords = false;
            // 
            // tabDuplicatedFirstH1Tag
            // 
            this.tabDuplicatedFirstH1Tag.Controls.Add(this.suggTree1stH1Dupes);
            resources.ApplyResources(this.tabDuplicatedFirstH1Tag, "tabDuplicatedFirstH1Tag");
            this.tabDuplicatedFirstH1Tag.Name = "tabDuplicatedFirstH1Tag";
            this.tabDuplicatedFirstH1Tag.UseVisualStyleBackColor = true;
            // 
            // suggTree1stH1Dupes
            // 
            resources.ApplyResources(this.suggTree1stH1Dupes, "suggTree1stH1Dupes");
            this.suggTree1stH1Dupes.CriteriaText = null;
            this.suggTree1stH1Dupes.Name = "suggTree1stH1Dupes";
            this.suggTree1stH1Dupes.ShowCanonical = true;
            this.suggTree1stH1Dupes.ShowCriteria = false;
            this.suggTree1stH1Dupes.ShowReferrer = false;
            this.suggTree1stH1Dupes.ShowStatusCode = true;
            this.suggTree1stH1Dupes.ShowTitle = false;
            this.suggTree1stH1Dupes.ShowTopItemChars = false;
            this.suggTree1stH1Dupes.ShowTopItemLines = false;
            this.suggTree1stH1Dupes.ShowTopItemWidth = false;
            this.suggTree1stH1Dupes.ShowTopItemWords = false;
            // 
            // tabWideTitleTags
            // 
            this.tabWideTitleTags.Controls.Add(this.suggTreeWideTitles);
            resources.ApplyResources(this.tabWideTitleTags, "tabWideTitleTags");
            this.tabWideTitleTags.Name = "tabWideTitleTags";
            this.tabWideTitleTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeWideTitles
            // 
            resources.ApplyResources(this.suggTreeWideTitles, "suggTreeWideTitles");
            this.suggTreeWideTitles.CriteriaText = null;
            this.suggTreeWideTitles.Name = "suggTreeWideTitles";
            this.suggTreeWideTitles.ShowCanonical = false;
            this.suggTreeWideTitles.ShowCriteria = false;
            this.suggTreeWideTitles.ShowReferrer = false;
            this.suggTreeWideTitles.ShowStatusCode = false;
            this.suggTreeWideTitles.ShowTitle = false;
            this.suggTreeWideTitles.ShowTopItemChars = false;
            this.suggTreeWideTitles.ShowTopItemLines = false;
            this.suggTreeWideTitles.ShowTopItemWidth = true;
            this.suggTreeWideTitles.ShowTopItemWords = true;
            // 
            // tabTruncatedDescriptionTags
            // 
            this.tabTruncatedDescriptionTags.Controls.Add(this.suggTreeTruncatedDescrs);
            resources.ApplyResources(this.tabTruncatedDescriptionTags, "tabTruncatedDescriptionTags");
            this.tabTruncatedDescriptionTags.Name = "tabTruncatedDescriptionTags";
            this.tabTruncatedDescriptionTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeTruncatedDescrs
            // 
            resources.ApplyResources(this.suggTreeTruncatedDescrs, "suggTreeTruncatedDescrs");
            this.suggTreeTruncatedDescrs.CriteriaText = null;
            this.suggTreeTruncatedDescrs.Name = "suggTreeTruncatedDescrs";
            this.suggTreeTruncatedDescrs.ShowCanonical = false;
            this.suggTreeTruncatedDescrs.ShowCriteria = false;
            this.suggTreeTruncatedDescrs.ShowReferrer = false;
            this.suggTreeTruncatedDescrs.ShowStatusCode = false;
            this.suggTreeTruncatedDescrs.ShowTitle = false;
            this.suggTreeTruncatedDescrs.ShowTopItemChars = false;
            this.suggTreeTruncatedDescrs.ShowTopItemLines = true;
            this.suggTreeTruncatedDescrs.ShowTopItemWidth = false;
            this.suggTreeTruncatedDescrs.ShowTopItemWords = true;
            // 
            // tabShortTitleTags
            // 
            this.tabShortTitleTags.Controls.Add(this.suggTreeShortTitles);
            resources.ApplyResources(this.tabShortTitleTags, "tabShortTitleTags");
            this.tabShortTitleTags.Name = "tabShortTitleTags";
            this.tabShortTitleTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeShortTitles
            // 
            resources.ApplyResources(this.suggTreeShortTitles, "suggTreeShortTitles");
            this.suggTreeShortTitles.CriteriaText = null;
            this.suggTreeShortTitles.Name = "suggTreeShortTitles";
            this.suggTreeShortTitles.ShowCanonical = false;
            this.suggTreeShortTitles.ShowCriteria = false;
            this.suggTreeShortTitles.ShowReferrer = false;
            this.suggTreeShortTitles.ShowStatusCode = false;
            this.suggTreeShortTitles.ShowTitle = false;
            this.suggTreeShortTitles.ShowTopItemChars = true;
            this.suggTreeShortTitles.ShowTopItemLines = false;
            this.suggTreeShortTitles.ShowTopItemWidth = false;
            this.suggTreeShortTitles.ShowTopItemWords = true;
            // 
            // tabLongTitleTags
            // 
            this.tabLongTitleTags.Controls.Add(this.suggTreeLongTitles);
            resources.ApplyResources(this.tabLongTitleTags, "tabLongTitleTags");
            this.tabLongTitleTags.Name = "tabLongTitleTags";
            this.tabLongTitleTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeLongTitles
            // 
            resources.ApplyResources(this.suggTreeLongTitles, "suggTreeLongTitles");
            this.suggTreeLongTitles.CriteriaText = null;
            this.suggTreeLongTitles.Name = "suggTreeLongTitles";
            this.suggTreeLongTitles.ShowCanonical = false;
            this.suggTreeLongTitles.ShowCriteria = false;
            this.suggTreeLongTitles.ShowReferrer = false;
            this.suggTreeLongTitles.ShowStatusCode = false;
            this.suggTreeLongTitles.ShowTitle = false;
            this.suggTreeLongTitles.ShowTopItemChars = true;
            this.suggTreeLongTitles.ShowTopItemLines = false;
            this.suggTreeLongTitles.ShowTopItemWidth = false;
            this.suggTreeLongTitles.ShowTopItemWords = true;
            // 
            // tabShortDescriptionTags
            // 
            this.tabShortDescriptionTags.Controls.Add(this.suggTreeShortDescrs);
            resources.ApplyResources(this.tabShortDescriptionTags, "tabShortDescriptionTags");
            this.tabShortDescriptionTags.Name = "tabShortDescriptionTags";
            this.tabShortDescriptionTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeShortDescrs
            // 
            resources.ApplyResources(this.suggTreeShortDescrs, "suggTreeShortDescrs");
            this.suggTreeShortDescrs.CriteriaText = null;
            this.suggTreeShortDescrs.Name = "suggTreeShortDescrs";
            this.suggTreeShortDescrs.ShowCanonical = false;
            this.suggTreeShortDescrs.ShowCriteria = false;
            this.suggTreeShortDescrs.ShowReferrer = false;
            this.suggTreeShortDescrs.ShowStatusCode = false;
            this.suggTreeShortDescrs.ShowTitle = false;
            this.suggTreeShortDescrs.ShowTopItemChars = true;
            this.suggTreeShortDescrs.ShowTopItemLines = false;
            this.suggTreeShortDescrs.ShowTopItemWidth = false;
            this.suggTreeShortDescrs.ShowTopItemWords = true;
            // 
            // tabLongDescriptionTags
            // 
            this.tabLongDescriptionTags.Controls.Add(this.suggTreeLongDescrs);
            resources.ApplyResources(this.tabLongDescriptionTags, "tabLongDescriptionTags");
            this.tabLongDescriptionTags.Name = "tabLongDescriptionTags";
            this.tabLongDescriptionTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeLongDescrs
            // 
            resources.ApplyResources(this.suggTreeLongDescrs, "suggTreeLongDescrs");
            this.suggTreeLongDescrs.CriteriaText = null;
            this.suggTreeLongDescrs.Name = "suggTreeLongDescrs";
            this.suggTreeLongDescrs.ShowCanonical = false;
            this.suggTreeLongDescrs.ShowCriteria = false;
            this.suggTreeLongDescrs.ShowReferrer = false;
            this.suggTreeLongDescrs.ShowStatusCode = false;
            this.suggTreeLongDescrs.ShowTitle = false;
            this.suggTreeLongDescrs.ShowTopItemChars = true;
            this.suggTreeLongDescrs.ShowTopItemLines = false;
            this.suggTreeLongDescrs.ShowTopItemWidth = false;
            this.suggTreeLongDescrs.ShowTopItemWords = true;
            // 
            // tabNonInformativeTitleTags
            // 
            this.tabNonInformativeTitleTags.Controls.Add(this.suggTreeNonInfoTitles);
            resources.ApplyResources(this.tabNonInformativeTitleTags, "tabNonInformativeTitleTags");
            this.tabNonInformativeTitleTags.Name = "tabNonInformativeTitleTags";
            this.tabNonInformativeTitleTags.UseVisualStyleBackColor = true;
            // 
            // suggTreeNonInfoTitles
            // 
            resources.ApplyResources(this.suggTreeNonInfoTitles, "suggTreeNonInfoTitles");
            this.suggTreeNonInfoTitles.CriteriaText = null;
            this.suggTreeNonInfoTitles.Name = "suggTreeNonInfoTitles";
            this.suggTreeNonInfoTitles.ShowCanonical = false;
            this.suggTreeNonInfoTitles.ShowCriteria = false;
            this.suggTreeNonInfoTitles.ShowReferrer = true;
            this.suggTreeNonInfoTitles.ShowStatusCode = true;
            this.suggTreeNonInfoTitles.ShowTitle = false;
            this.suggTreeNonInfoTitles.ShowTopItemChars = false;
            this.suggTreeNonInfoTitles.ShowTopItemLines = false;
            this.suggTreeNonInfoTitles.ShowTopItemWidth = false;
            this.suggTreeNonInfoTitles.ShowTopItemWords = false;
            // 
            // tabTitleTooManyWords
            // 
            this.tabTitleTooManyWords.Controls.Add(this.suggTreeTooManyWords);
            resources.ApplyResources(this.tabTitleTooManyWords, "tabTitleTooManyWords");
            this.tabTitleTooManyWords.Name = "tabTitleTooManyWords";
            this.tabTitleTooManyWords.UseVisualStyleBackColor = true;
            // 
            // suggTreeTooManyWords
            // 
            resources.ApplyResources(this.suggTreeTooManyWords, "suggTreeTooManyWords");
            this.suggTreeTooManyWords.CriteriaText = null;
            this.suggTreeTooManyWords.Name = "suggTreeTooManyWords";
            this.suggTreeTooManyWords.ShowCanonical = false;
            this.suggTreeTooManyWords.ShowCriteria = false;
            this.suggTreeTooManyWords.ShowReferrer = false;
            this.suggTreeTooManyWords.ShowStatusCode = false;
            this.suggTreeTooManyWords.ShowTitle = false;
            this.suggTreeTooManyWords.ShowTopItemChars = false;
            this.suggTreeTooManyWords.ShowTopItemLines = false;
            this.suggTreeTooManyWords.ShowTopItemWidth = true;
            this.suggTreeTooManyWords.ShowTopItemWords = true;
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
            this.lnkShowSummary.Name = "lnkShowSummary";
            this.lnkShowSummary.TabStop = true;
            this.lnkShowSummary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSummary_LinkClicked);
            // 
            // HtmlSuggestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkShowSummary);
            this.Controls.Add(this.tabControlTitle);
            this.Name = "HtmlSuggestionsForm";
            this.Controls.SetChildIndex(this.tabControlTitle, 0);
            this.Controls.SetChildIndex(this.lnkShowSummary, 0);
            this.tabTitle.ResumeLayout(false);
            this.tabDescr.ResumeLayout(false);
            this.tabControlTitle.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
            this.tabDuplicateTitleCan.ResumeLayout(false);
            this.tabDuplicateTitleTags.ResumeLayout(false);
            this.tabDuplicateDescriptionCan.ResumeLayout(false);
            this.tabDuplicateDescriptionTags.ResumeLayout(false);
            this.tabMissing1stH1.ResumeLayout(false);
            this.tabMultipleH1.ResumeLayout(false);
            this.tabDuplicatedFirstH1Can.ResumeLayout(false);
            this.tabDuplicatedFirstH1Tag.ResumeLayout(false);
            this.tabWideTitleTags.ResumeLayout(false);
            this.tabTruncatedDescriptionTags.ResumeLayout(false);
            this.tabShortTitleTags.ResumeLayout(false);
            this.tabLongTitleTags.ResumeLayout(false);
            this.tabShortDescriptionTags.ResumeLayout(false);
            this.tabLongDescriptionTags.ResumeLayout(false);
            this.tabNonInformativeTitleTags.ResumeLayout(false);
            this.tabTitleTooManyWords.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
