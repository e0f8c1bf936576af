/*
 * Shows validation issues for the selected crawled page in a filterable grid, with counters in a
 * tool strip above it. SetContent resets the panel and picks a source: for sitemaps it starts a
 * background XmlValidatorHelper run whose issues arrive one by one through AddIssue, and for HTML
 * or text pages it binds the precomputed results held by the PageHolder. The issue list is shared
 * between the validator thread and the UI thread, so both lock it, and grid changes are marshalled
 * to the UI thread. The three severity buttons rebuild a filtered copy of the list, and a right
 * click or a link click opens a menu that raises ShowInCode or ShowInDom.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Domain;
using BrameVel.BL.Filters;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Tools;

namespace BrameVel.WinFormGui.Controls
{
  public partial class ValidationPanel : UserControl
  {
    /// <summary>
    /// Page currently shown; SetContent compares its Page against the new one to skip reloading the
    /// same page.
    /// </summary>
    PageHolder pageHolder;
    /// <summary>
    /// Full URI of the current page; sitemap issues whose SitemapUri differs are dropped, which
    /// discards late results from a previous sitemap.
    /// </summary>
    Uri sitemapUri;
    /// <summary>
    /// Guards only the swap of xmlValidatorHelper in DoSitemapValidation.
    /// </summary>
    private readonly object instanceLocker = new object();
    /// <summary>
    /// All issues for the current page, unfiltered; replaced by ResetUIState and SetContent, and
    /// locked whenever it is appended to or copied.
    /// </summary>
    List<ValidationDescriptor> list;

    /// <summary>
    /// Copies of the severity button states, read by AddIssue on the validator thread to decide
    /// which new issues reach the grid.
    /// </summary>
    bool addErrors, addWarnings, addInfo;
    XmlValidatorHelper xmlValidatorHelper;


    /// <summary>
    /// UI culture captured on the UI thread so AddIssue, running on the validator thread, can
    /// format text under it.
    /// </summary>
    CultureInfo uiCulture;

    /// <summary>
    /// Indexed by the power of 1024 that SizeSuffix computes.
    /// </summary>
    static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

    public ValidationPanel()
    {
      InitializeComponent();
      this.dataGrid.AutoGenerateColumns = false;

      // The full set of columns is handed to DataGridViewEx as mandatory.
      this.dataGrid.MandatoryColumns = new List<DataGridViewColumn>
      {
        this.colIcon,
        this.colSeverity,
        this.colFirstOccurrenceLineNumber,
        this.colFirstOccurrenceLinePosition,
        this.colCount,
        this.colMessage
      };

      // Designer hosting skips the reset, which binds data and formats resource strings.
      if (!this.DesignMode)
      {
        ResetUIState();
      }

      dataGrid.Sorted += dataGrid_Sorted;
      // Every rebind ends with no row selected.
      dataGrid.DataBindingComplete += (sender, e) => { dataGrid.ClearSelection(); };
      dataGrid.CellFormatting += dataGrid_CellFormatting;

      // The panel stays disabled until SetContent finds a page it can validate.
      SafeGui.SetEnable(this, false);


      // The designer checks all three buttons, so all three flags start true.
      this.addErrors = this.tsBtnErrors.CheckState == CheckState.Checked;
      this.addWarnings = this.tsBtnWarnings.CheckState == CheckState.Checked;
      this.addInfo = this.tsBtnInfo.CheckState == CheckState.Checked;

      this.xmlValidatorHelper = new XmlValidatorHelper();
      this.uiCulture = CultureInfo.CurrentUICulture;
      // Unsubscribed in Dispose so the application-wide event does not keep this control alive.
      TheApp.Instance.LanguageChanged += Instance_LanguageChanged;

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs on the UI thread, so the culture read here is the one the user just chose.
    /// </summary>
    private void Instance_LanguageChanged(object sender, EventArgs e)
    {
      this.uiCulture = CultureInfo.CurrentUICulture;
    }

    #region DataGridView Events
    /// <summary>
    /// Replaces raw cell values for display only; the bound data and the sort order still use the
    /// underlying enum and integer values.
    /// </summary>
    private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // The icon column is bound to Severity as well, so the enum is turned into a bitmap plus a
      // tooltip naming the severity.
      if (e.ColumnIndex == colIcon.Index && e.Value != null)
      {
        var severity = (ValidationDescriptor.SeverityType)e.Value;
        var row = dataGrid.Rows[e.RowIndex];
        var statusCodeCell = row.Cells[colIcon.Index] as DataGridViewImageCell;
        statusCodeCell.ToolTipText = GetIssueString(severity);

        IssueType issueType = GetIssueType(severity);
        e.Value = StatusCodeGuiHelper.GetBitmap(issueType);
        e.FormattingApplied = true;
        return;
      }

      if (e.ColumnIndex == colSeverity.Index && e.Value != null)
      {
        var eSeveryIssue = (ValidationDescriptor.SeverityType)e.Value;
        e.Value = GetIssueString(eSeveryIssue);
        e.FormattingApplied = true;
        return;
      }

      // A value of -1 means unknown; these three columns show it as an empty cell, while other
      // numbers keep default formatting.
      if (e.ColumnIndex == colFirstOccurrenceLineNumber.Index ||
          e.ColumnIndex == colFirstOccurrenceLinePosition.Index ||
          e.ColumnIndex == colCount.Index)
      {
        if (e.Value != null)
        {
          var pos = (int)e.Value;
          if (pos == -1)
          {
            e.Value = string.Empty;
            e.FormattingApplied = true;
          }
        }

        return;
      }
    }

    /// <summary>
    /// Any severity other than Information or Warning is shown as an error.
    /// </summary>
    string GetIssueString(ValidationDescriptor.SeverityType severity)
    {
      switch (severity)
      {
        case ValidationDescriptor.SeverityType.Information:
          return BLStrings.SeverityTypeInformation;

        case ValidationDescriptor.SeverityType.Warning:
          return BLStrings.SeverityTypeWarning;

        case ValidationDescriptor.SeverityType.Error:
        default:
          return BLStrings.SeverityTypeError;
      }
    }

    /// <summary>
    /// Same mapping as GetIssueString, but to the icon category; unlisted values fall back to
    /// Error.
    /// </summary>
    IssueType GetIssueType(ValidationDescriptor.SeverityType severity)
    {
      switch (severity)
      {
        case ValidationDescriptor.SeverityType.Information:
          return IssueType.Info;

        case ValidationDescriptor.SeverityType.Warning:
          return IssueType.Warning;

        case ValidationDescriptor.SeverityType.Error:
        default:
          return IssueType.Error;
      }
    }

    /// <summary>
    /// Called on the validator thread for each issue the sitemap validator reports.
    /// </summary>
    void AddIssue(ValidationDescriptor valDescr)
    {
      var sitemapDescriptor = valDescr as SitemapValidationDescriptor;
      if (sitemapDescriptor != null && sitemapDescriptor.SitemapUri != this.sitemapUri)
        return;

      // checking this.disabled doesn't help!
      if (!this.Enabled)
        return;

      // Counters are read from the helper inside the list lock so they match the list after this
      // add.
      int cnt, cntIssues, cntErrors, cntWarnings, cntInfo, locCntErrors, locCntWarnings, locCntInfo, locCntLocs;
      lock (list)
      {
        list.Add(valDescr);

        cnt = xmlValidatorHelper.CntRows;

        cntErrors = xmlValidatorHelper.CntErrors;
        cntWarnings = xmlValidatorHelper.CntWarnings;
        cntInfo = xmlValidatorHelper.CntInfo;

        locCntErrors = xmlValidatorHelper.CntErrors;
        locCntWarnings = xmlValidatorHelper.CntWarnings;
        locCntInfo = xmlValidatorHelper.CntInfo;
        locCntLocs = xmlValidatorHelper.CntLocs;

        // Information issues are not counted as issues; for 3 errors, 2 warnings and 4 info items
        // the strip shows 5.
        cntIssues = cntErrors + cntWarnings;
      }

      // Runs the row add and the strip update under the captured UI culture.
      using (new CultureUIIsland(this.uiCulture))
      {
        // The full list always receives the issue; the grid receives it only if its severity
        // button is checked.
        if (
             ((this.addErrors && valDescr.Severity == ValidationDescriptor.SeverityType.Error) ||
             (this.addWarnings && valDescr.Severity == ValidationDescriptor.SeverityType.Warning) ||
             (this.addInfo && valDescr.Severity == ValidationDescriptor.SeverityType.Information)))
        {
          SafeRowAdd(valDescr);
        }

        // The sitemap path always passes Unknown as the page type.
        PopulateStrip(cnt, cntIssues, cntErrors, cntWarnings, cntInfo, locCntLocs, EnumPageType.Unknown);
      }
    }

    /// <summary>
    /// Fills the row count, issue count, URL count, page type and the three button captions; the
    /// text setters go through SafeGui and receive this control.
    /// </summary>
    private void PopulateStrip(int cnt, int cntIssues, int locCntErrors, int locCntWarnings, int locCntInfo, int locCntLocs, EnumPageType pageType)
    {
      SafeGui.SetToolStripItemText(this, tsTxtRows, cnt.ToString(CultureInfo.CurrentCulture));
      SafeGui.SetToolStripItemText(this, tsTxtIssuesFound, cntIssues.ToString(CultureInfo.CurrentCulture));
      SafeGui.SetToolStripItemText(this, tsTxtPageUrls, locCntLocs.ToString(CultureInfo.CurrentCulture));
      SafeGui.SetToolStripItemText(this, tsTxtPageType, CrawledPage.GetPageTypeText(pageType));

      // Callers must pass an issue total equal to errors plus warnings.
      Debug.Assert(cntIssues == locCntErrors + locCntWarnings, "When we change settings we change totals too");
      SetBtnCounterText(tsBtnErrors, locCntErrors, Strings.btnErrorsCountText);
      SetBtnCounterText(tsBtnWarnings, locCntWarnings, Strings.btnWarningsCountText);
      SetBtnCounterText(tsBtnInfo, locCntInfo, Strings.btnInfoCountText);
    }

    delegate void SafeRowAddCallback(ValidationDescriptor valDescr);

    /// <summary>
    /// Invoke is synchronous, so the validator thread waits until the row is added on the UI thread
    /// before it carries on.
    /// </summary>
    private void SafeRowAdd(ValidationDescriptor valDescr)
    {
      if (dataGrid == null || dataGrid.IsDisposed)
        return;

      if (dataGrid.InvokeRequired)
      {
        var c = new SafeRowAddCallback(SafeRowAdd);
        dataGrid.Invoke(c, new object[] { valDescr });
      }
      else
      {
        // Repeats the sitemap check on the UI thread, since sitemapUri may have changed while the
        // call waited to be marshalled.
        var sitemapDescriptor = valDescr as SitemapValidationDescriptor;
        if (sitemapDescriptor != null && sitemapDescriptor.SitemapUri != this.sitemapUri)
          return;

        // checking this.disabled doesn't help!
        if (!dataGrid.IsHandleCreated)
          return;

        dataGrid.AddItem(valDescr);
      }
    }

    /// <summary>
    /// The mask is a composite format string with one placeholder for the counter.
    /// </summary>
    private void SetBtnCounterText(ToolStripButton tsButton, int counter, string mask)
    {
      var text = string.Format(CultureInfo.CurrentCulture, mask, counter);
      SafeGui.SetToolStripItemText(this, tsButton, text);
    }

    private void dataGrid_Sorted(object sender, EventArgs e)
    {
      dataGrid.ClearSelection();
    }

    private void tsBtnErrors_CheckStateChanged(object sender, EventArgs e)
    {
      this.addErrors = this.tsBtnErrors.CheckState == CheckState.Checked;
      BindFilteredList();
    }

    private void tsBtnWarnings_CheckStateChanged(object sender, EventArgs e)
    {
      this.addWarnings = tsBtnWarnings.CheckState == CheckState.Checked;
      BindFilteredList();
    }

    private void tsBtnInfo_CheckStateChanged(object sender, EventArgs e)
    {
      this.addInfo = this.tsBtnInfo.CheckState == CheckState.Checked;
      BindFilteredList();
    }
    #endregion

    /// <summary>
    /// Rebuilds the grid from the full list using the current button states; with all three checked
    /// it copies the list, otherwise it keeps only matching severities, in list order.
    /// </summary>
    public void BindFilteredList()
    {
      bool selectedErrors = this.tsBtnErrors.CheckState == CheckState.Checked;
      bool selectedWarnings = this.tsBtnWarnings.CheckState == CheckState.Checked;
      bool selectedInfo = this.tsBtnInfo.CheckState == CheckState.Checked;
      List<ValidationDescriptor> filtered;

      // With all three filters on, the grid is bound to a copy of the whole list, taken under its
      // lock as AddIssue may still be appending to it from the validator thread.
      if (selectedErrors && selectedWarnings && selectedInfo)
      {
        lock (this.list)
        {
          filtered = new List<ValidationDescriptor>(this.list);
        }
      }
      else
      {
        filtered = new List<ValidationDescriptor>();
        // Only this branch guards against a missing list.
        if (this.list != null)
        {
          lock (this.list)
          {
            foreach (ValidationDescriptor descriptor in list)
            {
              if (selectedErrors && descriptor.Severity == ValidationDescriptor.SeverityType.Error)
              {
                filtered.Add(descriptor);
              }
              else
                if (selectedWarnings && descriptor.Severity == ValidationDescriptor.SeverityType.Warning)
                {
                  filtered.Add(descriptor);
                }
                else
                  if (selectedInfo && descriptor.Severity == ValidationDescriptor.SeverityType.Information)
                  {
                    filtered.Add(descriptor);
                  }
            }
          }
        }
      }

      this.dataGrid.SortableBind(filtered);
    }

    /// <summary>
    /// Entry point when the user selects a page; resets everything, then enables the panel only for
    /// a sitemap or for an HTML/text page with an OK-like, non-redirect HTML response and a
    /// non-zero byte count.
    /// </summary>
    public void SetContent(PageHolder pageHolder)
    {
      // Choosing the same page again, or null twice in a row, returns early, so the panel keeps
      // what it shows for that page.
      if (pageHolder == null && this.pageHolder == null ||
          pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
        return;

      // Clearing first means that any page that fails a later check is left showing an empty,
      // disabled panel.
      ResetUIState();

      SafeGui.SetEnable(this, false);
      SafeGui.SetToolStripItemText(this, tsTxtSize, string.Empty);
      SafeGui.SetToolStripItemVisible(this, tsLblPageUrls, false);
      SafeGui.SetToolStripItemVisible(this, tsTxtPageUrls, false);

      // Checked after the reset, so a disposed grid still leaves the strip cleared.
      if (dataGrid.IsDisposed)
        return;

      // The page is stored even when it is null, so choosing null twice returns early the second
      // time.
      this.pageHolder = pageHolder;

      var crp = pageHolder == null ? null : pageHolder.Page;
      this.sitemapUri = crp == null ? null : crp.GetPageFullUri();

      if (crp == null)
        return;

      // The size is shown for any non-null page, before deciding whether validation applies.
      bool isSitemap = CrawledPage.IsSitemap(crp);
      SetPageSize(isSitemap, crp);

      // The URL counter is shown only for sitemaps, and their issues come from a fresh background
      // validation.
      if (isSitemap)
      {
        SafeGui.SetToolStripItemVisible(this, tsLblPageUrls, true);
        SafeGui.SetToolStripItemVisible(this, tsTxtPageUrls, true);
        SafeGui.SetEnable(this, true);
        DoSitemapValidation();
      }
      else // html ?
        if (crp.PageType == EnumPageType.Html || crp.PageType == EnumPageType.Text)
        {
          // A negative status code means the page has no usable response, so nothing is shown.
          if (crp.StatusCode < 0)
            return;

          bool isOkLikeResult = HttpFetcher.IsOKLikeResponse(crp.StatusCode);
          if (!isOkLikeResult)
            return;

          if (!HttpFetcher.IsContentTypeHtml(crp.ContentType))
            return;

          if (HttpFetcher.IsRedirect(crp.StatusCode))
            return;

          if (crp.Bytes == 0)
            return;

          SafeGui.SetEnable(this, true);

          // The grid is bound to the result list itself, without the severity filter; toggling a
          // button later applies it.
          var results = pageHolder.ValidationResults;
          this.list = results.ParseErrors;
          this.dataGrid.SortableBind(this.list);

          var cntErrors = results.ErrorsCount;
          var cntWarnings = results.WarningsCount;
          var cntInfo = results.InfosCount;
          // URL count is zero here because its fields stay hidden for non-sitemap pages.
          int cntLocs = 0;

          int cnt = this.list.Count;
          int cntIssues = cntErrors + cntWarnings;

          PopulateStrip(cnt, cntIssues, cntErrors, cntWarnings, cntInfo, cntLocs, crp.PageType);

        }
    }

    /// <summary>
    /// Chooses the size text: a fixed limit for truncated sitemaps, a lower bound for other
    /// truncated pages, empty for zero bytes, otherwise the formatted size.
    /// </summary>
    private void SetPageSize(bool isSitemap, CrawledPage page)
    {
      string pageSize = string.Empty;

      if (page != null)
      {
        if (isSitemap && page.Truncated)
        {
          // truncated for validation purposes
          pageSize = "> 10 MB";
        }
        else
          if (page.Truncated)
          {
            pageSize = "> " + SizeSuffix(page.Bytes);
          }
          else
            if (page.Bytes == 0)
            {
              pageSize = string.Empty;
            }
            else
            {
              pageSize = SizeSuffix(page.Bytes);
            }
      }

      SafeGui.SetToolStripItemText(this, tsTxtSize, pageSize);
    }

    /// <summary>
    /// Picks the largest power of 1024 not above the value: 1536 gives i = 1, 1536 / 1024 = 1.5,
    /// shown as "1.5 KB"; 500 gives i = 0 and "500.0 bytes".
    /// </summary>
    private static string SizeSuffix(long value)
    {
      int i = (int)Math.Log(value, 1024);
      decimal bytes = ((decimal)value) / (1L << (i * 10));
      return string.Format(CultureInfo.CurrentCulture, "{0:n1} {1}", bytes, ValidationPanel.SizeSuffixes[i]);
    }

    /// <summary>
    /// Binds a fresh empty list, so issues from the previous page are not shown, and puts "?" in
    /// the button counters until real counts arrive.
    /// </summary>
    private void ResetUIState()
    {
      this.list = new List<ValidationDescriptor>();
      dataGrid.SortableBind(list);

      SafeGui.SetToolStripItemText(this, tsBtnErrors, string.Format(CultureInfo.CurrentCulture, Strings.btnErrorsCountText, "?"));
      SafeGui.SetToolStripItemText(this, tsBtnWarnings, string.Format(CultureInfo.CurrentCulture, Strings.btnWarningsCountText, "?"));
      SafeGui.SetToolStripItemText(this, tsBtnInfo, string.Format(CultureInfo.CurrentCulture, Strings.btnInfoCountText, "?"));

      SafeGui.SetToolStripItemText(this, tsTxtIssuesFound, string.Empty);
      SafeGui.SetToolStripItemText(this, tsTxtRows, string.Empty);
      SafeGui.SetToolStripItemText(this, tsTxtPageUrls, string.Empty);
      SafeGui.SetToolStripItemText(this, tsTxtSize, string.Empty);
      SafeGui.SetToolStripItemText(this, tsTxtPageType, string.Empty);
    }

    /// <summary>
    /// Re-runs validation for the page already loaded, using the stored sitemapUri.
    /// </summary>
    private void tsBtnValidate_Click(object sender, EventArgs e)
    {
      DoSitemapValidation();
    }
    #region Events
    /// <summary>
    /// Detaches the old helper and stops it before creating a new one, so issues from an earlier
    /// run are not routed into AddIssue alongside the new ones.
    /// </summary>
    public void DoSitemapValidation()
    {
      xmlValidatorHelper.ValidationIssue -= xmlValidatorHelper_ValidationIssue;
      xmlValidatorHelper.ValidationCompleted -= xmlValidatorHelper_ValidationCompleted;
      xmlValidatorHelper.Stop();

      lock (instanceLocker)
      {
        xmlValidatorHelper = new XmlValidatorHelper();
      }

      xmlValidatorHelper.ValidationIssue += xmlValidatorHelper_ValidationIssue;
      xmlValidatorHelper.ValidationCompleted += xmlValidatorHelper_ValidationCompleted;

      var page = pageHolder == null ? null : pageHolder.Page;
      var xml = pageHolder == null ? null : pageHolder.Html;

      // The background thread does not block exit, and it takes the caller's cultures so messages
      // it formats match the UI language.
      new Thread(() => { xmlValidatorHelper.Validate(xml, page, this.sitemapUri); })
      {
        IsBackground = true,
        CurrentCulture = CultureInfo.CurrentCulture,
        CurrentUICulture = CultureInfo.CurrentUICulture
      }.Start();
    }

    /// <summary>
    /// Completion needs no handling; counts are already updated issue by issue.
    /// </summary>
    private void xmlValidatorHelper_ValidationCompleted(object sender, ItemEventArgs<Uri> e)
    {
    }

    void xmlValidatorHelper_ValidationIssue(object sender, ItemEventArgs<ValidationDescriptor> e)
    {
      AddIssue(e.Item);
    }
    #endregion

    /// <summary>
    /// Header clicks give negative indexes and are ignored.
    /// </summary>
    private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.ColumnIndex < 0 || e.RowIndex < 0)
      {
        return;
      }

      if (e.Button == MouseButtons.Right)
      {
        SetCellContextMenu(e, this.dataGrid, this.contextMenuStrip);
      }
    }

    /// <summary>
    /// Making the clicked cell current first matters because the menu click handlers read the item
    /// from CurrentRow.
    /// </summary>
    protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
    {
      grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

      // Unbound cells give no menu.
      if (!grid.Columns[e.ColumnIndex].IsDataBound)
      {
        return;
      }

      ValidationDescriptor ad = grid.Rows[e.RowIndex].DataBoundItem as ValidationDescriptor;
      if (ad == null)
        return;

      // No menu appears when the item has no known location.
      ToolStripItem[] visibleItems = ChoseMenuItemsForCell(ad);

      if (visibleItems.Length == 0)
        return;

      PageLinksWindow.SetMenuItemsVisibility(contextMenu, visibleItems);

      Rectangle rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
      // The menu opens at the mouse point, computed from the cell rectangle plus the offset inside
      // the cell.
      contextMenu.Show(grid, new Point(rect.Left + e.X, rect.Top + e.Y));
    }

    /// <summary>
    /// Both menu items need a known line and position (neither -1); Show in DOM is dropped only for
    /// HTML items that report CanViewInDom as false.
    /// </summary>
    private ToolStripItem[] ChoseMenuItemsForCell(ValidationDescriptor item)
    {
      List<ToolStripItem> list = new List<ToolStripItem>();
      if (item.FirstOccurrenceLineNumber != -1 && item.FirstOccurrenceLinePosition != -1)
      {
        list.Add(this.miShowInCode);

        // validation item may be a HTML item
        bool showInDom = true;
        HtmlValidationDescriptor vedHtml = item as HtmlValidationDescriptor;
        if (vedHtml != null)
        {
          showInDom = vedHtml.CanViewInDom;
        }

        if (showInDom)
        {
          list.Add(this.miShowInDom);
        }
      }

      return list.ToArray();
    }

    /// <summary>
    /// Raises ShowInCode with the current row's location and, for HTML items, its tag name.
    /// </summary>
    private void miShowInCode_Click(object sender, EventArgs e)
    {
      // Silence static analyzer
      if (pageHolder == null || pageHolder.Page == null)
        return;

      if (this.dataGrid.CurrentRow == null)
        return;

      var item = this.dataGrid.Rows[this.dataGrid.CurrentRow.Index].DataBoundItem as ValidationDescriptor;
      if (item == null)
        return;

      string tagName = null;
      HtmlValidationDescriptor htmlDescr = item as HtmlValidationDescriptor;
      if (htmlDescr != null)
      {
        tagName = htmlDescr.TagName;
      }

      // The position passed on is one less than the grid shows, so a position of 5 is sent as 4.
      var c = new CodeCoord(item.FirstOccurrenceLineNumber, item.FirstOccurrenceLinePosition - 1, tagName);
      OnShowInCode(new ItemEventArgs<CodeCoord>(c));
    }

    /// <summary>
    /// Same as Show in code but without a tag name.
    /// </summary>
    private void miShowInDom_Click(object sender, EventArgs e)
    {
      // Silence static analyzer
      if (pageHolder == null || pageHolder.Page == null)
        return;

      if (this.dataGrid.CurrentRow == null)
        return;

      var item = this.dataGrid.Rows[this.dataGrid.CurrentRow.Index].DataBoundItem as ValidationDescriptor;
      if (item == null)
        return;

      var c = new CodeCoord(item.FirstOccurrenceLineNumber, item.FirstOccurrenceLinePosition - 1, null);
      OnShowInDom(new ItemEventArgs<CodeCoord>(c));
    }

    #region Events
    public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

    /// <summary>
    /// The handler is copied to a local before the null check, so an unsubscribe between the check
    /// and the call cannot make the call fail.
    /// </summary>
    protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
    {
      var handler = this.ShowInCode;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
    protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
    {
      var handler = this.ShowInDom;
      if (handler != null)
      {
        handler(this, e);
      }
    }
    #endregion

    /// <summary>
    /// Clicking a line number or position link opens the same menu as a right click, centred on the
    /// cell.
    /// </summary>
    private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex == -1 || e.RowIndex == -1)
        return;

      if (e.ColumnIndex == this.colFirstOccurrenceLineNumber.Index ||
        e.ColumnIndex == this.colFirstOccurrenceLinePosition.Index)
      {
        var row = this.dataGrid.Rows[e.RowIndex];

        var vd = row.DataBoundItem as ValidationDescriptor;
        if (vd == null)
          return;

        // Unlike the right-click path, the menu opens here even when the list of items to show is
        // empty.
        ToolStripItem[] visibleItems = ChoseMenuItemsForCell(vd);

        PageLinksWindow.SetMenuItemsVisibility(this.contextMenuStrip, visibleItems);

        Rectangle rect = this.dataGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
        var cell = this.dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
        this.contextMenuStrip.Show(this.dataGrid, new Point(rect.Left + cell.Size.Width / 2, rect.Top + cell.Size.Height / 2));
      }
    }

  }
}
