/*
 * Holds the crawl dialog's logic behind ICrawlSitemapFormView. It sets up the controls on load,
 * keeps the thread limit in step with the address, toggles the options panel and turns what the
 * view shows into a CrawlingSessionParameters. Starting parameters passed to SetCrawlParameters
 * are kept until CrawlSitemapForm_Load copies them into the view, so they must arrive before the
 * form loads. The authentication settings are set by the view after its nested dialog returns OK
 * and are read only when GetCrawlParameters builds the result. Thread limits come from the edition
 * mediator, with a separate maximum for addresses that AdmSiteHelper reports as ADM sites.
 */
namespace BrameVel.WinFormGui.Forms
{
  using Spider;
  using WinFormGui.EditionMediators;
  using WinFormGui.Helpers;
  using WinFormGui.ObjectModel;
  using WinFormGui.Resources;

  /// <summary>
  /// Controller of the CrawlSitemapForm.
  /// </summary>
  public class CrawlSitemapFormController
  {
    private readonly ICrawlSitemapFormView view;
    /// <summary>
    /// Set by SetCrawlParameters and read only once, on load.
    /// </summary>
    private CrawlingSessionParameters crawlParamsInit;
    /// <summary>
    /// Null until an authentication dialog returns OK; GetCrawlParameters treats null as no
    /// authentication.
    /// </summary>
    private HttpAuthParams httpAuthParams;

