/*
 * Drives a new-crawl dialog through an INewCrawlFormView: the view forwards its events to the
 * public handler methods, and the controller reads and writes the view's properties.
 * NewCrawlForm_Load must run first. It subscribes to edition changes, fills the address,
 * user-agent and language combos, and then applies any parameters stored earlier by
 * SetCrawlParameters. Each address change decides whether the adm-sites-only panel and the higher
 * thread limit apply. btnFetch_Click checks the address and authentication input, puts the address
 * at the head of the recent start URL list and closes the dialog, while GetCrawlParameters reads
 * the view state back into a CrawlingSessionParameters object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;

using BrameVel.BL.Sites;
using BrameVel.Spider;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;


namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// The controller for the new crawl dialog, partial MVC architecture. (See http://msdn.microsoft.com/en-us/library/ff649571.aspx).
    /// </summary>
    public class NewCrawlFormController
    {
        private INewCrawlFormView view;
        /// <summary>
        /// Parameters handed in by SetCrawlParameters before the form loads; they are only pushed
        /// into the controls at the end of NewCrawlForm_Load, once the combos and edition limits
        /// have been set up.
        /// </summary>
        private CrawlingSessionParameters crawlParamsInit;
        /// <summary>
        /// Guard for the checkbox handlers: false until the end of NewCrawlForm_Load, and cleared
        /// while a handler runs so that control changes made inside it do not re-enter any guarded
        /// handler.
        /// </summary>
        private bool processEvents = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view.</param>
        public NewCrawlFormController(INewCrawlFormView view)
        {
            this.view = view;
            // Wires both directions: the view gets this controller so it can forward its events
            // here.
            this.view.SetController(this);
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.NewCrawl.ToString());
        }

        internal void Instance_EditionChanged(object sender, BrameVel.Spider.ItemEventArgs<BrameVel.WinFormGui.EditionMediators.IEditionMediator> e)
        {
            // A null argument, as passed from NewCrawlForm_Load, falls back to the edition
            // mediator from the container, so the same code serves the initial setup and later
            // edition switches.
            IEditionMediator editionMediator = e != null && e.Item != null ? e.Item : IocContainer.GetEditionMediator();
            this.view.MaxUrlNumberMaximum = editionMediator.MaxUrlNumber;
            this.view.MaxUrlNumberValue = editionMediator.DefaultUrlNumber;
            this.view.UrlNumberIncrement = editionMediator.UrlNumberIncrement;
            this.view.EnableTabAuth(editionMediator.CanUseHTTPAuth);
            // Both the limit and the value start at the non-adm thread maximum;
            // ReactOnAddressChanges raises the limit later if the address is an adm site.
            this.view.MaxThreadsMaximum = editionMediator.MaxThreadsNonAdmSites;
            this.view.MaxThreadsValue = editionMediator.MaxThreadsNonAdmSites;
        }

        /// <summary>
        /// Gets the crawl parameters.
        /// </summary>
        /// <returns>
        /// The crawl parameters.
        /// </returns>
        public CrawlingSessionParameters GetCrawlParameters()
        {
            string addressString = this.view.AddressText;
            // Yields null for an address that cannot be parsed; this method does not check that,
            // so it relies on btnFetch_Click having rejected such input.
            Uri baseUri = UrlHelper.GetUriFromAddressString(addressString);

            HttpAuthParams authParams = view.GetAuthParams();

            CrawlingSessionParameters crawlParams = new CrawlingSessionParameters
            {
                BaseUri = baseUri,
                OverrideCrawlDelay = this.view.OverrideCrawlRateChecked,
                UseCompression = this.view.UseCompressionChecked,
                UseCookies = this.view.UseCookiesChecked,
                AddReferrer = this.view.AddReferrerChecked,
                DownloadNonOKContent = this.view.DownloadNon200ContentsChecked,
                ForcedCrawlDelay = this.view.CrawlRateValue,
                MaxThreads = this.view.MaxThreadsValue,
                MaximumCrawlDepth = this.view.MaxCrawlDepthValue,
                MaximumDownloadSizePerUrl = this.view.MaxDownloadSizeValue,
                MaximumNumberOfRedirectsToFollow = this.view.MaxRedirectsValue,
                MaximumNumberOfUrls = this.view.MaxUrlNumberValue,
                SessionName = this.view.SessionNameText.Length == 0 ? null : this.view.SessionNameText,
                CrossProtocol = this.view.CrossProtocolChecked,
                SkipSubDomains = !this.view.CrawlSubDomainsChecked,
                NavigateWithinStartFolder = !this.view.CrawlOutsideOfStartFolderChecked,
                CaseSensitive = !this.view.CaseInsensitiveChecked,
                BotIdentifier = this.view.UserAgentBot,
                IgnoreDisallow = this.view.IgnoreDisallowEnabled && this.view.IgnoreDisallowChecked,
                IgnoreMetaNoFollow = this.view.IgnoreNoFollowEnabled && this.view.IgnoreNoFollowChecked,
                IgnoreRelNoFollow = this.view.IgnoreRelNoFollowEnabled && this.view.IgnoreRelNoFollowChecked,
                AdditionalDisallowPaths = CrawlingSessionParameters.GetAdditionalDisallowPaths(this.view.AdditionalDisallowPathsText),
                AcceptLanguage = this.view.AcceptLanguageCode,

                AuthenticationUsage = authParams.AuthenticationUsage,
                UseBasicAuth = authParams.UseBasicAuth,
                UseDigestAuth = authParams.UseDigestAuth,
                UseNegotiate = authParams.UseNegotiate,

                Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy(),

                TreatRobotsTxt4xxAs404 = view.TreatRobotsTxt4xxAs404Checked,
                TreatRobotsTxtRed2RootAs404 = view.TreatRobotsTxtRed2RootAs404Checked,
                TreatRobotsTxtRedCrossAs404 = view.TreatRobotsTxtRedCrossAs404Checked,

                CrawlExternalLinks = view.CrawlExternalLinksChecked,
                CrawlImages = view.CrawlImagesChecked,

                StoreImages = view.StoreImagesChecked,
            };

            // The credential cache is built only when the edition allows HTTP authentication and
            // an authentication option other than None is chosen; otherwise CredentialCache is
            // left unset.
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            if (editionMediator.CanUseHTTPAuth && authParams.AuthenticationUsage != HttpAuthenticationUsage.None)
            {
                crawlParams.CredentialCache = authParams.GetCredentialCache(crawlParams.BaseUri);
            }
            return crawlParams;
        }

        /// <summary>
        /// Sets the crawl parameters.
        /// </summary>
        /// <param name="crawlParams">The crawl parameters.</param>
        public void SetCrawlParameters(CrawlingSessionParameters crawlParams)
        {
            // Only stores the parameters; the controls are filled later by NewCrawlForm_Load.
            this.crawlParamsInit = crawlParams;
        }

        /// <summary>
        /// Sets the crawl parameters in the UI; called when the form is instantiated for editing existing crawl settings.
        /// </summary>
        /// <param name="crawlParams">Parameters used for the crawling session</param>
        private void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
        {
            if (crawlParams == null)
                return;

            Uri baseUri = crawlParams.BaseUri;
            bool isAdmSite = false;
            if (baseUri != null)
            {
                // Only a parsed address can be an adm site; a null BaseUri leaves isAdmSite false.
                isAdmSite = AdmSiteHelper.IsAdmSite(baseUri);
            }
            this.view.PanelAdmSitesOnlyEnabled = isAdmSite;

            this.view.AddressText = baseUri != null ? baseUri.ToString() : string.Empty;

            this.view.OverrideCrawlRateChecked = crawlParams.OverrideCrawlDelay;

            this.view.UseCompressionChecked = crawlParams.UseCompression;
            this.view.UseCookiesChecked = crawlParams.UseCookies;
            this.view.AddReferrerChecked = crawlParams.AddReferrer;
            this.view.DownloadNon200ContentsChecked = crawlParams.DownloadNonOKContent;

            this.view.CrawlRateValue = crawlParams.ForcedCrawlDelay;
            this.view.MaxCrawlDepthValue = crawlParams.MaximumCrawlDepth;
            this.view.MaxDownloadSizeValue = crawlParams.MaximumDownloadSizePerUrl;
            this.view.MaxRedirectsValue = crawlParams.MaximumNumberOfRedirectsToFollow;
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            // Clamps the stored URL limit to the range the view allows, writing the result back
            // into the passed-in object. For example, with a view maximum of 500 and a stored
            // 10000, the value becomes the edition's MaxUrlNumber, which is the view maximum once
            // Load has applied the edition limits. A value below the minimum becomes the edition
            // default, not the minimum.
            if (crawlParams.MaximumNumberOfUrls < this.view.MaxUrlNumberMinimum)
            {
                crawlParams.MaximumNumberOfUrls = editionMediator.DefaultUrlNumber;
            }
            if (crawlParams.MaximumNumberOfUrls > this.view.MaxUrlNumberMaximum)
            {
                crawlParams.MaximumNumberOfUrls = editionMediator.MaxUrlNumber;
            }
            this.view.MaxUrlNumberValue = crawlParams.MaximumNumberOfUrls;
            this.view.SessionNameText = crawlParams.SessionName;
            this.view.CrossProtocolChecked = crawlParams.CrossProtocol;
            this.view.CrawlSubDomainsChecked = !crawlParams.SkipSubDomains;
            this.view.CrawlOutsideOfStartFolderChecked = !crawlParams.NavigateWithinStartFolder;
            // Applies the same rule as chkCrawlSubDomains_CheckedChanged: crawling subdomains
            // forces the outside-start-folder box on and locks it.
            if (view.CrawlSubDomainsChecked)
            {
                this.view.CrawlOutsideOfStartFolderChecked = true;
                this.view.CrawlOutsideOfStartFolderEnabled = false; // can't uncheck or edit
            }
            else
            {
                this.view.CrawlOutsideOfStartFolderEnabled = true;
            }

            view.CrawlExternalLinksChecked = crawlParams.CrawlExternalLinks;

            view.CrawlImagesChecked = crawlParams.CrawlImages;
            view.StoreImagesChecked = crawlParams.StoreImages;
            // Storing images is allowed only while images are crawled; otherwise the stored flag
            // is cleared and the box is disabled, matching chkCrawlImages_CheckedChanged.
            if (view.CrawlImagesChecked)
            {
                view.StoreImagesEnabled = true;
            }
            else
            {
                view.StoreImagesChecked = false;
                view.StoreImagesEnabled = false;
            }

            this.view.CaseInsensitiveChecked = !crawlParams.CaseSensitive;

            view.TreatRobotsTxt4xxAs404Checked = crawlParams.TreatRobotsTxt4xxAs404;
            view.TreatRobotsTxtRed2RootAs404Checked = crawlParams.TreatRobotsTxtRed2RootAs404;
            view.TreatRobotsTxtRedCrossAs404Checked = crawlParams.TreatRobotsTxtRedCrossAs404;

            // A non-adm site always gets the Pigafetta bot, whatever was saved; an adm site keeps
            // its saved bot unless it is null.
            BotIdentifier botIdentifier = isAdmSite && crawlParams.BotIdentifier != null
                ? crawlParams.BotIdentifier : BotIdentifier.Pigafetta;
            this.view.UserAgentBot = botIdentifier;
            // The ignore options are restored only for adm sites, so saved values are dropped for
            // any other address.
            this.view.IgnoreDisallowChecked = isAdmSite && crawlParams.IgnoreDisallow;
            this.view.IgnoreNoFollowChecked = isAdmSite && crawlParams.IgnoreMetaNoFollow;
            this.view.IgnoreRelNoFollowChecked = isAdmSite && crawlParams.IgnoreRelNoFollow;
            this.view.AdditionalDisallowPathsText = CrawlingSessionParameters.GetAdditionalDisallowPathsMultiLine(crawlParams.AdditionalDisallowPaths);
            this.view.AcceptLanguageCode = crawlParams.AcceptLanguage;

            int maxThreads = crawlParams.MaxThreads;
            // Caps the saved thread count at the limit for this kind of site, for example 8
            // becomes 2 when the non-adm limit is 2.
            HandleMaxThreadValues(isAdmSite, maxThreads, editionMediator);

            view.SetAuthParamsInUI(crawlParams);
        }
        /// <summary>
        /// Sets the crawl rate box to enabled/disabled as appropriate if the method is called.
        /// </summary>
        public void chkOverrideCrawlRate_CheckedChanged()
        {
            bool isChecked = this.view.OverrideCrawlRateChecked;
            this.view.CrawlRateEnabled = isChecked;
            // The rate is reset to 0 whichever way the box was toggled.
            this.view.CrawlRateValue = 0;
        }

        /// <summary>
        /// On clicking the btnFetch button:
        /// - check and add the address to recent URLs list
        /// - dispose the form with dialog result OK.
        /// </summary>
        public void btnFetch_Click()
        {
            string addressString = this.view.AddressText;
            Uri baseUri = UrlHelper.GetUriFromAddressString(addressString);
            // A null Uri means the address could not be parsed; the error provider shows the
            // message and the crawl button's result is set to not OK.
            if (baseUri == null)
            {
                this.view.SetErrorProvider(BrameVel.WinFormGui.Resources.Strings.ValidationMessageInvalidUrl);
                this.view.SetCrawlButtonDialogResult(false);
            }
            else if (!this.view.AreAuthParamsInUIValid())
            {
                this.view.SelectAuthTab();
                this.view.SetCrawlButtonDialogResult(false);
                // The authentication tab sits in the options panel, so a hidden panel is shown
                // first and the link text is updated to match its new state.
                if (!view.PanelMiddleVisible)
                {
                    view.PanelMiddleVisible = true;

                    SetLinkOptionsText();
                }
            }
            else
            {
                this.view.SetCrawlButtonDialogResult(true);

                AppState appState = TheApp.Instance.AppState;

                string[] usedStartUrls = appState.UsedStartUrls;
                int listElementCount = appState.MaxRecentUrls;

                // Rebuilds the recent list with this address first, drops its old copy and keeps
                // at most MaxRecentUrls entries. Example: old list [a, b, c], limit 3, new address
                // b: start with [b], add a, skip b, add c, giving [b, a, c]. With a limit of 0 the
                // new address is still kept alone, because the limit is checked only before adding
                // older entries.
                string baseUriString = baseUri.ToString();
                List<string> newUsedStartUrls = new List<string>();
                newUsedStartUrls.Insert(0, baseUriString);
                if (usedStartUrls != null)
                {
                    foreach (string strUri in usedStartUrls)
                    {
                        if (strUri == baseUriString)
                        {
                            continue;
                        }
                        if (newUsedStartUrls.Count >= listElementCount)
                        {
                            break;
                        }
                        newUsedStartUrls.Add(strUri);
                    }
                }

                TheApp.Instance.AppState.UsedStartUrls = newUsedStartUrls.ToArray();

                // Saves the application state at once, so the new list is persisted before the
                // crawl starts.
                TheApp.Instance.AppState.Save();

                view.SetDialogResultOK();
                // The application object holds a reference to this handler, so it is removed
                // before closing; otherwise later edition changes would still reach this
                // controller and its closed view.
                TheApp.Instance.EditionChanged -= Instance_EditionChanged;
                this.view.CloseDialog();
            }
        }

        /// <summary>
        /// Validates entered address.
        /// </summary>
        public void cmbAddress_Validating()
        {
            string addressString = this.view.AddressText;
            // A blank address clears any error instead of reporting an invalid URL.
            if (string.IsNullOrEmpty(addressString))
            {
                view.SetErrorProvider(null);
                return;
            }

            Uri outUri = UrlHelper.GetUriFromAddressString(addressString);
            if (outUri == null)
            {
                this.view.SetErrorProvider(BrameVel.WinFormGui.Resources.Strings.ValidationMessageInvalidUrl);
            }
            else
            {
                this.view.SetErrorProvider(null);
            }
        }

        /// <summary>
        /// Prepares the UI controls when the user selects an address or otherwise changes the address
        /// </summary>
        public void ReactOnAddressChanges()
        {
            string addressString = this.view.AddressText;
            Uri baseUri = UrlHelper.GetUriFromAddressString(addressString);
            bool isAdmSite = false;
            if (baseUri != null)
                isAdmSite = AdmSiteHelper.IsAdmSite(baseUri);
            this.view.PanelAdmSitesOnlyEnabled = isAdmSite;

            // doing this enforces the adm sites only parameter:
            this.view.OverrideCrawlRateChecked = isAdmSite;

            // doign this prevents an address from adm sites list being changed to "normal" style cached data:
            if (!isAdmSite)
            {
                this.view.OverrideCrawlRateChecked = false;
                // Resets the rate to the control's minimum instead of 0, the value the override
                // checkbox handler uses.
                this.view.CrawlRateValue = this.view.CrawlRateMinimum;
                this.view.UserAgentBot = BotIdentifier.Pigafetta;
                this.view.IgnoreDisallowChecked = false;
                this.view.AdditionalDisallowPathsText = string.Empty;
            }

            // Keeps the current thread value but clamps it to the limit for the new kind of site;
            // the value is only ever lowered here, never raised when the limit goes up.
            int maxThreads = this.view.MaxThreadsValue;
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            HandleMaxThreadValues(isAdmSite, maxThreads, editionMediator);
        }
        /// <summary>
        /// Sets up the limitations depending on edition.
        /// </summary>
        private void HandleMaxThreadValues(bool isAdmSite, int maxThreads, IEditionMediator editionMediator)
        {
            // Example: MaxThreadsAdmSites 10, MaxThreadsNonAdmSites 2, value 8, not an adm site:
            // the maximum becomes 2 and the value 2.
            int maximum = isAdmSite ? editionMediator.MaxThreadsAdmSites : editionMediator.MaxThreadsNonAdmSites;
            if (maxThreads > maximum)
                maxThreads = maximum;
            this.view.MaxThreadsMaximum = maximum;
            this.view.MaxThreadsValue = maxThreads;
        }

        /// <summary>
        /// Open the administered sites dialog.
        /// </summary>
        public void btnAdministeredSites_Click()
        {
            TheApp.Instance.Commands.Invoke(CommandType.AdministeredSites);
            // The adm-sites list may have changed in the command just run, so the current address
            // is checked again.
            this.ReactOnAddressChanges();
        }

        /// <summary>
        /// On form load, populates the start address combo box.
        /// </summary>
        public void NewCrawlForm_Load()
        {
            // Subscribes to edition changes for the dialog's lifetime, then applies the current
            // edition's limits directly by passing null.
            TheApp.Instance.EditionChanged += new EventHandler<BrameVel.Spider.ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
            Instance_EditionChanged(this, null);

            // New: URLs from recently used.
            List<string> startUrls = new List<string>();
            string[] recentUris = TheApp.Instance.AppState.UsedStartUrls;
            if (recentUris != null)
                startUrls.AddRange(recentUris);

            // New: URLs from adm sites
            AdministeredSite[] admSites = TheApp.Instance.AppState.AdministeredSites;
            if (admSites != null)
            {
                // Adds adm-site base URLs that are not already in the recent list, comparing whole
                // strings exactly.
                foreach (AdministeredSite site in admSites)
                    if (!startUrls.Contains(site.BaseUrl))
                        startUrls.Add(site.BaseUrl);
            }

            // The combo is sorted by the default string comparer, so the most-recent-first order
            // of the saved list does not show here.
            startUrls.Sort();

            this.view.PopulateComboAddressWithUrls(startUrls);

            List<BotIdentifier> botIdentifiers = BotIdentifier.KnownBots;
            BotIdentifier selectedInRegistry = BotIdentifier.Pigafetta;
            // Pigafetta is always preselected; SetCrawlParametersInUI may change it later for adm
            // sites.
            this.view.PopulateUserAgentCombo(botIdentifiers, selectedInRegistry);

            // Offers both neutral and specific cultures, ordered by their culture name.
            var cultures = from x in CultureInfo.GetCultures(CultureTypes.NeutralCultures | CultureTypes.SpecificCultures)
                           orderby x.Name
                           select x;
            this.view.PopulateAcceptLanguageCombo(cultures);


            // The options panel starts hidden and the link text is set to match.
            this.view.PanelMiddleVisible = false;
            this.SetLinkOptionsText();

            this.view.ComboAddressSelect();

            // Events are enabled before the saved parameters are applied, so checkbox changes made
            // by SetCrawlParametersInUI also run the guarded handlers.
            this.processEvents = true;
            if (this.crawlParamsInit != null)
                this.SetCrawlParametersInUI(this.crawlParamsInit);
        }

        /// <summary>
        /// Sets some options when "crawl sub domains" is checked.
        /// </summary>
        public void chkCrawlSubDomains_CheckedChanged()
        {
            // Any call that comes before Load finishes, or while another guarded handler is
            // running, is ignored.
            if (!this.processEvents) // GUI cannot be accessed from constructor, only in Form Load event; so prevent calls to this method from constructor
                return;

            // Cleared while the controls are changed below, so that the resulting change events
            // are ignored.
            this.processEvents = false; // GUI cannot be accessed from constructor, only in Form Load event; so prevent calls to this method from constructor

            if (this.view.CrawlSubDomainsChecked)
            {
                this.view.CrawlOutsideOfStartFolderChecked = true;
                this.view.CrawlOutsideOfStartFolderEnabled = false; // can't uncheck or edit
            }
            else
            {
                this.view.CrawlOutsideOfStartFolderEnabled = true;
            }

            this.processEvents = true;
        }

        /// <summary>
        /// Sets some options when "crawl images" is checked.
        /// </summary>
        public void chkCrawlImages_CheckedChanged()
        {
            if (!processEvents) // GUI cannot be accessed from constructor, only in Form Load event; so prevent calls to this method from constructor
                return;

            processEvents = false; // GUI cannot be accessed from constructor, only in Form Load event; so prevent calls to this method from constructor

            if (view.CrawlImagesChecked)
            {
                view.StoreImagesEnabled = true;
            }
            else
            {
                view.StoreImagesChecked = false;
                view.StoreImagesEnabled = false;
            }

            processEvents = true;
        }

        /// <summary>
        /// Sets the options to display the additional disallow paths when the text box has the focus.
        /// </summary>
        public void txtAdditionalDisallowPaths_Enter()
        {
            // Enlarges the box and brings it in front of nearby controls while it has focus;
            // txtAdditionalDisallowPaths_Leave restores the default height.
            view.AdditionalDisallowPathsBoxHeight = view.AdditionalDisallowPathsBoxSelectedHeight;
            view.AdditionalDisallowPaths_BringToFront();
            view.AdditionalDisallowPaths_Scrollbar(true);
        }

        /// <summary>
        /// Sets the options to display the additional disallow paths when the text box has the focus.
        /// </summary>
        public void txtAdditionalDisallowPaths_Leave()
        {
            view.AdditionalDisallowPathsBoxHeight = view.AdditionalDisallowPathsBoxDefaultHeight;
            view.AdditionalDisallowPaths_Scrollbar(false);
        }

        /// <summary>
        /// Show the option panel, change link text.
        /// </summary>
        public void lnkCrawlOptions_LinkClicked()
        {
            view.SwitchPanelMiddleVisibility();

            SetLinkOptionsText();
        }

        private void SetLinkOptionsText()
        {
            // The link text always names the action that the next click will perform.
            view.LinkCrawlOptionsText = view.PanelMiddleVisible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
        }

        internal void TabControl_SelectedIndexChanged(int index)
        {
            // Raises the help event for the selected tab; indexes outside 0 to 4 raise nothing.
            switch (index)
            {
                case 0:
                    TheApp.Instance.RaiseVSSHelpEvent("NewCrawl_CrawlSettings");
                    break;
                case 1:
                    TheApp.Instance.RaiseVSSHelpEvent("NewCrawl_CrawlSpeed");
                    break;
                case 2:
                    TheApp.Instance.RaiseVSSHelpEvent("NewCrawl_AdvSettings");
                    break;
                case 3:
                    TheApp.Instance.RaiseVSSHelpEvent("NewCrawl_AdminOnly");
                    break;
                case 4:
                    TheApp.Instance.RaiseVSSHelpEvent("NewCrawl_Authentication");
                    break;
            }
        }
    }
}
