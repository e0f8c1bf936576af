/*
 * Exposes every setting of the new-crawl dialog as a property, so the controller can fill the form
 * from saved parameters and read it back without touching controls. Many options come in pairs: a
 * Checked or Value property holds the user's choice, and an Enabled, Minimum or Maximum property
 * lets the controller bound or lock that choice. Authentication is handled as a unit through
 * GetAuthParams, SetAuthParamsInUI and AreAuthParamsInUIValid. The address, accept-language and
 * user-agent combos are filled through Populate calls, and the dialog result and closing are also
 * set through this interface, so the controller can decide when the dialog ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface INewCrawlFormView
    {
        /// <summary>
        /// Gets or sets the Adress text box Text Property
        /// </summary>
        String AddressText { get; set; }
        /// <summary>
        /// Gets or sets the session name Text Property
        /// </summary>
        String SessionNameText { get; set; }
        /// <summary>
        /// Gets or sets the check box override crawl rate check flag
        /// </summary>
        bool OverrideCrawlRateChecked { get; set; }
        /// <summary>
        /// Gets or sets the check box compression check flag
        /// </summary>
        bool UseCompressionChecked { get; set; }
        /// <summary>
        /// A plain read/write flag; unlike several options below, it has no Enabled property the
        /// controller could use to lock it.
        /// </summary>
        bool UseCookiesChecked { get; set; }
        /// <summary>
        /// Another flag with no Enabled counterpart.
        /// </summary>
        bool AddReferrerChecked { get; set; }
        /// <summary>
        /// The three TreatRobotsTxt flags are independent of each other: each covers one robots.txt
        /// case named by its property, and any combination can be set.
        /// </summary>
        bool TreatRobotsTxt4xxAs404Checked { get; set; }
        bool TreatRobotsTxtRed2RootAs404Checked { get; set; }
        bool TreatRobotsTxtRedCrossAs404Checked { get; set; }
        /// <summary>
        /// Read/write flag with no Enabled counterpart.
        /// </summary>
        bool DownloadNon200ContentsChecked { get; set; }
        /// <summary>
        /// Gets or sets the Crawl Rate Numeric up down value
        /// </summary>
        double CrawlRateValue { get; set; }
        /// <summary>
        /// Gets or sets the crawl rate minimum
        /// </summary>
        double CrawlRateMinimum { get; set; }
        /// <summary>
        /// Gets or sets the crawl rate enabled flag
        /// </summary>
        bool CrawlRateEnabled { get; set; }
        /// <summary>
        /// Gets or sets the panel maximum threads maximum
        /// </summary>
        int MaxThreadsMaximum { get; set; }
        /// <summary>
        /// Gets or sets the max threads numeric up down value
        /// </summary>
        int MaxThreadsValue { get; set; }
        /// <summary>
        /// Gets or sets the Maximum crawl depth going down from the first crawled document
        /// </summary>
        int MaxCrawlDepthValue { get; set; }
        /// <summary>
        /// Gets or sets the max download size value
        /// </summary>
        int MaxDownloadSizeValue { get; set; }
        /// <summary>
        /// Gets or sets the max redirects value
        /// </summary>
        int MaxRedirectsValue { get; set; }
        /// <summary>
        /// Gets or sets the max urls numeric up down value 
        /// </summary>
        int MaxUrlNumberMaximum { get; set; }
        /// <summary>
        /// Gets or sets the max Urls value Minimum value
        /// </summary>
        int MaxUrlNumberMinimum { get; set; }
        /// <summary>
        /// Gets or sets the max url numeric up down value
        /// </summary>
        int MaxUrlNumberValue { get; set; }
        /// <summary>
        /// Gets or sets the max url numeric up down step
        /// </summary>
        int UrlNumberIncrement { get; set; }
        /// <summary>
        /// Gets  a value indicating whether we crawl accross protocols
        /// </summary>
        bool CrossProtocolChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we crawl sub domains
        /// </summary>
        bool CrawlSubDomainsChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we crawl outside of start folder
        /// </summary>
        bool CrawlOutsideOfStartFolderChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we crawl outside of start folder enabled
        /// </summary>
        bool CrawlOutsideOfStartFolderEnabled { get; set; }
        /// <summary>
        /// Indicates whether the site is case insensitive
        /// </summary>
        bool CaseInsensitiveChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we crawl disalowed urls
        /// </summary>
        bool IgnoreDisallowChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we crawl disalowed urls enabled
        /// </summary>
        bool IgnoreDisallowEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we should Ignore links with rel no follow flags
        /// </summary>
        bool IgnoreNoFollowChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the ignore no follow flag is enabled
        /// </summary>
        bool IgnoreNoFollowEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether we should Ignore links with rel no follow flags
        /// </summary>
        bool IgnoreRelNoFollowChecked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the ignore no follow flag is enabled
        /// </summary>
        bool IgnoreRelNoFollowEnabled { get; set; }
        /// <summary>
        /// Gets or sets addition disallowed paths checked link Text
        /// </summary>
        string AdditionalDisallowPathsText { get; set; }
        /// <summary>
        /// Gets or sets the crawl external links checked flag
        /// </summary>
        bool CrawlExternalLinksChecked { get; set; }
        /// <summary>
        /// Gets or sets the Crawl images checked flag
        /// </summary>
        bool CrawlImagesChecked { get; set; }

        /// <summary>
        /// Gets or sets the store images checked flag
        /// </summary>
        bool StoreImagesChecked { get; set; }

        /// <summary>
        /// Gets or sets the StoreImages checkbox enabled flag
        /// </summary>
        bool StoreImagesEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the panel for adm site permissions is enabled.
        /// </summary>
        bool PanelAdmSitesOnlyEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the settings .net custom panel gets wider by fixing its right side.
        /// It switches the panel collapses and gets wider dynamically.
        /// </summary>
        bool PanelMiddleVisible { get;  set; }

        /// <summary>
        ///  Gets or sets the Additional Disallow paths text box height.
        /// </summary>
        int AdditionalDisallowPathsBoxHeight { get; set; }
        /// <summary>
        /// Gets the additional disallow paths default box height.
        /// </summary>
        int AdditionalDisallowPathsBoxDefaultHeight { get; }
        /// <summary>
        /// Gets the additional disallow paths long box height.
        /// </summary>
        int AdditionalDisallowPathsBoxSelectedHeight { get; }

        /// <summary>
        /// Works together with AdditionalDisallowPathsBoxHeight and the two fixed heights above it.
        /// The height can be set, but the default and selected heights are read-only, so the
        /// controller can only switch between values the view supplies.
        /// </summary>
        void AdditionalDisallowPaths_BringToFront();
        /// <summary>
        /// Makes the additional disallow paths scrollable.
        /// </summary>
        void AdditionalDisallowPaths_Scrollbar(bool useScrollbar);

        /// <summary>
        /// A string property carrying display text, unlike the Checked flags around it.
        /// </summary>
        String LinkCrawlOptionsText { get; set; }
        /// <summary>
        /// Holds a BotIdentifier, the same type that PopulateUserAgentCombo takes for its list and
        /// its default entry.
        /// </summary>
        BotIdentifier UserAgentBot { get; set; }

        /// <summary>
        /// Gets the auth parameters
        /// </summary>
        HttpAuthParams GetAuthParams();
        
        /// <summary>
        /// Gets or sets the accept language code
        /// </summary>
        string AcceptLanguageCode { get; set; }

        /// <summary>
        /// Sets the authorization parameters in UI
        /// </summary>
        void SetAuthParamsInUI(CrawlingSessionParameters crawlParams);
        /// <summary>
        /// Validate the inputs required to discover the authorization realm 
        /// </summary>
        bool AreAuthParamsInUIValid();
        /// <summary>
        /// Switches between showing and hiding the switchable panel
        /// It works exactly like a trigger on the far right of the panel
        /// </summary>
        void SwitchPanelMiddleVisibility();

        /// <summary>
        /// Enables or disables the authentication tab as a whole; checking its inputs is left to
        /// AreAuthParamsInUIValid.
        /// </summary>
        void EnableTabAuth(bool enable);

        /// <summary>
        /// Brings the authentication tab forward; it takes no argument.
        /// </summary>
        void SelectAuthTab();
        /// <summary>
        /// Displays a list of the previous urls in the address combo
        /// </summary>
        void PopulateComboAddressWithUrls(List<string> cmbUrls);
        /// <summary>
        /// Populates the Accept language combo with the accept language codes
        /// </summary>
        void PopulateAcceptLanguageCombo(IEnumerable<CultureInfo> cultures);

        /// <summary>
        /// Populates the user agent combo box
        /// </summary>
        void PopulateUserAgentCombo(List<BotIdentifier> botList, BotIdentifier defaultBot);

        /// <summary>
        /// Signals  the Address combo has been selected
        /// </summary>
        void ComboAddressSelect();

        /// <summary>
        /// Sets the Basic error Provider
        /// </summary>
        void SetErrorProvider(String errorMessage);

        /// <summary>
        /// The bool picks which dialog result the crawl button gets. SetDialogResultOK sets OK on
        /// the form and CloseDialog closes it, as three separate steps the controller calls in its
        /// own order.
        /// </summary>
        void SetCrawlButtonDialogResult(bool ok);
        void SetDialogResultOK();
        void CloseDialog();
        /// <summary>
        /// Passes the NewCrawlFormController to the view; this interface declares no getter for it,
        /// unlike ILongTaskFormView.
        /// </summary>
        void SetController(NewCrawlFormController controller);
    }
}
