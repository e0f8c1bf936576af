/*
 * Moves crawl settings between a CrawlingSessionParameters object and the new-crawl view, and
 * keeps the controls within edition and administered-site limits. NewCrawlForm_Load subscribes to
 * edition changes, fills the address, user-agent and language combos, and only then applies
 * parameters stored earlier by SetCrawlParameters. GetCrawlParameters reads the controls back into
 * a new parameters object. btnFetch_Click validates the address and authentication, records the
 * URL in the recent list, saves app state, unsubscribes and closes the dialog. The processEvents
 * flag keeps the checkbox handlers idle until load has filled the combos, and stops them from
 * re-entering while they change dependent checkboxes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BrameVel.Spider;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using Strings = BrameVel.WinFormGui.Resources.Strings;
using BrameVel.WinFormGui.ObjectModel;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms
{
    public class NewCrawlFormController
    {
        private INewCrawlFormView view;
        /// <summary>
        /// Parameters handed in before the form is shown; only NewCrawlForm_Load pushes them into
        /// the controls, and it skips this when the field is null.
        /// </summary>
        private CrawlingSessionParameters crawlParamsInit;
        /// <summary>
        /// Starts false, so checkbox handlers do nothing until load sets it; each handler clears it
        /// while it changes dependent checkboxes, so the change events those raise are ignored.
        /// </summary>
        private bool processEvents;

        #region Constructor
        public NewCrawlFormController(INewCrawlFormView view)
        {
            this.view = view;
            // The view keeps this controller so its UI events can call the public handlers below.
            this.view.SetController(this);
        }
        #endregion

        #region Edition
        /// <summary>
        /// Also called directly with null at load, so a null event or item falls back to the
        /// container's mediator. It resets the URL and thread counts to edition defaults, which
        /// overwrites whatever the user had set.
        /// </summary>
        internal void Instance_EditionChanged(object sender, ItemEventArgs<EditionMediators.IEditionMediator> e)
        {
            var editionMediator = ((e == null) || (e.Item == null)) ? IocContainer.GetEditionMediator() : e.Item;
            view.MaxUrlNumberMaximum = editionMediator.MaxUrlNumber;
            view.MaxUrlNumberValue = editionMediator.DefaultUrlNumber;
            view.EnableTabAuth(editionMediator.CanUseHTTPAuth);
            // The non-administered-site thread limit is used here; HandleMaxThreadValues raises it
            // when the address is an administered site.
            view.MaxThreadsMaximum = editionMediator.MaxThreadsNonAdmSites;
            view.MaxThreadsValue = editionMediator.MaxThreadsNonAdmSites;
        }
        #endregion Edition

        #region Crawl Params
        public CrawlingSessionParameters GetCrawlParameters()
        {
            //Base URL
            string address = view.AddressText;
            // No validation here: when the text is not a usable address this can be null and
            // becomes BaseUri; btnFetch_Click is where a null URI is rejected.
            Uri baseUri = UrlHelper.GetUriFromAddressString(address);

            // Several flags below are the inverse of their checkbox (sub-domains, start folder,
            // case), and each Ignore flag counts only while its control is enabled.
            HttpAuthParams authParams = view.GetAuthParams();

            //Each time add new implemented functionality here
            //mind sets in IocContainers (Edition), where DefaultUrlNumber, e.g., may not correspond to defaults that set here
            CrawlingSessionParameters parameters = new CrawlingSessionParameters
            {
                BaseUri = baseUri,
                OverrideCrawlDelay = view.OverrideCrawlRateChecked,
                UseCompression = view.UseCompressionChecked,
                UseCookies = view.UseCookiesChecked,
                AddReferrer = view.AddReferrerChecked,
                DownloadNonOKContent = view.DownloadNon200ContentsChecked,
                ForcedCrawlDelay = view.CrawlRateValue,
                MaxThreads = view.MaxThreadsValue,
                MaximumCrawlDepth = view.MaxCrawlDepthValue,
                MaximumDownloadSizePerUrl = view.MaxDownloadSizeValue,
                MaximumNumberOfRedirectsToFollow = view.MaxRedirectsValue,
                MaximumNumberOfUrls = view.MaxUrlNumberValue,
                SessionName = (view.SessionNameText.Length == 0) ? null : view.SessionNameText,
                CrossProtocol = view.CrossProtocolChecked,
                SkipSubDomains = !view.CrawlSubDomainsChecked,
                NavigateWithinStartFolder = !view.CrawlOutsideOfStartFolderChecked,
                CaseSensitive = !view.CaseInsensitiveChecked,
                BotIdentifier = view.UserAgentBot,
                IgnoreDisallow = view.IgnoreDisallowEnabled && view.IgnoreDisallowChecked,
                IgnoreMetaNoFollow = view.IgnoreNoFollowEnabled && view.IgnoreNoFollowChecked,
                IgnoreRelNoFollow = view.IgnoreRelNoFollowEnabled && view.IgnoreRelNoFollowChecked,
                AdditionalDisallowPaths = CrawlingSessionParameters.GetAdditionalDisallowPaths(view.AdditionalDisallowPathsText),
                AcceptLanguage = view.AcceptLanguageCode,
                AuthenticationUsage = authParams.AuthenticationUsage,
                UseBasicAuth = authParams.UseBasicAuth,
                UseDigestAuth = authParams.UseDigestAuth,
                UseNegotiate = authParams.UseNegotiate,
                Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy(),
                TreatRobotsTxt4xxAs404 = view.TreatRobotsTxt4xxAs404Checked,
                TreatRobotsTxtRed2RootAs404 = view.TreatRobotsTxtRed2RootAs404Checked,
                TreatRobotsTxtRedCrossAs404 = view.TreatRobotsTxtRedCrossAs404Checked,
                CrawlImages = view.CrawlImagesChecked,
                StoreImages = view.StoreImagesChecked
            };

            EditionMediators.IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            // Credentials are attached only when the edition allows HTTP auth and a usage other
            // than None is chosen; otherwise CredentialCache stays unset even if the auth fields
            // are filled.
            if (editionMediator.CanUseHTTPAuth && (authParams.AuthenticationUsage != HttpAuthenticationUsage.None))
            {
                parameters.CredentialCache = authParams.GetCredentialCache(parameters.BaseUri);
            }

            return parameters;
        }

        public void SetCrawlParameters(CrawlingSessionParameters crawlParams)
        {
            // Only stores the object; it reaches the controls when NewCrawlForm_Load runs.
            crawlParamsInit = crawlParams;
        }

        /// <summary>
        /// Null input leaves the controls untouched. This writes back into crawlParams: an
        /// out-of-range MaximumNumberOfUrls is replaced in the caller's object.
        /// </summary>
        private void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
        {
            if (crawlParams == null)
            {
                return;
            }

            var baseUri = crawlParams.BaseUri;
            bool isAdmSite = false;
            if (baseUri != null)
            {
                isAdmSite = AdmSiteHelper.IsAdmSite(baseUri);
            }

            // Kept false, so enabling the administered-sites panel depends on isAdmSite alone.
            const bool overrideEditionLimits = false;  //now it depends on adm site or not only

            //I. Always 

            view.PanelAdmSitesOnlyEnabled = overrideEditionLimits || isAdmSite;

            view.AddressText = (baseUri != null) ? baseUri.ToString() : string.Empty;
            view.OverrideCrawlRateChecked = crawlParams.OverrideCrawlDelay;
            view.UseCompressionChecked = crawlParams.UseCompression;
            view.UseCookiesChecked = crawlParams.UseCookies;
            view.AddReferrerChecked = crawlParams.AddReferrer;

            view.DownloadNon200ContentsChecked = crawlParams.DownloadNonOKContent;
            view.CrawlRateValue = crawlParams.ForcedCrawlDelay;
            view.MaxCrawlDepthValue = crawlParams.MaximumCrawlDepth;
            view.MaxDownloadSizeValue = crawlParams.MaximumDownloadSizePerUrl;
            view.MaxRedirectsValue = crawlParams.MaximumNumberOfRedirectsToFollow;

            var editionMediator = IocContainer.GetEditionMediator();
            // Out-of-range counts are replaced rather than clamped to the bound they crossed: with
            // minimum 1 and default 500, a stored 0 becomes 500; above the view maximum the
            // edition maximum is used.
            if (crawlParams.MaximumNumberOfUrls < view.MaxUrlNumberMinimum)
            {
                crawlParams.MaximumNumberOfUrls = editionMediator.DefaultUrlNumber;
            }
            if (crawlParams.MaximumNumberOfUrls > view.MaxUrlNumberMaximum)
            {
                crawlParams.MaximumNumberOfUrls = editionMediator.MaxUrlNumber;
            }
            view.MaxUrlNumberValue = crawlParams.MaximumNumberOfUrls;
            view.SessionNameText = crawlParams.SessionName;
            view.CrossProtocolChecked = crawlParams.CrossProtocol;
            view.CrawlSubDomainsChecked = !crawlParams.SkipSubDomains;
            view.CrawlOutsideOfStartFolderChecked = !crawlParams.NavigateWithinStartFolder;

            // Same rule as chkCrawlSubDomains_CheckedChanged, applied here as well so the
            // start-folder box ends up consistent with the sub-domain box.
            if (view.CrawlSubDomainsChecked)
            {
                //fixed to true, if subdomains crawled
                view.CrawlOutsideOfStartFolderChecked = true;
                view.CrawlOutsideOfStartFolderEnabled = false;
            }
            else
            {
                view.CrawlOutsideOfStartFolderEnabled = true;
            }

            view.CrawlImagesChecked = crawlParams.CrawlImages;
            view.StoreImagesChecked = crawlParams.StoreImages;
            // Storing images only applies while image crawling is on, so turning crawling off also
            // unchecks and disables storing.
            if (view.CrawlImagesChecked)
            {
                view.StoreImagesEnabled = true;
            }
            else
            {
                view.StoreImagesChecked = false;
                view.StoreImagesEnabled = false;
            }

            view.CaseInsensitiveChecked = !crawlParams.CaseSensitive;
            view.TreatRobotsTxt4xxAs404Checked = crawlParams.TreatRobotsTxt4xxAs404;
            view.TreatRobotsTxtRed2RootAs404Checked = crawlParams.TreatRobotsTxtRed2RootAs404;
            view.TreatRobotsTxtRedCrossAs404Checked = crawlParams.TreatRobotsTxtRedCrossAs404;

            //II. Only for adm sites

            BotIdentifier bot = (isAdmSite && (crawlParams.BotIdentifier != null)) ? crawlParams.BotIdentifier : BotIdentifier.Pigafetta;
            // For a non-administered site the saved bot and ignore flags are discarded: the bot
            // becomes Pigafetta and all three ignore boxes are unchecked.
            view.UserAgentBot = bot;
            view.IgnoreDisallowChecked = isAdmSite && crawlParams.IgnoreDisallow;
            view.IgnoreNoFollowChecked = isAdmSite && crawlParams.IgnoreMetaNoFollow;
            view.IgnoreRelNoFollowChecked = isAdmSite && crawlParams.IgnoreRelNoFollow;
            view.AdditionalDisallowPathsText = CrawlingSessionParameters.GetAdditionalDisallowPathsMultiLine(crawlParams.AdditionalDisallowPaths);
            view.AcceptLanguageCode = crawlParams.AcceptLanguage;
            var maxThreads = crawlParams.MaxThreads;
            // Thread count is cut down to the limit for this kind of site.
            HandleMaxThreadValues(isAdmSite, maxThreads, editionMediator);

            view.SetAuthParamsInUI(crawlParams);
        }

        #endregion Crawl Params

        #region Events
        //should be public
        public void chkOverrideCrawlRate_CheckedChanged()
        {
            // Toggling in either direction resets the rate to 0.
            var enabled = view.OverrideCrawlRateChecked;
            view.CrawlRateEnabled = enabled;
            view.CrawlRateValue = 0d;
        }

        //should be public
        public void btnFetch_Click()
        {
            //Base URL
            string address = view.AddressText;
            // The address is parsed again here because the text may have changed since the last
            // validation.
            Uri baseUri = UrlHelper.GetUriFromAddressString(address);

            //Base URL
            if (baseUri == null)
            {
                view.SetErrorProvider(Strings.ValidationMessageInvalidUrl);

                // The crawl button's dialog result is set to false so the dialog stays open for
                // correction.
                view.SetCrawlButtonDialogResult(false);
                return;
            }

            //Auth
            if (!view.AreAuthParamsInUIValid())
            {
                view.SelectAuthTab();

                view.SetCrawlButtonDialogResult(false);

                // Authentication fields sit in the middle panel; if it is hidden it is shown so
                // the selected tab is visible, and the link text is updated to match.
                if (!view.PanelMiddleVisible)
                {
                    view.PanelMiddleVisible = true;
                    SetLinkOptionsText();
                }

                return;
            }
            view.SetCrawlButtonDialogResult(true);

            //Update Recent Urls
            AppState appState = TheApp.Instance.AppState;
            // New URL goes first, followed by older entries that differ from it, up to
            // MaxRecentUrls. Example: maximum 3, old list [b, a, c, d], new a gives [a, b, c]; d
            // is dropped when the count reaches 3.
            string[] urls = appState.UsedStartUrls;
            int maxCount = appState.MaxRecentUrls;
            string u = baseUri.ToString();
            List<string> newUrls = new List<string>();
            newUrls.Insert(0, u);
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    if (url != u)
                    {
                        if (newUrls.Count >= maxCount)
                        {
                            break;
                        }

                        newUrls.Add(url);
                    }
                }
            }
            TheApp.Instance.AppState.UsedStartUrls = newUrls.ToArray();
            TheApp.Instance.AppState.Save();

            //Close Form
            view.SetDialogResultOK();
            // Unsubscribes before closing so later edition changes no longer call into this
            // controller.
            TheApp.Instance.EditionChanged -= Instance_EditionChanged;
            view.CloseDialog();
        }

        //should be public
        public void cmbAddress_Validating()
        {
            string address = view.AddressText;
            // An empty address clears the error; only non-empty text that does not parse shows the
            // invalid-URL message.
            if (string.IsNullOrEmpty(address))
            {
                view.SetErrorProvider(null);
                return;
            }

            Uri url = UrlHelper.GetUriFromAddressString(address);
            if (url == null)
            {
                view.SetErrorProvider(Strings.ValidationMessageInvalidUrl);
                return;
            }

            view.SetErrorProvider(null);
        }

        /// <summary>
        /// Reapplies site-specific limits after the address changes. For a non-administered site
        /// the crawl-rate override, bot, ignore-disallow and extra disallow paths are reset to
        /// their defaults.
        /// </summary>
        public void ReactOnAddressChanges()
        {
            var address = view.AddressText;
            Uri uri = UrlHelper.GetUriFromAddressString(address);

            //Site spcific settings
            bool isAdmSite = false;
            if (uri != null)
            {
                isAdmSite = AdmSiteHelper.IsAdmSite(uri);
            }
            view.PanelAdmSitesOnlyEnabled = isAdmSite;

            view.OverrideCrawlRateChecked = isAdmSite;
            if (!isAdmSite)
            {
                view.OverrideCrawlRateChecked = false;
                // The rate goes to the control's minimum here, unlike the 0 set by
                // chkOverrideCrawlRate_CheckedChanged.
                view.CrawlRateValue = view.CrawlRateMinimum;
                view.UserAgentBot = BotIdentifier.Pigafetta;
                view.IgnoreDisallowChecked = false;
                view.AdditionalDisallowPathsText = string.Empty;
            }

            var maxThreadsNumber = view.MaxThreadsValue;
            EditionMediators.IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            HandleMaxThreadValues(isAdmSite, maxThreadsNumber, editionMediator);
        }

        /// <summary>
        /// The limit depends on the site kind; the value is lowered to the limit but never raised.
        /// Example: with limits 10 and 2, a value of 8 becomes 2 for a non-administered site and
        /// stays 2 if the address switches back.
        /// </summary>
        private void HandleMaxThreadValues(bool isAdmSite,
                                           int maxThreads,
                                           BrameVel.WinFormGui.EditionMediators.IEditionMediator editionMediator)
        {
            int maxThreadsEditionLimit = isAdmSite ? editionMediator.MaxThreadsAdmSites : editionMediator.MaxThreadsNonAdmSites;
            if (maxThreads > maxThreadsEditionLimit)
            {
                maxThreads = maxThreadsEditionLimit;
            }
            view.MaxThreadsMaximum = maxThreadsEditionLimit;
            view.MaxThreadsValue = maxThreads;
        }

        //should be public
        public void btnAdministeredSites_Click()
        {
            // Opens the administered-sites command; the address is re-evaluated afterwards because
            // the site list may have changed.
            TheApp.Instance.Commands.Invoke(CommandType.AdministeredSites, null, null,
                StartProjectFormController.StartMode.LoadProject, //mode doesn't matter
                null, null, null, -1, null);

            ReactOnAddressChanges();
        }
        #endregion Events

        #region Form
        //should be public
        public void NewCrawlForm_Load()
        {
            // Subscribes, then calls the handler directly so the current edition's limits apply
            // right away.
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            Instance_EditionChanged(this, null);

            var urls = new List<string>();

            //a) last used start urls
            var recentUrls = TheApp.Instance.AppState.UsedStartUrls;
            if (recentUrls != null)
            {
                urls.AddRange(recentUrls);
            }

            //b) adm sites (recent not filtered)
            var admSites = TheApp.Instance.AppState.AdministeredSites;
            if (admSites != null)
            {
                foreach (var s in admSites)
                {
                    // Base URLs are skipped when already present (case-sensitive match); the sort
                    // below then orders the whole list alphabetically, so recency order is not
                    // kept.
                    if (!urls.Contains(s.BaseUrl))
                    {
                        urls.Add(s.BaseUrl);
                    }
                }
            }

            urls.Sort();
            view.PopulateComboAddressWithUrls(urls);

            //Crawl Options
            var bots = BotIdentifier.KnownBots;
            var currentBot = BotIdentifier.Pigafetta;
            view.PopulateUserAgentCombo(bots, currentBot);

            // Specific and neutral cultures, ordered by name.
            IEnumerable<CultureInfo> cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.NeutralCultures)
                    .OrderBy((x) => { return x.Name; });
            view.PopulateAcceptLanguageCombo(cultures);

            view.PanelMiddleVisible = false;
            SetLinkOptionsText();
            view.ComboAddressSelect();

            // Enabled before the stored parameters are applied, so handlers can react to the
            // changes they cause.
            processEvents = true;
            if (crawlParamsInit != null)
            {
                SetCrawlParametersInUI(crawlParamsInit);
            }
        }
        #endregion Form

        #region Crawling Options Events

        //should be public
        public void chkCrawlSubDomains_CheckedChanged()
        {
            // Returns early while another handler, or load, is setting checkboxes.
            if (!processEvents)
            {
                return;
            }
            processEvents = false;

            if (view.CrawlSubDomainsChecked)
            {
                //fixed to true, if subdomains crawled
                view.CrawlOutsideOfStartFolderChecked = true;
                view.CrawlOutsideOfStartFolderEnabled = false;
            }
            else
            {
                view.CrawlOutsideOfStartFolderEnabled = true;
            }

            processEvents = true;
        }

        public void chkCrawlImages_CheckedChanged()
        {
            if (!processEvents)
            {
                return;
            }
            processEvents = false;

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

        //should be public
        public void txtAdditionalDisallowPaths_Enter()
        {
            // Expands the box on focus and brings it to the front so it overlays neighboring
            // controls; leaving restores the default height.
            view.AdditionalDisallowPathsBoxHeight = view.AdditionalDisallowPathsBoxSelectedHeight;
            view.AdditionalDisallowPaths_BringToFront();
            view.AdditionalDisallowPaths_Scrollbar(true);
        }

        //should be public
        public void txtAdditionalDisallowPaths_Leave()
        {
            view.AdditionalDisallowPathsBoxHeight = view.AdditionalDisallowPathsBoxDefaultHeight;
            view.AdditionalDisallowPaths_Scrollbar(false);
        }

        //should be public
        public void lnkCrawlOptions_LinkClicked()
        {
            view.SwitchPanelMiddleVisibility();
            SetLinkOptionsText();
        }

        private void SetLinkOptionsText()
        {
            // Called after each visibility change so the link offers the opposite action.
            view.LinkCrawlOptionsText = view.PanelMiddleVisible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
        }
        #endregion Crawling Options Events
    }
}
