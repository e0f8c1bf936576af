namespace BrameVel.WinFormGui.Persistence {
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.IO;
	using BrameVel.Spider.DB;
	using System.ComponentModel;
	using System.Drawing;
	using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.WinFormGui.AppServiceReference;
    using BrameVel.WinFormGui.Helpers;
    using BrameVel.BL.Sites;
	using BrameVel.BL.ConfigObjects;

    /// <summary>
    /// Holds the serializable application state
    /// </summary>
    public class AppState: State {
        /// <summary>
        /// Minimum value accepted for the maximum number of recent urls
        /// </summary>
        public const int MinMaxRecentUrls = 10;

        /// <summary>
        /// Default value for maximum number of recent urls
        /// </summary>
        public const int DefMaxRecentUrls = 50;

        /// <summary>
        /// Maximum value accepted for the maximum number of recent urls
        /// </summary>
        public const int MaxMaxRecentUrls = 100;

        /// <summary>
        /// Minimum value of crawl delay that UI agrees to recognize. The web server might take another value.
        /// </summary>
        public const int MinimumGCrawlDelayInMS = 500;

        /// <summary>
        /// Default value of crawldelay that the UI enforces.
        /// </summary>
        public const int DefaultSimulatedGCrawlDelayInMS = 333333;

        /// <summary>
        /// A single process-wide lock for reading and writing the state file, not one per instance.
        /// </summary>
        static readonly object staticLock = new object();

        /// <summary>
        /// Holds how many recent items (such as urls) to store (configurable)
        /// </summary>
        int maxRecentUrls = DefMaxRecentUrls;

        /// <summary>
        /// Holds the time simulated to pass between the requests that BrameVel is doing.
        /// This is done to mimic what search engines do in terms of not flooding the site
        /// with requests.
        /// </summary>
        int simulatedGCrawlDelayInMS = DefaultSimulatedGCrawlDelayInMS;

        int urlCriteriaUrlTooLongLimit = 90;

        int urlCriteriaUrlTooDeepLimit = 4;

        int urlCriteriaQsTooManyParamsLimit = 2;

        int urlCriteriaUrlTooManyTokensLimit = 16;

        int htmlCriteriaTitleMinChars = 30;

        int htmlCriteriaDescriptionMinChars = 50;

        int htmlCriteriaTitleMaxChars = 70;

        int htmlCriteriaDescriptionMaxChars = 150;

        int htmlCriteriaTitleMaxPixels = 592;

        int htmlCriteriaTitleMaxWords = 12;

        int perfCriteriaMaxPageSize = 50;

        int perfCriteriaMaxDownloadTime = 1000;

        int perfCriteriaMaxTtfb = 200;

        int perfCriteriaMaxViewStateSize = 1;

        int perfCriteriaImgNrLimit = 5;

        /// <summary>
        /// This field has no initializer, so it starts at 0. The same holds for both duplicate
        /// limits.
        /// </summary>
        int perfCriteriaNestedTablesLimit;

        int perfCriteriaDomDepthLimit = 20;

        int perfCriteriaDomElementLimit = 500;

        int perfCriteriaScriptsMoreThanLimit = 4;

        int perfCriteriaBlockingScriptsLimit = 1;

        int perfCriteriaDuplicateScriptsLimit;

        int perfCriteriaStylesMoreThanLimit = 4;

        int perfCriteriaBlockingStylesLimit = 1;

        int perfCriteriaDuplicateStylesLimit;

        public static Color DefMiniaturesFoldColor = System.Drawing.Color.Red;

        public static int MinMiniaturesMaxWidth = 400;

        public static int DefMiniaturesMaxWidth = 400;

        public static int MaxMiniaturesMaxWidth = 600;

        /// <summary>
        /// Only FoldColorSerializable persists this value. FoldColor itself is XmlIgnore.
        /// </summary>
        Color foldColor = DefMiniaturesFoldColor;

        int miniaturesMaxWidth = DefMiniaturesMaxWidth;

        private static object proxySettingsLocker = new object();

        ProxySettings proxySettings;

        private static object apiKeysLocker = new object();

        ApiKeyHolder apiKeys;

        /// <summary>
        /// Guards the lazy creation of the db access configuration
        /// </summary>
        private static object storageLocker = new object();

        /// <summary>
        /// The access to storage configuration
        /// </summary>
        DbAccessConfig storage;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppState"/> class.
        /// </summary>
        public AppState() {
            // These defaults apply to every new instance. CanAdvertiseProTrial is XmlIgnore, so
            // its value never comes from the XML file and is always true after construction.
            this.OpenStartPage = true;
            this.OpenLastProject = true;
            this.ShowLicenseFormAtStartup = true;
            // The project root is computed from DBBuilder each time an instance is built, and a
            // value read from the file replaces it.
            this.CustomProjectPath = DBBuilder.GetDbProjectsPath();
            this.CanAdvertiseProTrial = true;
            this.AnonymousTelemetryData = true;
        }

        #region Properties

        /// <summary>
        /// Gets or sets how many recent items (such as urls) to store 
        /// </summary>
        /// <value>The max recent urls.</value>
        public int MaxRecentUrls {
            get {
                return this.maxRecentUrls;
            }
            set {
                // Clamped to the range MinMaxRecentUrls to MaxMaxRecentUrls. For example 5 becomes
                // 10, 250 becomes 100 and 50 is kept.
                this.maxRecentUrls = value;
                //make sure there are no graphic issues with higher or lower values
                if (this.maxRecentUrls < MinMaxRecentUrls) {
                    this.maxRecentUrls = MinMaxRecentUrls;
                }
                if (this.maxRecentUrls > MaxMaxRecentUrls) {
                    this.maxRecentUrls = MaxMaxRecentUrls;
                }
            }
        }

        /// <summary>
        /// Gets or sets the used start urls
        /// </summary>
        /// <value>The used start urls.</value>
        public string[] UsedStartUrls { get; set; }

        /// <summary>
        /// Gets or sets the simulated crawl delay in MS (millisecond actual value)
        /// </summary>
        /// <value>The simulated G crawl delay in MS.</value>
        public int SimulatedGCrawlDelayInMS {
            get {
                return this.simulatedGCrawlDelayInMS;
            }
            set {
                // set with minimum value
                this.simulatedGCrawlDelayInMS = value;
                // Only a lower bound applies. For example 200 becomes 500, and any larger value is
                // kept as given.
                if (this.simulatedGCrawlDelayInMS < MinimumGCrawlDelayInMS) {
                    this.simulatedGCrawlDelayInMS = MinimumGCrawlDelayInMS;
                }
            }
        }

        /// <summary>
        /// Gets or sets the url criteria url too long limit.
        /// </summary>
        /// <value>The url criteria url too long limit.</value>
        public int UrlCriteriaUrlTooLongLimit {
            get {
                return this.urlCriteriaUrlTooLongLimit;
            }
            set {
                // Floor of 75 characters: 60 becomes 75, and the default of 90 is above the floor.
                this.urlCriteriaUrlTooLongLimit = Math.Max(value, 75);
            }
        }

        /// <summary>
        /// Gets or sets the url too deep limit.
        /// </summary>
        /// <value>The url too deep limit.</value>
        public int UrlCriteriaUrlTooDeepLimit {
            get {
                return this.urlCriteriaUrlTooDeepLimit;
            }
            set {
                // Floor of 1 level: 0 or any negative value becomes 1.
                this.urlCriteriaUrlTooDeepLimit = Math.Max(value, 1);
            }
        }

        /// <summary>
        /// Gets or sets the qs too many params limit.
        /// </summary>
        /// <value>The qs too many params limit.</value>
        public int UrlCriteriaQsTooManyParamsLimit {
            get {
                return this.urlCriteriaQsTooManyParamsLimit;
            }
            set {
                // Negative values become 0. Zero itself is allowed.
                this.urlCriteriaQsTooManyParamsLimit = Math.Max(value, 0);
            }
        }

        /// <summary>
        /// Gets or sets the url too many tokens limit.
        /// </summary>
        /// <value>The url too many tokens limit.</value>
        public int UrlCriteriaUrlTooManyTokensLimit {
            get {
                return this.urlCriteriaUrlTooManyTokensLimit;
            }
            set {
                // Floor of 8 tokens: 5 becomes 8.
                this.urlCriteriaUrlTooManyTokensLimit = Math.Max(value, 8);
            }
        }


        /// <summary>
        /// Gets or sets the HTML criteria title min chars.
        /// </summary>
        /// <value>The HTML criteria title min chars.</value>
        public int HtmlCriteriaTitleMinChars {
            get {
                return this.htmlCriteriaTitleMinChars;
            }
            set {
                // The min and max title floors are applied separately, and neither setter compares
                // against the other. A min of 80 with a max of 70 is stored unchanged.
                this.htmlCriteriaTitleMinChars = Math.Max(value, 25);
            }
        }

        /// <summary>
        /// Gets or sets the HTML criteria description min chars.
        /// </summary>
        /// <value>The HTML criteria description min chars.</value>
        public int HtmlCriteriaDescriptionMinChars {
            get {
                return this.htmlCriteriaDescriptionMinChars;
            }
            set {
                // Floor of 40. This is checked independently of HtmlCriteriaDescriptionMaxChars,
                // whose floor is 120.
                this.htmlCriteriaDescriptionMinChars = Math.Max(value, 40);
            }
        }

        /// <summary>
        /// Gets or sets the HTML criteria title max chars.
        /// </summary>
        /// <value>The HTML criteria title max chars.</value>
        public int HtmlCriteriaTitleMaxChars {
            get {
                return this.htmlCriteriaTitleMaxChars;
            }
            set {
                // Floor of 60: 50 becomes 60, and the default of 70 is kept.
                this.htmlCriteriaTitleMaxChars = Math.Max(value, 60);
            }
        }


        /// <summary>
        /// Gets or sets the HTML criteria description max chars.
        /// </summary>
        /// <value>The HTML criteria description max chars.</value>
        public int HtmlCriteriaDescriptionMaxChars {
            get {
                return this.htmlCriteriaDescriptionMaxChars;
            }
            set {
                // Floor of 120: 100 becomes 120.
                this.htmlCriteriaDescriptionMaxChars = Math.Max(value, 120);
            }
        }

        /// <summary>
        /// Gets or sets the HTML criteria title max pixels.
        /// </summary>
        /// <value>The HTML criteria title max pixels.</value>
        public int HtmlCriteriaTitleMaxPixels {
            get {
                return this.htmlCriteriaTitleMaxPixels;
            }
            set {
                // Floor of 480 pixels, below the default of 592.
                this.htmlCriteriaTitleMaxPixels = Math.Max(value, 480);
            }
        }

        /// <summary>
        /// Gets or sets the HTML criteria title max words.
        /// </summary>
        /// <value>The HTML criteria title max words.</value>
        public int HtmlCriteriaTitleMaxWords {
            get {
                return this.htmlCriteriaTitleMaxWords;
            }
            set {
                // Floor of 10 words, below the default of 12.
                this.htmlCriteriaTitleMaxWords = Math.Max(value, 10);
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria max page size.
        /// </summary>
        /// <value>The perf criteria max pageKB size.</value>
        public int PerfCriteriaMaxPageSize {
            get {
                return this.perfCriteriaMaxPageSize;
            }
            set {
                // Unlike the url and html criteria, the perf criteria are stored as given, so zero
                // or negative values pass through unchanged.
                this.perfCriteriaMaxPageSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria max time.
        /// </summary>
        /// <value>The perf criteria max time.</value>
        public int PerfCriteriaMaxDownloadTime {
            get {
                return this.perfCriteriaMaxDownloadTime;
            }
            set {
                this.perfCriteriaMaxDownloadTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria max TTFB.
        /// </summary>
        /// <value>The perf criteria max TTFB.</value>
        public int PerfCriteriaMaxTtfb {
            get {
                return this.perfCriteriaMaxTtfb;
            }
            set {
                this.perfCriteriaMaxTtfb = value;
            }
        }


        /// <summary>
        /// Gets or sets the criteria view state maximum size
        /// </summary>
        /// <value>The criteria view state maximum size.</value>
        public int PerfCriteriaMaxViewStateSize {
            get {
                return perfCriteriaMaxViewStateSize;
            }
            set {
                perfCriteriaMaxViewStateSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria img nr limit.
        /// </summary>
        /// <value>The perf criteria img nr limit.</value>
        public int PerfCriteriaImgNrLimit {
            get {
                return perfCriteriaImgNrLimit;
            }
            set {
                perfCriteriaImgNrLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria nested tables limit.
        /// </summary>
        /// <value>The perf criteria nested tables limit.</value>
        public int PerfCriteriaNestedTablesLimit {
            get {
                return this.perfCriteriaNestedTablesLimit;
            }
            set {
                this.perfCriteriaNestedTablesLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria dom depth limit.
        /// </summary>
        /// <value>The perf criteria dom depth limit.</value>
        public int PerfCriteriaDomDepthLimit {
            get {
                return this.perfCriteriaDomDepthLimit;
            }
            set {
                this.perfCriteriaDomDepthLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria dom element limit.
        /// </summary>
        /// <value>The perf criteria dom element limit.</value>
        public int PerfCriteriaDomElementLimit {
            get {
                return this.perfCriteriaDomElementLimit;
            }
            set {
                this.perfCriteriaDomElementLimit = value;
            }
        }


        /// <summary>
        /// Gets or sets the criteria scripts more than limit
        /// </summary>
        /// <value>The criteria scripts more than limit.</value>
        public int PerfCriteriaScriptsMoreThanLimit {
            get {
                return this.perfCriteriaScriptsMoreThanLimit;
            }
            set {
                this.perfCriteriaScriptsMoreThanLimit = value;
            }
        }


        /// <summary>
        /// Gets or sets the perf criteria blocking scripts limit.
        /// </summary>
        /// <value>The perf criteria blocking scripts limit.</value>
        public int PerfCriteriaBlockingScriptsLimit {
            get {
                return this.perfCriteriaBlockingScriptsLimit;
            }
            set {
                this.perfCriteriaBlockingScriptsLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the perf criteria duplicate scripts
        /// </summary>
        /// <value>The perf criteria duplicate scripts limit.</value>
        public int PerfCriteriaDuplicateScriptsLimit {
            get {
                return this.perfCriteriaDuplicateScriptsLimit;
            }
            set {
                this.perfCriteriaDuplicateScriptsLimit = value;
            }
        }


        /// <summary>
        /// Gets or sets the criteria styles more than limit
        /// </summary>
        /// <value>The criteria styles more than limit.</value>
        public int PerfCriteriaStylesMoreThanLimit {
            get {
                return this.perfCriteriaStylesMoreThanLimit;
            }
            set {
                this.perfCriteriaStylesMoreThanLimit = value;
            }
        }


        /// <summary>
        /// Gets or sets the perf criteria blocking styles limit.
        /// </summary>
        /// <value>The perf criteria blocking styles limit.</value>
        public int PerfCriteriaBlockingStylesLimit {
            get {
                return this.perfCriteriaBlockingStylesLimit;
            }
            set {
                this.perfCriteriaBlockingStylesLimit = value;
            }
        }


        /// <summary>
        /// Gets or sets the criteria duplicate styles limit
        /// </summary>
        /// <value>The perf criteria duplicate styles limit.</value>
        public int PerfCriteriaDuplicateStylesLimit {
            get {
                return this.perfCriteriaDuplicateStylesLimit;
            }
            set {
                this.perfCriteriaDuplicateStylesLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the fold color. This could have been opacity so it has a meaning like that in some context
        /// </summary>
        [XmlIgnore]
        public Color FoldColor {
            get {
                return this.foldColor;
            }
            set {
                this.foldColor = value;
            }
        }


        /// <summary>
        /// For serialization purposes in conjunction with FoldColor which is not
        /// XML Serializable on its own
        /// </summary>
        [XmlElement("FoldColor")]
        public string FoldColorSerializable {
            // The element is named "FoldColor", so the file keeps the name of the ignored Color
            // property. A named colour such as Red is written as "Red".
            get {
                // we loose transparency/Alpha in the process
                return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(this.foldColor);
            }
            set {
                // The string is parsed back with the same ColorConverter that wrote it.
                this.foldColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFrom(value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of the miniatures.
        /// </summary>
        /// <value>The maximum width of the miniatures.</value>
        public int MiniaturesMaxWidth {
            get {
                return this.miniaturesMaxWidth;
            }
            // Stored as given. MinMiniaturesMaxWidth and MaxMiniaturesMaxWidth are not applied
            // here.
            set {
                this.miniaturesMaxWidth = value;
            }
        }

        /// <summary>
        /// Holds the collection of supported administed sites
        /// </summary>
        public AdministeredSite[] AdministeredSites { get; set; }

        /// <summary>
        /// Gets or sets the last project applicaiton was opened in
        /// </summary>
        public string LastProject { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to open last project at start up
        /// </summary>
        /// <value><c>true</c> if [open last project]; otherwise, <c>false</c>.</value>
        public bool OpenLastProject { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to open the start page at startup
        /// </summary>
        /// <value><c>true</c> if [open start page]; otherwise, <c>false</c>.</value>
        public bool OpenStartPage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the help window opens at startup
        /// </summary>
        public bool ShowHelpAtStartup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user has been asked, on closing with help
        /// open, whether help should open at startup
        /// </summary>
        public bool HelpClosingShown { get; set; }

        /// <summary>
        /// Gets or sets the help window theme, "Modern" or "Vintage"
        /// </summary>
        public string HelpTheme { get; set; }

        /// <summary>
        /// Gets or sets the language that the application is saved in.
        /// </summary>
        /// <value>The language.</value>
        public string Language { get; set; }

        /// <summary>
        /// Holds the url post/postfixes that could have been defined by the user
        /// </summary>
        [XmlArray("UserUrlTags")]
        public List<string> UrlTags { get; set; }

        /// <summary>
        /// Holds the session ID tokens that could have been defined by the user
        /// </summary>
        [XmlArray("UserSessionIDs")]
        public List<string> SessionIDs { get; set; }

        /// <summary>
        /// Holds the simple URL parameters that could have been defined by the user
        /// </summary>
        [XmlArray("UserParameters")]
        public List<string> UserParameters { get; set; }

        /// <summary>
        /// Holds the user defined extensions that we would ignore when parsing
        /// </summary>
        [XmlArray("UserExtensions")]
        public List<string> UserExtensions { get; set; }

        /// <summary>
        /// Holds all the grids' columns positions for each grid
        /// </summary>
        /// <value>The grids.</value>
        [XmlArray("Grids")]
        public List<Grid> Grids { get; set; }

        /// <summary>
        /// Gets or sets the custom project path. Said path is the parent of all project directories. 
        /// <remarks>
        /// Each separate project gets a directory under this path
        /// </remarks>
        /// </summary>
        public string CustomProjectPath { get; set; }

        /// <summary>
        /// Gets or sets the export to sheet offer to open setting
        /// </summary>
        /// <value>The export to sheet offer to open.</value>
        public bool? ExportToSheetOfferToOpen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [context menu discovered] - if the application context was discovered then the 
        /// contextual menu won't be showed
        /// </summary>
        /// <value><c>true</c> if [context menu discovered]; otherwise, <c>false</c>.</value>
        public bool ContextMenuDiscovered { get; set; }

        /// <summary>
        /// Gets or sets the subscription.
        /// </summary>
        /// <value>The subscription.</value>
        public ProPaidSubscription Subscription { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show license form at startup].
        /// </summary>
        /// <value><c>true</c> if [show license form at startup]; otherwise, <c>false</c>.</value>
        public bool ShowLicenseFormAtStartup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [anonymous telemetry data] is sent to
        /// BrameVel
        /// </summary>
        /// <value><c>true</c> if [anonymous telemetry data]; otherwise, <c>false</c>.</value>
        public bool AnonymousTelemetryData { get; set; }

        /// <summary>
        /// Gets or sets the proxy settings.
        /// </summary>
        /// <value>The proxy settings.</value>
        public ProxySettings ProxySettings {
            // The getter creates an empty ProxySettings on first use, so it never returns null.
            // Assigning null makes the next read create a fresh one. The lock is static and shared
            // by all instances.
            get {
                lock (AppState.proxySettingsLocker)
                {
                    if (this.proxySettings == null)
                    {
                        this.proxySettings = new ProxySettings();
                    }
                    return this.proxySettings;
                }

            }
            set {
                lock (AppState.proxySettingsLocker)
                {
                    this.proxySettings = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the API keys - keep them in a collection so that we can extend for each site the back-ends contain
        /// </summary>
        public ApiKeyHolder ApiKeys {
            // The getter creates an empty holder on first use, so it never returns null. After
            // null is assigned, the next read creates a new, empty holder.
            get {
                lock (AppState.apiKeysLocker)
                {
                    if (this.apiKeys == null)
                    {
                        this.apiKeys = new ApiKeyHolder();
                    }
                    return this.apiKeys;
                }
            }
            set {
                this.apiKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [can advertise pro trial]
        /// </summary>
        /// <value><c>true</c> if [can advertise pro trial]; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool CanAdvertiseProTrial { get; set; }

        /// <summary>
        /// Gets or sets the access to storage configuration.
        /// </summary>
        /// <value>The access to storage configuration.</value>
        public DbAccessConfig Storage {
            get {
                lock (Persistence.AppState.storageLocker)
                {
                    // A file without a Storage element therefore means local Sqlite with no server
                    // configuration.
                    if (this.storage == null)
                    {
                        //This is created on any first access to it. 
                        this.storage = new DbAccessConfig()
                        {
                            DbType = DbAccessType.Sqlite,
                            ServerConfig = null
                        };
                    }
                    return this.storage;
                }
            }
            set {
                // set without locking
                this.storage = value;
            }
        }

        #endregion // properties

        #region Public Methods

        /// <summary>
        /// Saves this instance state
        /// </summary>
        public void Save() {
            // Save reads the apiKeys field, not the ApiKeys property, so a holder that was never
            // touched is neither created nor saved. The keys are saved before the XML file, inside
            // the same lock.
            var appStatePath = GetFilePath();
            lock (AppState.staticLock)
            {
                if (this.apiKeys != null)
                {
                    this.apiKeys.SaveCollection();
                }
                this.SaveToXml(appStatePath);
            }
        }

        /// <summary>
        /// Reads the persisted state of this type
        /// </summary>
        /// <returns></returns>
        public static AppState Read() {
            // Read and Save share one static lock, so their file access is serialised across every
            // AppState instance in the process. GetFilePath runs before the lock and may create
            // the directory.
            var appStatePath = GetFilePath();
            lock (AppState.staticLock)
            {
                AppState toReturn;
                if (File.Exists(appStatePath))
                {
                    // restore the app state
                    toReturn = (AppState)AppState.GetFromXml(appStatePath, typeof(AppState));
                    // Goes through the ApiKeys property, so a holder missing from the XML is
                    // created empty before LoadCollection runs on it.
                    toReturn.ApiKeys.LoadCollection();
                }
                else
                {
                    // save the state
                    toReturn = new AppState();
                    // Writing the defaults at once means the next Read finds a file and takes the
                    // deserialise branch.
                    toReturn.SaveToXml(appStatePath);
                }

                return toReturn;
            }
        }

        /// <summary>
        /// Gets the file path where the session state is stored
        /// </summary>
        /// <returns></returns>
        public static string GetFilePath() {
            // CreateDirectory does nothing when the folder already exists. It runs on every Save
            // and Read, so the XML file can always be written.
            var targetDir = DBBuilder.GetUserAppDataApplicationPath();
            Directory.CreateDirectory(targetDir);
            return Path.Combine(targetDir, "BrameVel.AppState.xml");
        }
        #endregion // public methods


    }
}
