/*
 * Collects a start address and crawl options in a dialog and turns them into a
 * CrawlingSessionParameters. The constructor fills the address list from recent start URLs and
 * administered sites, the user-agent list from the known bots and the language list from the
 * system cultures, then hides the options panel. Parameters passed to SetCrawlParameters are only
 * stored, and Load copies them into the controls. Each change of the address text re-checks
 * whether the host is local or an administered site, which unlocks the admin-only panel or resets
 * its options. Fetch validates the address and the authentication panel, puts the URL at the front
 * of the saved recent list and closes with OK, after which the caller reads GetCrawlParameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using BrameVel.BL;
using BrameVel.BL.Sites;
using BrameVel.Spider;
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class NewCrawlForm : Form
    {
        /// <summary>
        /// Held until Load, where SetCrawlParametersInUI copies it into the controls; while it is
        /// null the designer defaults stay.
        /// </summary>
        private CrawlingSessionParameters crawlParamsInit;
        /// <summary>
        /// False until Load and while chkCrawlSubDomains_CheckedChanged is running, so
        /// CheckedChanged events raised during construction or by the handler's own changes are
        /// ignored.
        /// </summary>
        private bool processEvents;
        /// <summary>
        /// Single-row height of the disallow-paths box, read right after InitializeComponent; Enter
        /// grows the box to six times this value and Leave restores it.
        /// </summary>
        private int txtAdditionalDisallowPathsRowHeight;

        public NewCrawlForm()
        {
            InitializeComponent();
            // Unsubscribed in Dispose; the direct call below applies the current edition's limits
            // without waiting for a change.
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            Instance_EditionChanged(this, EventArgs.Empty);// to hook controls' state
            txtAdditionalDisallowPathsRowHeight = txtAdditionalDisallowPaths.Height;

            // Recent start URLs come first, then each administered site's base URL that is not
            // already present; the merged list is sorted with the default string comparison before
            // filling the address combo.
            List<string> allItems = new List<string>();

            string[] recent = TheApp.Instance.AppState.UsedStartUrls;
            if (recent != null)
            {
                allItems.AddRange(recent);
            }

            AdministeredSite[] adms = TheApp.Instance.AppState.AdministeredSites;
            if (adms != null)
            {
                foreach (AdministeredSite adm in adms)
                {
                    if (!allItems.Contains(adm.BaseUrl))
                    {
                        allItems.Add(adm.BaseUrl);
                    }
                }
            }

            allItems.Sort();
            cmbAddress.Items.AddRange(allItems.ToArray());

            // Each item shows the friendly name and the agent string, and its Tag holds the
            // BotIdentifier that GetSelectedUserAgent and FindBotInCombo read back.
            List<MTGCComboBoxItem> items = new List<MTGCComboBoxItem>();
            foreach (BotIdentifier bot in BotIdentifier.KnownBots)
            {
                MTGCComboBoxItem item = new MTGCComboBoxItem(bot.FriendlyName, bot.BotAgent, "", "")
                    {
                        Tag = bot
                    };
                items.Add(item);
            }

            mCmbUserAgent.DataSource = null; // for MTGCCombobox control to work... what a poor software
            mCmbUserAgent.Items.Clear();
            mCmbUserAgent.Items.AddRange(items.ToArray());
            // FindBotInCombo returns -1 if Pigafetta is not among KnownBots, which leaves nothing
            // selected.
            mCmbUserAgent.SelectedIndex = FindBotInCombo(BotIdentifier.Pigafetta);

            List<MTGCComboBoxItem> languageItems = new List<MTGCComboBoxItem>();
            // A culture with an empty Name sorts before every other name, so the index 0 chosen
            // below is that entry when present, and GetSelectedAcceptLanguage turns it into null.
            var sortedCulture = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.NeutralCultures).OrderBy(x => x.Name);
            foreach (CultureInfo ci in sortedCulture)
            {
                string nativeNameOrEmpty = string.IsNullOrEmpty(ci.Name) ? string.Empty : ci.NativeName;
                MTGCComboBoxItem item = new MTGCComboBoxItem(ci.Name, nativeNameOrEmpty, "", "")
                {
                    Tag = ci
                };
                languageItems.Add(item);
            }

            mCmbAcceptLanguage.DataSource = null; // for MTGCCombobox control to work... what a poor software
            mCmbAcceptLanguage.Items.Clear();
            mCmbAcceptLanguage.Items.AddRange(languageItems.ToArray());
            mCmbAcceptLanguage.SelectedIndex = 0;

            // The options panel starts collapsed; the link caption is set to match, and the link
            // toggles it later.
            pnlMiddle.Visible = false;
            SetLinkOptionsText();
        }

        /// <summary>
        /// Maximum is set before Value so the edition default is checked against the new limit; the
        /// URL count is reset to the default, overwriting any value already entered. The
        /// authentication tab is enabled only if the edition allows HTTP authentication.
        /// </summary>
        private void Instance_EditionChanged(object sender, EventArgs e)
        {
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            nudMaxUrlNumber.Maximum = editionMediator.MaxUrlNumber;
            nudMaxUrlNumber.Value = editionMediator.DefaultUrlNumber;
            tabAuthentication.EnableTab(editionMediator.CanUseHTTPAuth);
        }

        /// <summary>
        /// Gets the user inputs in the form in a structure containing crawling parameter values.
        /// </summary>
        /// <returns>Crawling parameters chosen by user. Never null.</returns>
        public CrawlingSessionParameters GetCrawlParameters()
        {
            // BaseUri is null when the address is empty or invalid; btnFetch refuses to close with
            // OK in that case.
            string address = cmbAddress.Text;

            Uri baseUri = GetUriFromAddressString(address);
            HttpAuthParams authParams = pnlHttpAuth.GetAuthParams();

            // Several flags are inverted between the UI and the parameters (subdomains, start
            // folder, case). The Ignore* flags also need Enabled, which is false while
            // pnlAdmSitesOnly is disabled, so they only count for local or administered sites. An
            // empty session name becomes null.
            CrawlingSessionParameters result = new CrawlingSessionParameters
            {
                BaseUri = baseUri,

                OverrideCrawlDelay = chkOverrideCrawlRate.Checked,
                UseCompression = chkUseCompression.Checked,
                UseCookies = chkUseCookies.Checked,
                AddReferrer = chkAddReferrer.Checked,
                DownloadNonOKContent = chkDownloadNon200Contents.Checked,
                ForcedCrawlDelay = (double)nudCrawlRate.Value,
                MaximumCrawlDepth = (int)nudMaxCrawlDepth.Value,
                MaximumDownloadSizePerUrl = (int)nudMaxDownloadSize.Value,
                MaximumNumberOfRedirectsToFollow = (int)nudMaxRedirects.Value,
                MaximumNumberOfUrls = (int)nudMaxUrlNumber.Value,
                SessionName = txtSessionName.Text.Length == 0 ? null : txtSessionName.Text,
                CrossProtocol = chkCrossProtocol.Checked,
                SkipSubDomains = !chkCrawlSubDomains.Checked,
                NavigateWithinStartFolder = !chkCrawlOutsideOfStartFolder.Checked,
                CaseSensitive = !chkCaseInsensitive.Checked,
                BotIdentifier = GetSelectedUserAgent(),
                IgnoreDisallow = chkIgnoreDisallow.Enabled && chkIgnoreDisallow.Checked,
                IgnoreMetaNoFollow = chkIgnoreNoFollow.Enabled && chkIgnoreNoFollow.Checked,
                IgnoreRelNoFollow = chkIgnoreRelNoFollow.Enabled && chkIgnoreRelNoFollow.Checked,
                AdditionalDisallowPaths = CrawlingSessionParameters.GetAdditionalDisallowPaths(txtAdditionalDisallowPaths.Text),
                AcceptLanguage = GetSelectedAcceptLanguage(),

                AuthenticationUsage = authParams.AuthenticationUsage,
                UseBasicAuth = authParams.UseBasicAuth,
                UseDigestAuth = authParams.UseDigestAuth,
                UseNegotiate = authParams.UseNegotiate,

                TreatRobotsTxt4xxAs404 = chkTreatRobotsTxt4xxAs404.Checked,
                TreatRobotsTxtRed2RootAs404 = chkTreatRobotsTxtRed2RootAs404.Checked,
                TreatRobotsTxtRedCrossAs404 = chkTreatRobotsTxtRedCrossAs404.Checked
            };

            // Credentials are built for the base URI only when the edition allows authentication
            // and the panel chose a usage other than DoNotUse; otherwise CredentialCache stays
            // unset.
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            if (editionMediator.CanUseHTTPAuth && authParams.AuthenticationUsage != HttpAuthenticationUsage.DoNotUse)
            {
                result.CredentialCache = authParams.GetCredentialCache(result.BaseUri);
            }

            return result;
        }

        /// <summary>
        /// Only stores the object; it reaches the controls in NewCrawlForm_Load, so it should be
        /// called before the form is shown.
        /// </summary>
        public void SetCrawlParameters(CrawlingSessionParameters crawlParams)
        {
            this.crawlParamsInit = crawlParams;
        }

        /// <summary>
        /// Admin state decides whether the stored user agent and Ignore* flags are kept or replaced
        /// with defaults.
        /// </summary>
        private void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
        {
            if (crawlParams == null)
            {
                return;
            }

            Uri baseUri = crawlParams.BaseUri;

            bool isAdm = false;
            if (baseUri != null)
            {
                isAdm = IsAdmSite(baseUri);
            }

            pnlAdmSitesOnly.Enabled = isAdm;

            // Changing the address can raise TextChanged, which re-runs the admin check and resets
            // the override, crawl delay and admin-only fields; the lines after it then write the
            // stored values over those resets. The delay is set after the override checkbox
            // because that checkbox's handler zeroes it.
            cmbAddress.Text = baseUri != null ? baseUri.ToString() : string.Empty;
            chkOverrideCrawlRate.Checked = crawlParams.OverrideCrawlDelay;
            chkUseCompression.Checked = crawlParams.UseCompression;
            chkUseCookies.Checked = crawlParams.UseCookies;
            chkAddReferrer.Checked = crawlParams.AddReferrer;
            chkDownloadNon200Contents.Checked = crawlParams.DownloadNonOKContent;
            nudCrawlRate.Value = (decimal)crawlParams.ForcedCrawlDelay;
            nudMaxCrawlDepth.Value = crawlParams.MaximumCrawlDepth;
            nudMaxDownloadSize.Value = crawlParams.MaximumDownloadSizePerUrl;
            nudMaxRedirects.Value = crawlParams.MaximumNumberOfRedirectsToFollow;

            // Brings an out-of-range count back inside the picker's limits by writing into the
            // passed object: below Minimum (e.g. 0) becomes the edition default, above Maximum
            // (e.g. 200000 against 150000) becomes the edition maximum.
            if ((decimal)crawlParams.MaximumNumberOfUrls < nudMaxUrlNumber.Minimum)
            {
                IEditionMediator editionMediator = IocContainer.GetEditionMediator();
                crawlParams.MaximumNumberOfUrls = editionMediator.DefaultUrlNumber;
            }

            if ((decimal)crawlParams.MaximumNumberOfUrls > nudMaxUrlNumber.Maximum)
            {
                IEditionMediator editionMediator = IocContainer.GetEditionMediator();
                crawlParams.MaximumNumberOfUrls = editionMediator.MaxUrlNumber;
            }

            nudMaxUrlNumber.Value = crawlParams.MaximumNumberOfUrls;
            txtSessionName.Text = crawlParams.SessionName;
            chkCrossProtocol.Checked = crawlParams.CrossProtocol;
            chkCrawlSubDomains.Checked = !crawlParams.SkipSubDomains;
            chkCrawlOutsideOfStartFolder.Checked = !crawlParams.NavigateWithinStartFolder;

            // Applied here as well because chkCrawlSubDomains_CheckedChanged only runs when the
            // check state actually changes.
            if (chkCrawlSubDomains.Checked)
            {
                chkCrawlOutsideOfStartFolder.Checked = true;
                chkCrawlOutsideOfStartFolder.Enabled = false;
            }
            else
            {
                chkCrawlOutsideOfStartFolder.Enabled = true;
            }

            chkCaseInsensitive.Checked = !crawlParams.CaseSensitive;

            chkTreatRobotsTxt4xxAs404.Checked = crawlParams.TreatRobotsTxt4xxAs404;
            chkTreatRobotsTxtRed2RootAs404.Checked = crawlParams.TreatRobotsTxtRed2RootAs404;
            chkTreatRobotsTxtRedCrossAs404.Checked = crawlParams.TreatRobotsTxtRedCrossAs404;

            // Non-admin sites always get Pigafetta; an admin site's stored bot that is missing
            // from the combo also falls back to Pigafetta, and the index stays -1 only if
            // Pigafetta itself is missing.
            BotIdentifier userAgnt = isAdm && crawlParams.BotIdentifier != null ? crawlParams.BotIdentifier : BotIdentifier.Pigafetta;
            int index = FindBotInCombo(userAgnt);
            if (index == -1 && userAgnt != BotIdentifier.Pigafetta)
            {
                index = FindBotInCombo(BotIdentifier.Pigafetta);
            }

            mCmbUserAgent.SelectedIndex = index;

            chkIgnoreDisallow.Checked = isAdm && crawlParams.IgnoreDisallow;
            chkIgnoreNoFollow.Checked = isAdm && crawlParams.IgnoreMetaNoFollow;
            chkIgnoreRelNoFollow.Checked = isAdm && crawlParams.IgnoreRelNoFollow;
            txtAdditionalDisallowPaths.Text = CrawlingSessionParameters.GetAdditionalDisallowPathsMultiLine(crawlParams.AdditionalDisallowPaths);

            // A null language matches the empty-named culture entry; a name not in the list gives
            // -1.
            int indexAccLan = FindLanInCombo(crawlParams.AcceptLanguage);
            mCmbAcceptLanguage.SelectedIndex = indexAccLan;

            pnlHttpAuth.SetCrawlParametersInUI(crawlParams);
        }

        private BotIdentifier GetSelectedUserAgent()
        {
            MTGCComboBoxItem item = (MTGCComboBoxItem)mCmbUserAgent.Items[mCmbUserAgent.SelectedIndex];
            return (BotIdentifier)item.Tag;
        }

        /// <summary>
        /// Returns the culture name in lower case, e.g. "en-US" gives "en-us"; the empty-named
        /// entry gives null.
        /// </summary>
        private string GetSelectedAcceptLanguage()
        {
            MTGCComboBoxItem item = (MTGCComboBoxItem)mCmbAcceptLanguage.Items[mCmbAcceptLanguage.SelectedIndex];
            CultureInfo lan = (CultureInfo)item.Tag;
            if (string.IsNullOrEmpty(lan.Name))
            {
                return null;
            }

            return lan.Name.ToLowerInvariant();
        }

        public static Uri GetUriFromAddressString(string address)
        {
            if (address != null)
            {
                address = address.Trim();
            }

            if (string.IsNullOrEmpty(address))
            {
                return null;
            }

            if (address.Equals("about:blank"))
            {
                return null;
            }

            if (!address.StartsWith("http://") && !address.StartsWith("https://"))
            {
                address = "http://" + address;
            }

            try
            {
                // URL must be valid
                return new Uri(address);
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Either direction resets the delay to 0, and the delay picker is editable only while the
        /// override is checked.
        /// </summary>
        private void chkOverrideCrawlRate_CheckedChanged(object sender, EventArgs e)
        {
            bool enableWaitTime = chkOverrideCrawlRate.Checked;
            nudCrawlRate.Enabled = enableWaitTime;
            nudCrawlRate.Value = 0.0M;
        }

        /// <summary>
        /// On an invalid address or invalid authentication input the handler returns before setting
        /// the form's DialogResult and calling Close, so the dialog stays open; an auth failure
        /// also opens the options panel on the authentication tab.
        /// </summary>
        private void btnFetch_Click(object sender, EventArgs e)
        {
            string address = cmbAddress.Text;

            Uri url = GetUriFromAddressString(address);
            if (url == null)
            {
                errorProvider.SetIconPadding(cmbAddress, -30);
                errorProvider.SetError(cmbAddress, Strings.ValidationMessageInvalidUrl);

                btnFetch.DialogResult = DialogResult.None;
                return;
            }

            if (!pnlHttpAuth.ValidateUI())
            {
                tabControl.SelectedTab = tabAuthentication;
                btnFetch.DialogResult = DialogResult.None;

                if (!pnlMiddle.Visible)
                {
                    pnlMiddle.Visible = true;
                    SetLinkOptionsText();
                }

                return;
            }

            btnFetch.DialogResult = DialogResult.OK;

            AppState appState = TheApp.Instance.AppState;
            string[] usedStartUrls = appState.UsedStartUrls;

            int maxRecentUrls = appState.MaxRecentUrls;
            string crurl = url.ToString();

            // The new URL goes first, then the old entries except that URL, stopping once
            // MaxRecentUrls entries are held. With a limit of 3, old [a, b, c] and new b, the
            // result is [b, a, c]. The new URL is kept even if the limit is below 1.
            List<String> resultList = new List<String>();
            resultList.Insert(0, crurl);
            if (usedStartUrls != null)
            {
                foreach (string rec in usedStartUrls)
                {
                    if (rec == crurl)
                    {
                        continue;
                    }

                    if (resultList.Count >= maxRecentUrls)
                    {
                        break;
                    }

                    resultList.Add(rec);
                }
            }

            TheApp.Instance.AppState.UsedStartUrls = resultList.ToArray();
            TheApp.Instance.AppState.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Empty text clears the error, and a valid address also resets the icon padding to 0. The
        /// event is never cancelled, so focus can always leave the combo.
        /// </summary>
        private void cmbAddress_Validating(object sender, CancelEventArgs e)
        {
            string address = cmbAddress.Text;
            if (string.IsNullOrEmpty(address))
            {
                errorProvider.SetIconPadding(cmbAddress, -30);
                errorProvider.SetError(cmbAddress, null);

                return;
            }

            Uri url = GetUriFromAddressString(address);
            if (url == null)
            {
                errorProvider.SetIconPadding(cmbAddress, -30);
                errorProvider.SetError(cmbAddress, Strings.ValidationMessageInvalidUrl);

                return;
            }

            errorProvider.SetIconPadding(cmbAddress, 0);
            errorProvider.SetError(cmbAddress, null);
        }

        private void cmbAddress_TextChanged(object sender, EventArgs e)
        {
            EnableOrDisableOverrideCrawlRateCheckbox();
        }

        /// <summary>
        /// Runs on every text change. An admin address turns the crawl-rate override on. Any other
        /// address disables the admin panel, clears the override, drops the delay to its minimum,
        /// selects Pigafetta and clears ignore-disallow and the extra disallow paths. The nofollow
        /// checkboxes keep their state, but GetCrawlParameters ignores them while they are
        /// disabled.
        /// </summary>
        private void EnableOrDisableOverrideCrawlRateCheckbox()
        {
            string address = cmbAddress.Text;

            Uri baseUri = GetUriFromAddressString(address);
            bool isAdm = false;
            if (baseUri != null)
            {
                isAdm = IsAdmSite(baseUri);
            }

            pnlAdmSitesOnly.Enabled = isAdm;

            chkOverrideCrawlRate.Checked = isAdm;

            if (!isAdm)
            {
                chkOverrideCrawlRate.Checked = false;
                nudCrawlRate.Value = nudCrawlRate.Minimum;

                mCmbUserAgent.SelectedIndex = FindBotInCombo(BotIdentifier.Pigafetta);

                chkIgnoreDisallow.SetChecked(false);
                txtAdditionalDisallowPaths.SetText(string.Empty);
            }
        }

        /// <summary>
        /// Local host names and the validated administered hosts are both passed to
        /// IsAdmSiteHelper, which gives the answer.
        /// </summary>
        public static bool IsAdmSite(Uri baseUri)
        {
            string[] localHostsNames = IsAdmSiteHelper.GetLocalHostNames();
            Dictionary<string, string> validAdmHosts = GetDoubleCheckedAdmHosts();
            return IsAdmSiteHelper.IsAdmSite(baseUri, localHostsNames, validAdmHosts);
        }

        /// <summary>
        /// Keeps only sites whose check code is valid and that are not expired now. The dictionary
        /// serves as a case-insensitive set of host names, and repeated hosts collapse into one
        /// key.
        /// </summary>
        internal static Dictionary<string, string> GetDoubleCheckedAdmHosts()
        {
            AdministeredSite[] adms = TheApp.Instance.AppState.AdministeredSites;
            Dictionary<string, string> validAdmHosts = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            if (adms == null)
            {
                return validAdmHosts;
            }

            DateTime now = DateTime.Now;

            foreach (AdministeredSite adm in adms)
            {
                if (!adm.CheckCodeIsValid())
                {
                    continue;
                }

                if (adm.IsExpired(now))
                {
                    continue;
                }

                string host = new Uri(adm.BaseUrl).Host;
                validAdmHosts[host] = host;
            }

            return validAdmHosts;
        }

        /// <summary>
        /// Linear scan comparing with ==; returns the first matching index or -1.
        /// </summary>
        private int FindBotInCombo(BotIdentifier botIdentifier)
        {
            for (int i = 0; i < mCmbUserAgent.Items.Count; i++)
            {
                MTGCComboBoxItem item = (MTGCComboBoxItem)mCmbUserAgent.Items[i];
                BotIdentifier itemBot = (BotIdentifier)item.Tag;
                if (botIdentifier == itemBot)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Null is treated as empty so it finds the empty-named culture; the comparison ignores
        /// case, so "EN-us" matches "en-US".
        /// </summary>
        private int FindLanInCombo(string acceptLanguage)
        {
            if (acceptLanguage == null)
            {
                acceptLanguage = string.Empty;
            }

            for (int i = 0; i < mCmbAcceptLanguage.Items.Count; i++)
            {
                MTGCComboBoxItem item = (MTGCComboBoxItem)mCmbAcceptLanguage.Items[i];
                CultureInfo itemCulture = (CultureInfo)item.Tag;
                if (string.Compare(itemCulture.Name, acceptLanguage, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The dialog may have added, removed or expired sites, so the current address is checked
        /// again once it closes.
        /// </summary>
        private void btnAdministeredSites_Click(object sender, EventArgs e)
        {
            using (AdministeredSitesForm form = new AdministeredSitesForm())
            {
                form.ShowDialog(this);
            }

            EnableOrDisableOverrideCrawlRateCheckbox();
        }

        private void NewCrawlForm_Load(object sender, EventArgs e)
        {
            cmbAddress.Select();

            // Events are enabled before the stored parameters are applied, so setting the
            // subdomain checkbox there also runs its handler.
            processEvents = true;

            if (crawlParamsInit != null)
            {
                SetCrawlParametersInUI(crawlParamsInit);
            }
        }

        /// <summary>
        /// When subdomains are crawled, crawling outside the start folder is forced on and locked;
        /// unchecking only unlocks it and leaves its state as it is.
        /// </summary>
        private void chkCrawlSubDomains_CheckedChanged(object sender, EventArgs e)
        {
            if (!processEvents)
            {
                return;
            }

            processEvents = false;

            if (chkCrawlSubDomains.Checked)
            {
                chkCrawlOutsideOfStartFolder.Checked = true;
                chkCrawlOutsideOfStartFolder.Enabled = false;
            }
            else
            {
                chkCrawlOutsideOfStartFolder.Enabled = true;
            }

            processEvents = true;
        }

        private void chkCrawlOutsideOfStartFolder_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Expand the text box when entering it (so the user will see more data and can edit the text spanning on more lines).
        /// </summary>
        private void txtAdditionalDisallowPaths_Enter(object sender, EventArgs e)
        {
            // BringToFront lets the enlarged box draw over the sibling controls it now overlaps.
            txtAdditionalDisallowPaths.Height = txtAdditionalDisallowPathsRowHeight * 6;
            txtAdditionalDisallowPaths.BringToFront();
            txtAdditionalDisallowPaths.ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// Shrink the text box when exiting it.
        /// </summary>
        private void txtAdditionalDisallowPaths_Leave(object sender, EventArgs e)
        {
            txtAdditionalDisallowPaths.Height = txtAdditionalDisallowPathsRowHeight;
            txtAdditionalDisallowPaths.ScrollBars = ScrollBars.None;
        }

        /// <summary>
        /// Shows or hides the options panel; the caption is updated to match the new state.
        /// </summary>
        private void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pnlMiddle.Visible = !pnlMiddle.Visible;

            SetLinkOptionsText();
        }

        private void SetLinkOptionsText()
        {
            lnkCrawlOptions.Text = pnlMiddle.Visible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Removes the handler from the application-wide event, so later edition changes no
                // longer reach this disposed form.
                TheApp.Instance.EditionChanged -= Instance_EditionChanged;
            }

            base.Dispose(disposing);
        }
    }
}
