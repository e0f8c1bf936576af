/*
 * Acts as the view half of the new-crawl dialog. Each INewCrawlFormView property reads or writes
 * one control directly, and each UI event is passed unchanged to a NewCrawlFormController, where
 * the decisions are made. The controller arrives through SetController and must be set before the
 * form loads, because Load, address text changes, check changes and tab switches all call into it.
 * The user-agent and accept-language combos keep a BotIdentifier or CultureInfo in each item's
 * Tag, and the Find helpers turn those values back into indexes. HTTP authentication is passed on
 * to the embedded panel's own controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class NewCrawlForm : Form, INewCrawlFormView
    {
        /// <summary>
        /// Null until SetController runs. Every forwarding handler below dereferences it without a
        /// check, so an event raised earlier would throw.
        /// </summary>
        NewCrawlFormController controller;

        public NewCrawlForm()
        {
            InitializeComponent();
            // Reapplies the designer's Left alignment for the language drop-down. The next line
            // changes the user-agent drop-down from the designer's Left to Center.
            cmbAcceptLanguage.DropDownHorizontalAlignment = MultiColumnComboBox.DropDownAlignment.Left;
            cmbUserAgent.DropDownHorizontalAlignment = MultiColumnComboBox.DropDownAlignment.Center;
            ThemeManager.SetActionButtomTheme(btnFetch, ThemeManager.CurrentTheme.ActionButton);
            // Attached here, after InitializeComponent, so the designer's SelectedIndex = 0
            // assignment does not reach the controller while it is still null.
            tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
        }

        /// <summary>
        /// Sends only the new tab index. The controller decides what a tab switch means.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            controller.TabControl_SelectedIndexChanged(tabControl.SelectedIndex);
        }

        #region INewCrawlFormView

        public string AddressText
        {
            get
            {
                return cmbAddress.Text;
            }
            set
            {
                cmbAddress.Text = value;
            }
        }

        public string SessionNameText
        {
            get
            {
                return txtSessionName.Text;
            }
            set
            {
                txtSessionName.Text = value;
            }
        }

        public bool OverrideCrawlRateChecked
        {
            get
            {
                return chkOverrideCrawlRate.Checked;
            }
            set
            {
                chkOverrideCrawlRate.Checked = value;
            }
        }

        public bool UseCompressionChecked
        {
            get
            {
                return chkUseCompression.Checked;
            }
            set
            {
                chkUseCompression.Checked = value;
            }
        }

        public bool UseCookiesChecked
        {
            get
            {
                return chkUseCookies.Checked;
            }
            set
            {
                chkUseCookies.Checked = value;
            }
        }

        public bool AddReferrerChecked
        {
            get
            {
                return chkAddReferrer.Checked;
            }
            set
            {
                chkAddReferrer.Checked = value;
            }
        }

        public bool DownloadNon200ContentsChecked
        {
            get
            {
                return chkDownloadNon200Contents.Checked;
            }
            set
            {
                chkDownloadNon200Contents.Checked = value;
            }
        }

        /// <summary>
        /// The designer gives this picker a range of 0 to 30 with one decimal place, so values such
        /// as 2.5 convert to double without rounding surprises.
        /// </summary>
        public double CrawlRateValue
        {
            get
            {
                return (Double)nudCrawlRate.Value;
            }
            set
            {
                nudCrawlRate.Value = (Decimal)value;
            }
        }

        /// <summary>
        /// Lets the controller raise the lowest allowed crawl rate at run time. The designer's
        /// starting minimum is 0.
        /// </summary>
        public double CrawlRateMinimum
        {
            get
            {
                return (Double)nudCrawlRate.Minimum;
            }
            set
            {
                nudCrawlRate.Minimum = (Decimal)value;
            }
        }

        public bool CrawlRateEnabled
        {
            get
            {
                return nudCrawlRate.Enabled;
            }
            set
            {
                nudCrawlRate.Enabled = value;
            }
        }

        /// <summary>
        /// The designer's maximum is 5 threads with a minimum of 1. The controller may change the
        /// maximum, and the cast back to int drops any fraction.
        /// </summary>
        public int MaxThreadsMaximum
        {
            get
            {
                return (Int32)nudMaxThreads.Maximum;
            }
            set
            {
                nudMaxThreads.Maximum = (Decimal)value;
            }
        }

        public int MaxThreadsValue
        {
            get
            {
                return (int)nudMaxThreads.Value;
            }
            set
            {
                nudMaxThreads.Value = (Decimal)value;
            }
        }

        public int MaxCrawlDepthValue
        {
            get
            {
                return (int)nudMaxCrawlDepth.Value;
            }
            set
            {
                nudMaxCrawlDepth.Value = (Decimal)value;
            }
        }

        public int MaxDownloadSizeValue
        {
            get
            {
                return (int)nudMaxDownloadSize.Value;
            }
            set
            {
                nudMaxDownloadSize.Value = (Decimal)value;
            }
        }

        public int MaxRedirectsValue
        {
            get
            {
                return (int)nudMaxRedirects.Value;
            }
            set
            {
                nudMaxRedirects.Value = (Decimal)value;
            }
        }

        /// <summary>
        /// MaxUrlNumber limits start at 1 to 150000 in steps of 500, with 75000 as the default.
        /// These four properties let the controller replace them at run time.
        /// </summary>
        public int MaxUrlNumberMaximum
        {
            get
            {
                return (int)nudMaxUrlNumber.Maximum;
            }
            set
            {
                nudMaxUrlNumber.Maximum = (Decimal)value;
            }
        }

        public int MaxUrlNumberMinimum
        {
            get
            {
                return (int)nudMaxUrlNumber.Minimum;
            }
            set
            {
                nudMaxUrlNumber.Minimum = (Decimal)value;
            }
        }

        public int MaxUrlNumberValue
        {
            get
            {
                return (int)nudMaxUrlNumber.Value;
            }
            set
            {
                nudMaxUrlNumber.Value = (Decimal)value;
            }
        }

        /// <summary>
        /// Sets the step used by the URL-count picker's spin buttons, for example 500 in the
        /// designer.
        /// </summary>
        public int UrlNumberIncrement
        {
            get
            {
                return (int)nudMaxUrlNumber.Increment;
            }
            set
            {
                nudMaxUrlNumber.Increment = (Decimal)value;
            }
        }

        public bool CrossProtocolChecked
        {
            get
            {
                return chkCrossProtocol.Checked;
            }
            set
            {
                chkCrossProtocol.Checked = value;
            }
        }

        public bool CrawlSubDomainsChecked
        {
            get
            {
                return chkCrawlSubDomains.Checked;
            }
            set
            {
                chkCrawlSubDomains.Checked = value;
            }
        }

        public bool CrawlOutsideOfStartFolderChecked
        {
            get
            {
                return chkCrawlOutsideOfStartFolder.Checked;
            }
            set
            {
                chkCrawlOutsideOfStartFolder.Checked = value;
            }
        }

        /// <summary>
        /// Lets the controller grey out the start-folder option, for example in reaction to the
        /// sub-domain check handled in chkCrawlSubDomains_CheckedChanged.
        /// </summary>
        public bool CrawlOutsideOfStartFolderEnabled
        {
            get
            {
                return chkCrawlOutsideOfStartFolder.Enabled;
            }
            set
            {
                chkCrawlOutsideOfStartFolder.Enabled = value;
            }
        }

        public bool CaseInsensitiveChecked
        {
            get
            {
                return chkCaseInsensitive.Checked;
            }
            set
            {
                chkCaseInsensitive.Checked = value;
            }
        }

        public bool IgnoreDisallowChecked
        {
            get
            {
                return chkIgnoreDisallow.Checked;
            }
            set
            {
                chkIgnoreDisallow.Checked = value;
            }
        }

        public bool IgnoreDisallowEnabled
        {
            get
            {
                return chkIgnoreDisallow.Enabled;
            }
            set
            {
                chkIgnoreDisallow.Enabled = value;
            }
        }

        public bool IgnoreNoFollowChecked
        {
            get
            {
                return chkIgnoreNoFollow.Checked;
            }
            set
            {
                chkIgnoreNoFollow.Checked = value;
            }
        }

        public bool IgnoreNoFollowEnabled
        {
            get
            {
                return chkIgnoreNoFollow.Enabled;
            }
            set
            {
                chkIgnoreNoFollow.Enabled = value;
            }
        }

        public bool IgnoreRelNoFollowChecked
        {
            get
            {
                return chkIgnoreRelNoFollow.Checked;
            }
            set
            {
                chkIgnoreRelNoFollow.Checked = value;
            }
        }

        public bool IgnoreRelNoFollowEnabled
        {
            get
            {
                return chkIgnoreRelNoFollow.Enabled;
            }
            set
            {
                chkIgnoreRelNoFollow.Enabled = value;
            }
        }

        public string AdditionalDisallowPathsText
        {
            get
            {
                return txtAdditionalDisallowPaths.Text;
            }
            set
            {
                txtAdditionalDisallowPaths.Text = value;
            }
        }

        public bool TreatRobotsTxt4xxAs404Checked
        {
            get
            {
                return chkTreatRobotsTxt4xxAs404.Checked;
            }
            set
            {
                chkTreatRobotsTxt4xxAs404.Checked = value;
            }
        }

        public bool TreatRobotsTxtRed2RootAs404Checked
        {
            get
            {
                return chkTreatRobotsTxtRed2RootAs404.Checked;
            }
            set
            {
                chkTreatRobotsTxtRed2RootAs404.Checked = value;
            }
        }

        public bool TreatRobotsTxtRedCrossAs404Checked
        {
            get
            {
                return chkTreatRobotsTxtRedCrossAs404.Checked;
            }
            set
            {
                chkTreatRobotsTxtRedCrossAs404.Checked = value;
            }
        }

        public bool CrawlExternalLinksChecked
        {
            get
            {
                return chkCrawlExternalLinks.Checked;
            }
            set
            {
                chkCrawlExternalLinks.Checked = value;
            }
        }

        public bool CrawlImagesChecked
        {
            get
            {
                return chkCrawlImages.Checked;
            }
            set
            {
                chkCrawlImages.Checked = value;
            }
        }

        public bool StoreImagesChecked
        {
            get
            {
                return chkStoreImages.Checked;
            }
            set
            {
                chkStoreImages.Checked = value;
            }
        }

        public bool StoreImagesEnabled
        {
            get
            {
                return chkStoreImages.Enabled;
            }
            set
            {
                chkStoreImages.Enabled = value;
            }
        }

        /// <summary>
        /// Turns the user-agent, nofollow and disallow controls on or off as a group, because they
        /// all sit inside pnlAdmSitesOnly.
        /// </summary>
        public bool PanelAdmSitesOnlyEnabled
        {
            get
            {
                return pnlAdmSitesOnly.Enabled;
            }
            set
            {
                pnlAdmSitesOnly.Enabled = value;
            }
        }

        /// <summary>
        /// pnlMiddle holds the whole tab control, so hiding it collapses every settings tab at
        /// once.
        /// </summary>
        public bool PanelMiddleVisible
        {
            get
            {
                return pnlMiddle.Visible;
            }
            set
            {
                pnlMiddle.Visible = value;
            }
        }

        /// <summary>
        /// The controller switches this height between the default and selected values below as the
        /// box gains and loses focus.
        /// </summary>
        public int AdditionalDisallowPathsBoxHeight
        {
            get
            {
                return txtAdditionalDisallowPaths.Height;
            }
            set
            {
                txtAdditionalDisallowPaths.Height = value;
            }
        }

        /// <summary>
        /// Before Load this returns the field's starting value of 20. NewCrawlForm_Load then
        /// replaces it with the box's real laid-out height.
        /// </summary>
        public int AdditionalDisallowPathsBoxDefaultHeight
        {
            get
            {
                return minAdditionalDisallowPathsRowHeight;
            }
        }

        /// <summary>
        /// Three times the default height. For example, a measured height of 20 gives 60 pixels
        /// while the box is expanded.
        /// </summary>
        public int AdditionalDisallowPathsBoxSelectedHeight
        {
            get
            {
                return AdditionalDisallowPathsBoxDefaultHeight * 3;
            }
        }

        public void AdditionalDisallowPaths_BringToFront()
        {
            txtAdditionalDisallowPaths.BringToFront();
        }

        /// <summary>
        /// A vertical scrollbar is only useful while the box is expanded. Passing false removes it
        /// completely.
        /// </summary>
        public void AdditionalDisallowPaths_Scrollbar(Boolean useScrollbar)
        {
            txtAdditionalDisallowPaths.ScrollBars = useScrollbar ? ScrollBars.Vertical : ScrollBars.None;
        }

        public string LinkCrawlOptionsText
        {
            get
            {
                return lnkCrawlOptions.Text;
            }
            set
            {
                lnkCrawlOptions.Text = value;
            }
        }

        /// <summary>
        /// Reads the language as a lowercase culture name, or null for no language. Writes by
        /// looking the value up case-insensitively in the combo.
        /// </summary>
        public string AcceptLanguageCode
        {
            get
            {
                return GetSelectedAcceptLanguage();
            }
            set
            {
                // An unknown code gives -1, which clears the selection. The getter then returns
                // null.
                int index = FindLanInCombo(value);
                cmbAcceptLanguage.SelectedIndex = index;
            }
        }

        /// <summary>
        /// The getter returns Pigafetta when nothing is selected, so callers always receive a bot.
        /// </summary>
        public BotIdentifier UserAgentBot
        {
            get
            {
                return GetSelectedUserAgent();
            }
            set
            {
                BotIdentifier ident = value;
                int index = FindBotInCombo(ident);
                // An unlisted bot falls back to the Pigafetta entry. If Pigafetta is missing too,
                // the index stays -1 and the selection is cleared.
                if (index == -1 && (ident != BotIdentifier.Pigafetta))
                    index = FindBotInCombo(BotIdentifier.Pigafetta);
                cmbUserAgent.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Toggles whatever pnlMiddle shows right now, so repeated calls alternate between showing
        /// and hiding the settings tabs.
        /// </summary>
        public void SwitchPanelMiddleVisibility()
        {
            PanelMiddleVisible = !PanelMiddleVisible;
        }

        public void EnableTabAuth(bool enable)
        {
            tabAuthentication.EnableTab(enable);
        }

        #endregion // INewCrawlFormView

        /// <summary>
        /// Must be called before the form is shown, because the Load handler immediately calls
        /// controller.NewCrawlForm_Load.
        /// </summary>
        public void SetController(NewCrawlFormController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// The form holds no authentication state of its own. The HTTP auth panel's controller
        /// builds and fills the parameters.
        /// </summary>
        public HttpAuthParams GetAuthParams()
        {
            HttpAuthParams authParams = pnlHttpAuth.Controller.GetAuthParams();
            return authParams;
        }

        public void SetAuthParamsInUI(CrawlingSessionParameters crawlParams)
        {
            pnlHttpAuth.Controller.SetCrawlParametersInUI(crawlParams);
        }

        /// <summary>
        /// Reverses PopulateUserAgentCombo: the BotIdentifier comes back from the selected item's
        /// Tag.
        /// </summary>
        private BotIdentifier GetSelectedUserAgent()
        {
            int cmbIndex = cmbUserAgent.SelectedIndex;
            // No selection is mapped to Pigafetta, matching the fallback the UserAgentBot setter
            // uses.
            if (cmbIndex == -1)
                return BotIdentifier.Pigafetta;
            var item = cmbUserAgent.Items[cmbIndex] as MultiColumnComboBox.ComboBoxItem;
            return (BotIdentifier)item.Tag;
        }

        /// <summary>
        /// Reverses PopulateAcceptLanguageCombo, where each item's Tag is the CultureInfo it was
        /// built from.
        /// </summary>
        private string GetSelectedAcceptLanguage()
        {
            int cmbIndex = this.cmbAcceptLanguage.SelectedIndex;
            if (cmbIndex == -1)
                return null;
            var item = this.cmbAcceptLanguage.Items[cmbIndex] as MultiColumnComboBox.ComboBoxItem;
            CultureInfo cmbAcceptLanguage = (CultureInfo)item.Tag;
            // A culture with an empty Name, such as the invariant culture, is the blank entry and
            // means no Accept-Language. Any other culture is lowercased, so en-US becomes "en-us".
            if (String.IsNullOrEmpty(cmbAcceptLanguage.Name))
                return null;
            else
                return cmbAcceptLanguage.Name.ToLowerInvariant();
        }

        private void chkOverrideCrawlRate_CheckedChanged(object sender, EventArgs e)
        {
            controller.chkOverrideCrawlRate_CheckedChanged();
        }

        private void btnFetch_Click(object sender, EventArgs e)
        {
            controller.btnFetch_Click();
        }


        /// <summary>
        /// Returns the result of the auth panel's own validation. The controller can pair a false
        /// result with SelectAuthTab to show the problem.
        /// </summary>
        public bool AreAuthParamsInUIValid()
        {
            return pnlHttpAuth.ValidateUI();
        }

        public void CloseDialog()
        {
            Close();
        }

        /// <summary>
        /// On a dialog opened with ShowDialog, setting DialogResult closes it and returns OK to the
        /// caller.
        /// </summary>
        public void SetDialogResultOK()
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// btnFetch is the form's AcceptButton. With OK, pressing it (or Enter) ends a modal
        /// dialog. With None, the dialog stays open, so the controller can keep it up when input is
        /// invalid.
        /// </summary>
        public void SetCrawlButtonDialogResult(bool ok)
        {
            btnFetch.DialogResult = ok ? DialogResult.OK : DialogResult.None;
        }

        /// <summary>
        /// Switching tabs this way raises SelectedIndexChanged, so the controller is notified as it
        /// would be for a user click, unless the tab was already selected.
        /// </summary>
        public void SelectAuthTab()
        {
            tabControl.SelectedTab = tabAuthentication;
        }

        private void cmbAddress_Validating(object sender, CancelEventArgs e)
        {
            controller.cmbAddress_Validating();
        }

        /// <summary>
        /// An empty message removes the error icon from the address combo, as ErrorProvider does
        /// for any control.
        /// </summary>
        public void SetErrorProvider(string errorMessage)
        {
            // Negative padding places the icon 30 pixels back over the combo's right edge instead
            // of beside it.
            errorProvider.SetIconPadding(cmbAddress, -30);
            errorProvider.SetError(cmbAddress, errorMessage);
        }

        /// <summary>
        /// Fires for typing, for item selection and for AddressText assignments, so the controller
        /// re-evaluates the address on every change.
        /// </summary>
        private void cmbAddress_TextChanged(object sender, EventArgs e)
        {
            controller.ReactOnAddressChanges();
        }

        /// <summary>
        /// Linear search comparing each item's Tag with the requested BotIdentifier. Returns the
        /// first match, or -1 if none matches or the combo is empty.
        /// </summary>
        private int FindBotInCombo(BotIdentifier botIdentifier)
        {
            int count = cmbUserAgent.Items.Count;
            for (int i = 0; i < count; i++)
            {
                var comboItem = cmbUserAgent.Items[i] as MultiColumnComboBox.ComboBoxItem;
                BotIdentifier comboBotIdentifier = (BotIdentifier)comboItem.Tag;
                if (botIdentifier == comboBotIdentifier)
                        return i;
            }
            return -1;
        }

        /// <summary>
        /// Matches a culture name to a combo index, or returns -1 when nothing matches.
        /// </summary>
        private int FindLanInCombo(string acceptLanguage)
        {
            // Treating null as empty lets a null code select the blank entry, whose CultureInfo
            // has an empty Name. This mirrors GetSelectedAcceptLanguage returning null for that
            // entry.
            if (acceptLanguage == null)
                acceptLanguage = String.Empty;
            int count = cmbAcceptLanguage.Items.Count;
            for (int i = 0; i < count; i++)
            {
                var comboItem = cmbAcceptLanguage.Items[i] as MultiColumnComboBox.ComboBoxItem;
                CultureInfo comboLanguage = (CultureInfo)comboItem.Tag;
                // Case is ignored, so the lowercase "en-us" from the getter finds the item named
                // "en-US" and the value round-trips.
                if (String.Compare(comboLanguage.Name, acceptLanguage, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return i;
            }
            return -1;
        }

        private void btnAdministeredSites_Click(object sender, EventArgs e)
        {
            controller.btnAdministeredSites_Click();
        }

        /// <summary>
        /// Runs after the layout is created, so the text box height is the real laid-out value
        /// rather than the field's starting value.
        /// </summary>
        private void NewCrawlForm_Load(object sender, EventArgs e)
        {
            // Captured before calling the controller, so any height logic it runs on load already
            // uses the measured default.
            minAdditionalDisallowPathsRowHeight = txtAdditionalDisallowPaths.Height;
            controller.NewCrawlForm_Load();
        }

        public void ComboAddressSelect()
        {
            cmbAddress.Select();
        }

        /// <summary>
        /// Rebuilds the list from scratch each time, so repeated calls do not duplicate entries.
        /// </summary>
        public void PopulateUserAgentCombo(List<BotIdentifier> botList, BotIdentifier defaultBot)
        {
            cmbUserAgent.ClearItems();
            foreach (BotIdentifier item in botList)
            {
                var comboItem = new MultiColumnComboBox.ComboBoxItem()
                {
                    Column1 = item.FriendlyName,
                    Column2 = item.BotAgent,
                    Tag = item,
                };
                // Measures both column texts in the combo's own font and passes the pixel widths
                // to AddItem together with the item.
                int namePx = TextRenderer.MeasureText(item.FriendlyName, cmbUserAgent.Font).Width;
                int agentPx = TextRenderer.MeasureText(item.BotAgent, cmbUserAgent.Font).Width;
                cmbUserAgent.AddItem(namePx, agentPx, comboItem);
            }
            // If defaultBot is not in botList, the index is -1 and nothing is selected.
            // UserAgentBot then reports Pigafetta.
            cmbUserAgent.SelectedIndex = FindBotInCombo(defaultBot);
        }

        /// <summary>
        /// Like PopulateUserAgentCombo, this clears the combo, adds one item per culture with its
        /// CultureInfo in Tag, and then selects the first entry.
        /// </summary>
        public void PopulateAcceptLanguageCombo(IEnumerable<CultureInfo> cultures)
        {
            cmbAcceptLanguage.ClearItems();
            foreach (CultureInfo item in cultures)
            {
                var comboItem = new MultiColumnComboBox.ComboBoxItem();
                comboItem.Tag = item;
                // A culture with an empty Name gets blank columns and becomes the entry meaning no
                // Accept-Language header value.
                if (String.IsNullOrEmpty(item.Name))
                {
                    comboItem.Column1 = String.Empty;
                    comboItem.Column2 = String.Empty;
                }
                else
                {
                    comboItem.Column1 = item.Name;
                    comboItem.Column2 = item.NativeName;
                }
                int namePx = TextRenderer.MeasureText(item.Name, cmbAcceptLanguage.Font).Width;
                int agentPx = TextRenderer.MeasureText(item.NativeName, cmbAcceptLanguage.Font).Width;
                cmbAcceptLanguage.AddItem(namePx, agentPx, comboItem);
            }
            // Select the first item for selection.
            cmbAcceptLanguage.SelectedIndex = 0;
        }

        /// <summary>
        /// Appends without clearing first. cmbAddress takes its autocomplete suggestions from its
        /// own items, so these URLs become the typing suggestions.
        /// </summary>
        public void PopulateComboAddressWithUrls(List<string> cmbUrls)
        {
            cmbAddress.Items.AddRange(cmbUrls.ToArray());
        }

        /// <summary>
        /// The controller reacts to the sub-domain choice, for example by changing
        /// CrawlOutsideOfStartFolderEnabled.
        /// </summary>
        private void chkCrawlSubDomains_CheckedChanged(object sender, EventArgs e)
        {
            controller.chkCrawlSubDomains_CheckedChanged();
        }

        private void chkCrawlOutsideOfStartFolder_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkCrawlImages_CheckedChanged(object sender, EventArgs e)
        {
            controller.chkCrawlImages_CheckedChanged();
        }

        private void txtAdditionalDisallowPaths_Enter(object sender, EventArgs e)
        {
            controller.txtAdditionalDisallowPaths_Enter();
        }

        private void txtAdditionalDisallowPaths_Leave(object sender, EventArgs e)
        {
            controller.txtAdditionalDisallowPaths_Leave();
        }

        private void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            controller.lnkCrawlOptions_LinkClicked();
        }
    }
}