    /// <summary>
    /// Gets or sets the HTTP authentication parameters.
    /// </summary>
    /// <value>The HTTP auth parameters.</value>
    public HttpAuthParams HttpAuthParams
    {
      get { return this.httpAuthParams; }
      set { this.httpAuthParams = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CrawlSitemapFormController"/> class.
    /// </summary>
    /// <param name="view">The view for this controller.</param>
    public CrawlSitemapFormController(ICrawlSitemapFormView view)
    {
      this.view = view;
      TheApp.Instance.RaiseVSSHelpEvent(CommandType.CrawlSitemap.ToString());
    }

    /// <summary>
    /// Called when CrawlSitemapForm_Load.
    /// </summary>
    public void CrawlSitemapForm_Load()
    {
      // initial state for 'middle' panel
      this.view.MiddlePanelVisible = false;

      this.SetLinkOptionsText();

      var editionMediator = WinFormGui.IocContainer.GetEditionMediator();
      // The maximum is set before the value so the value fits; the thread count starts at the
      // non-ADM limit until starting parameters or an address change adjust it.
      this.view.MaxThreadsMaximum = editionMediator.MaxThreadsNonAdmSites;
      this.view.MaxThreadsValue = editionMediator.MaxThreadsNonAdmSites;

      // Without starting parameters the address and session name keep the designer's values.
      if (this.crawlParamsInit != null)
      {
        this.SetCrawlParametersInUI(this.crawlParamsInit);
      }
    }

    /// <summary>
    /// The UI component has the responsibility to call this method to get the parameters,
    /// and assign thed HTTP authentication parameters corresponding to the Sitemap URL,
    /// if the URL string is a valid URL.
    /// </summary>
    /// <returns>
    /// The initialized parameters corresponding to the view,
    /// or null if the URL string is not a valid URL.
    /// </returns>
    public CrawlingSessionParameters GetCrawlParameters()
    {
      var urlString = this.view.SitemapUrlText;

      var uri = UrlHelper.GetUriFromAddressString(urlString);
      // Returns null for text that can't be read as an address, so callers must check the result.
      if (uri == null) return null;

      var parameters = CrawlingSessionParameters.CreateGeneric(uri);

      // CrossProtocol is always off, and the type defaults to Sitemap.
      parameters.CrossProtocol = false;
      parameters.CrawlType = EnumCrawlType.Sitemap;
      // PathAndQuery includes the query, so only the root path /robots.txt with no query switches
      // the type; /robots.txt?x=1 stays Sitemap.
      if (uri.PathAndQuery == "/robots.txt")
      {
        parameters.CrawlType = EnumCrawlType.SitemapRobotTxt;
      }

      var sessionName = this.view.SessionNameText;
      // An empty box becomes null rather than an empty name; whitespace is kept as typed.
      parameters.SessionName = sessionName.Length == 0 ? null : sessionName;

      // ADM sites get the crawl delay overridden; the thread count is read as shown, already
      // capped to the view's maximum.
      parameters.OverrideCrawlDelay = AdmSiteHelper.IsAdmSite(uri);
      parameters.MaxThreads = this.view.MaxThreadsValue;

      // In kilobytes, as the view documents it, within the picker's 48 to 2048 range.
      parameters.MaximumDownloadSizePerUrl = this.view.MaxDownloadSizeValue;

      if (this.httpAuthParams != null)
      {
        parameters.AuthenticationUsage = this.httpAuthParams.AuthenticationUsage;
        parameters.UseBasicAuth = this.httpAuthParams.UseBasicAuth;
        parameters.UseDigestAuth = this.httpAuthParams.UseDigestAuth;
        parameters.UseNegotiate = this.httpAuthParams.UseNegotiate;
        // The scheme flags are copied whatever the usage, but a credential cache for the base
        // address is built only when usage is not None.
        if (this.httpAuthParams.AuthenticationUsage != HttpAuthenticationUsage.None)
        {
          parameters.CredentialCache = this.httpAuthParams.GetCredentialCache(parameters.BaseUri);
        }
      }
      else
      {
        // Without saved settings, usage is None and every scheme flag is explicitly off.
        parameters.AuthenticationUsage = HttpAuthenticationUsage.None;
        parameters.UseBasicAuth = false;
        parameters.UseDigestAuth = false;
        parameters.UseNegotiate = false;
      }

      // The proxy comes from the application's settings at the time of this call, not from when
      // the dialog opened.
      parameters.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
      return parameters;
    }

    /// <summary>
    /// Sets the crawl parameters obtained from the main form.
    /// </summary>
    /// <param name="crawlParams">The crawl parameters.</param>
    public void SetCrawlParameters(CrawlingSessionParameters crawlParams)
    {
      this.crawlParamsInit = crawlParams;
    }

    /// <summary>
    /// Copies starting parameters into the view: address, session name and download size, then the
    /// thread limit and value for that address.
    /// </summary>
    private void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
    {
      if (crawlParams == null) return;

      var uri = crawlParams.BaseUri;
      this.view.SitemapUrlText = uri != null ? uri.ToString() : string.Empty;
      this.view.SessionNameText = crawlParams.SessionName;
      this.view.MaxDownloadSizeValue = crawlParams.MaximumDownloadSizePerUrl;
      var isAdmSite = false;
      if (uri != null)
      {
        isAdmSite = AdmSiteHelper.IsAdmSite(uri);
      }

      var editionMediator = WinFormGui.IocContainer.GetEditionMediator();

      var maxThreads = crawlParams.MaxThreads;
      // Passes the saved thread count, so it is capped to the limit for the saved address; a saved
      // 8 against a limit of 5 shows 5.
      this.HandleMaxThreadValues(isAdmSite, maxThreads, editionMediator);
    }

    /// <summary>
    /// To be called when the url changes (<see cref="ICrawlSitemapFormView.SitemapUrlText"/>).
    /// Maybe the new value of <see cref="ICrawlSitemapFormView.SitemapUrlText"/>
    /// identifies an "Adm Site"; if so, the control has to be set
    /// with a maximum limit corresponding to that, and vice versa.
    /// </summary>
    /// <param name="isAdmSite">Indicates if URL is of an "ADM" site, for robots.txt files.</param>
    /// <param name="maxThreads">The current number of threads.</param>
    /// <param name="editionMediator">The edition mediator.</param>
    private void HandleMaxThreadValues(bool isAdmSite, int maxThreads, IEditionMediator editionMediator)
    {
      var newMaximum = isAdmSite ? editionMediator.MaxThreadsAdmSites : editionMediator.MaxThreadsNonAdmSites;
      // Caps only downward: a current 8 against a new maximum of 5 becomes 5, while 3 stays 3 and
      // is not raised when the maximum grows.
      if (maxThreads > newMaximum) maxThreads = newMaximum;
      // The maximum goes first so the value set next is within range.
      this.view.MaxThreadsMaximum = newMaximum;
      this.view.MaxThreadsValue = maxThreads;
    }

    /// <summary>
    /// Handles the event <see cref="CrawlSitemapForm.btnHTTPAuth_Click"/>.
    /// </summary>
    public void btnHTTPAuth_Click()
    {
      this.view.ShowHttpAuthenticationForm();
    }

    /// <summary>
    /// Handles the event <see cref="CrawlSitemapForm.lnkCrawlOptions_LinkClicked"/>.
    /// </summary>
    public void lnkCrawlOptions_LinkClicked()
    {
      // Toggles the panel and then relabels the link from the new state, so the link text follows
      // the panel.
      this.view.MiddlePanelVisible = !this.view.MiddlePanelVisible;
      this.SetLinkOptionsText();
    }

    private void SetLinkOptionsText()
    {
      this.view.LinkCrawlOptionsText =
        this.view.MiddlePanelVisible ?
        Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
    }

    /// <summary>
    /// Handles the event <see cref="CrawlSitemapForm.txtSitemapUrl_TextChanged"/>.
    /// </summary>
    public void txtSitemapUrl_TextChanged()
    {
      // Runs on every text change, so the limit follows the address as it is typed; text that is
      // not yet a valid address counts as a non-ADM site.
      var urlString = this.view.SitemapUrlText;

      var uri = UrlHelper.GetUriFromAddressString(urlString);
      var isAdmSite = false;
      if (uri != null)
      {
        isAdmSite = AdmSiteHelper.IsAdmSite(uri);
      }

      // Keeps the user's current thread count, capped to the new limit.
      var maxThreads = this.view.MaxThreadsValue;
      var editionMediator = WinFormGui.IocContainer.GetEditionMediator();
      this.HandleMaxThreadValues(isAdmSite, maxThreads, editionMediator);
    }
  }
}
