/*
 * Shows a crawl session's settings as a read-only two-column grid of labels and values, bound to a
 * list owned by a CrawlOptionsController. Callers on any thread use PopulateFieldsThreadSafe,
 * which moves the call onto the UI thread. PopulateFields then empties the list and adds one row
 * per setting, in display order. A null session empties the grid instead. Every row goes through
 * AddOrUpdateCrawlOption, which replaces an equal row in place or appends a new one.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls {
  public partial class CrawlOptionsView : UserControl, ICrawlOptionsView {
    /// <summary>
    /// Created with this view. Its CrawlOptions list is the grid's data source, so rows added to or
    /// removed from that list show up in the grid.
    /// </summary>
    private CrawlOptionsController controller;

    public CrawlOptionsView() {
      InitializeComponent();
      
      controller = new CrawlOptionsController(this);
      // Binding here means the grid tracks the controller's list from the start. ClearFields
      // rebinds to the same list.
      dgvCrawlOptions.DataSource = controller.CrawlOptions;
    }

    delegate void PopulateFieldsCallback(CrawlingSession crawlSession);

    /// <summary>
    /// From a non-UI thread this calls itself again through Invoke, which blocks the caller until
    /// the UI thread has run it. On the UI thread it does the real work.
    /// </summary>
    public void PopulateFieldsThreadSafe(CrawlingSession crawlSession) {
      if (InvokeRequired) {
        PopulateFieldsCallback d = new PopulateFieldsCallback(PopulateFieldsThreadSafe);
        Invoke(d, new object[] { crawlSession });
      } else {
        // A disposed view is left alone and the call returns without changing anything.
        if (IsDisposed) return;

        IntPtr handle = IntPtr.Zero;
        // Reading Handle forces the window handle to be created if it does not exist yet.
        if (!IsHandleCreated)
          handle = Handle;
        
        PopulateFields(crawlSession);
      }
    }

    private void PopulateFields(CrawlingSession crawlSession) {
      if (crawlSession == null) {
        ClearFields();
      } else {
        // The rows are rebuilt on every call, so the order of the calls below is the order shown
        // in the grid.
        controller.CrawlOptions.Clear();

        dgvCrawlOptions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        
        AddOrUpdateCrawlOption(() => Strings.CaseSensitive, crawlSession.CaseSensitive);
        AddOrUpdateCrawlOption(() => Strings.OverrideCrawlDelay, crawlSession.OverrideCrawlDelay);
        AddOrUpdateCrawlOption(() => Strings.ForcedCrawlDelay, crawlSession.ForcedCrawlDelay);
        AddOrUpdateCrawlOption(() => Strings.MaxCrawlDepth, crawlSession.MaximumCrawlDepth);
        AddOrUpdateCrawlOption(() => Strings.MaximumNumberOfUrls, crawlSession.MaximumNumberOfUrls);
        AddOrUpdateCrawlOption(() => Strings.MaximumDownloadSizePerUrl, crawlSession.MaximumDownloadSizePerUrl);
        AddOrUpdateCrawlOption(() => Strings.MaximumNumberOfRedirectsToFollow, crawlSession.MaximumNumberOfRedirectsToFollow);        
        AddOrUpdateCrawlOption(() => Strings.UseCompression, crawlSession.UseCompression);
        AddOrUpdateCrawlOption(() => Strings.UseCookies, crawlSession.UseCookies);        
        AddOrUpdateCrawlOption(() => Strings.AddReferrer, crawlSession.AddReferrer);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsDownloadNonOKContent, crawlSession.DownloadNonOKContent);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsCrossProtocol, crawlSession.CrossProtocol);

        // The stored flag is negated so that the row states what is crawled. SkipSubDomains =
        // false shows as CrawlSubDomains = true.
        AddOrUpdateCrawlOption(() => Strings.CrawlSubDomains, !crawlSession.SkipSubDomains);

        AddOrUpdateCrawlOption(() => Strings.NavigateOutsideStartFolder, !crawlSession.NavigateWithinStartFolder);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptions_CrawlExternalLinks, crawlSession.CrawlExternalLinks);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptions_CrawlImages, crawlSession.CrawlImages);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptions_StoreImages, crawlSession.StoreImages);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsTreatRobotsTxt4xxAs404, crawlSession.TreatRobotsTxt4xxAs404);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsTreatRobotsTxtRed2RootAs404, crawlSession.TreatRobotsTxtRed2RootAs404);
        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsTreatRobotsTxtRedCrossAs404, crawlSession.TreatRobotsTxtRedCrossAs404);

        SetUserAgent(crawlSession.UserAgent);
        
        AddOrUpdateCrawlOption(() => Strings.IgnoreDisallow, crawlSession.IgnoreDisallow);
        AddOrUpdateCrawlOption(() => Strings.IgnoreMetaNoFollow, crawlSession.IgnoreMetaNoFollow);
        AddOrUpdateCrawlOption(() => Strings.IgnoreRelNoFollow, crawlSession.IgnoreRelNoFollow);

        AddOrUpdateCrawlOption(() => Strings.CustomDisallowCrawlOption, crawlSession.SpiderTrapPath);
        
        AddOrUpdateCrawlOption(() => Strings.AcceptLanguage, crawlSession.AcceptLanguage);
        AddOrUpdateCrawlOption(() => Strings.HttpAuthentication, crawlSession.AuthenticationUsage);

        // The three per-scheme rows appear only when authentication usage is Custom. For any other
        // usage they are left out entirely.
        if (crawlSession.AuthenticationUsage == Spider.HttpAuthenticationUsage.Custom) {
          AddOrUpdateCrawlOption(() => Strings.HttpAuthBasic, crawlSession.UseBasicAuth);
          AddOrUpdateCrawlOption(() => Strings.HttpAuthDigest, crawlSession.UseDigestAuth);
          AddOrUpdateCrawlOption(() => Strings.HttpAuthNegotiate, crawlSession.UseNegotiate);
        }

        // Only the host of the stored address is shown, and an empty value shows as null. A
        // non-empty value that is not an absolute URI makes the Uri constructor throw.
        string domainLinkedTo = string.IsNullOrEmpty(crawlSession.DomainLinkedTo) ? null : new Uri(crawlSession.DomainLinkedTo).Host;
        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsDomainLinkedTo, domainLinkedTo);

        AddOrUpdateCrawlOption(() => Strings.CrawlOptionsMaxThreads, crawlSession.MaxThreads);
      }
    }

    public void ClearFields() {
      // The grid is unbound before the list is cleared and bound again afterwards. This makes it
      // rebuild from the emptied list.
      dgvCrawlOptions.DataSource = null;
      controller.CrawlOptions.Clear();
      dgvCrawlOptions.DataSource = controller.CrawlOptions;
    }

    private void SetUserAgent(string userAgent) {
      // A null, empty or whitespace-only user agent is shown as "---" rather than as a blank cell.
      if (userAgent == null || userAgent.Trim().Length == 0) {
        userAgent = "---";
      }
      
      // This row is built without a label getter, so its label is the text read at this moment.
      AddOrUpdateCrawlOption(new CrawlOptionsController.CrawlOptionsRow {
        PropertyName = Strings.UserAgent,
        Value = userAgent
      });
    }

    private void AddOrUpdateCrawlOption(CrawlOptionsController.CrawlOptionsRow crawlOption) {
      // Whether a row counts as already present depends on the equality of CrawlOptionsRow.
      int index = controller.CrawlOptions.IndexOf(crawlOption);

      if (index > -1) {
        controller.CrawlOptions[index] = crawlOption;
      } else {
        controller.CrawlOptions.Add(crawlOption);
      }
    }

    private CrawlOptionsController.CrawlOptionsRow AddOrUpdateCrawlOption(Func<string> propertyNameGetter, object value) {
      // The label is read once now, and the getter is also stored on the row so the label can be
      // read again later.
      var row = new CrawlOptionsController.CrawlOptionsRow { PropertyName = propertyNameGetter.Invoke() };
      row.Value = value;
      row.SetPropertyNameFunction(propertyNameGetter);
      AddOrUpdateCrawlOption(row);
      return row;
    }
    
    public bool IsSomethingDisposed() {
      return dgvCrawlOptions.IsDisposed;
    }
  }
}
