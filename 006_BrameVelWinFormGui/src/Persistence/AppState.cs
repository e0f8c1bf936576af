using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using BrameVel.Spider.DB;
using BrameVel.BL.Sites;
using BrameVel.BL.Collections;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.Persistence
{
    /// <summary>
    /// This class encapsulates aspects of the application general state.
    /// </summary>
    public class AppState : State
    {
        /// <summary>
        /// Shared by Save and Read so that, within one process, the state file is never written and
        /// read at the same time.
        /// </summary>
        static readonly object staticLock = new object();

        public static Color DefMiniaturesFoldColor = Color.Red;

        public const int MinMaxRecentUrls = 10;
        public const int DefMaxRecentUrls = 50;
        public const int MaxMaxRecentUrls = 100;

        /// <summary>
        /// SimulatedGCrawlDelayInMS never goes below this floor. Setting 100, for example, stores
        /// 500.
        /// </summary>
        public const int MinimumGCrawlDelayInMS = 500; // this is the minimum theoretical delay that can be simulated
        public const int DefaultSimulatedGCrawlDelayInMS = 333333; // this is the recommended default value (theoretically)

        public static int MinMiniaturesMaxWidth = 400;
        public static int DefMiniaturesMaxWidth = 400;
        public static int MaxMiniaturesMaxWidth = 600;

        /// <summary>
        /// XmlSerializer runs the constructor and these initialisers before it applies the file's
        /// values. Any element missing from the file therefore keeps the default shown here.
        /// </summary>
        int maxRecentUrls = Persistence.AppState.DefMaxRecentUrls;
        int simulatedGCrawlDelayInMS = DefaultSimulatedGCrawlDelayInMS;

        int urlCriteriaUrlTooLongLimit = 90;
        int urlCriteriaUrlTooDeepLimit = 4;
        int urlCriteriaQsTooManyParamsLimit = 2;
        int urlCriteriaUrlTooManyTokensLimit = 16;

        int htmlCriteriaTitleMinChars = 30;
        int htmlCriteriaDescriptionMinChars = 50;

        int htmlCriteriaTitleMaxChars = 70;
        int htmlCriteriaDescriptionMaxChars = 150;

        int htmlCriteriaTitleMaxPixels = 600;
        int htmlCriteriaTitleMaxWords = 12;

        /// <summary>
        /// The perf limits below are stored exactly as given, with no floor, unlike the URL and
        /// HTML limits above.
        /// </summary>
        int perfCriteriaMaxPageSize = 50; // in Kilobytes
        int perfCriteriaMaxDownloadTime = 1000; // in milliseconds
        int perfCriteriaMaxTtfb = 200; // in milliseconds

        int perfCriteriaMaxViewStateSize = 1; // in KB
        int perfCriteriaImgNrLimit = 5;
        /// <summary>
        /// This field has no initialiser, so it starts at 0 until it is set.
        /// </summary>
        int perfCriteriaNestedTablesLimit;
        int perfCriteriaDomDepthLimit = 20;
        int perfCriteriaDomElementLimit = 500;

        int perfCriteriaScriptsMoreThanLimit = 4;
        int perfCriteriaBlockingScriptsLimit = 1;
        int perfCriteriaDuplicateScriptsLimit;

        int perfCriteriaStylesMoreThanLimit = 4;
        int perfCriteriaBlockingStylesLimit = 0;
        int perfCriteriaDuplicateStylesLimit;

        /// <summary>
        /// This is the only field behind FoldColor. FoldColorSerializable reads and writes it too.
        /// </summary>
        Color foldColor = DefMiniaturesFoldColor;

        int miniaturesMaxWidth = DefMiniaturesMaxWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppState"/> class.
        /// </summary>
        public AppState()
        {
            this.OpenStartPage = true;
            this.OpenLastProject = true;
            this.ShowLicenseFormAtStartup = true;
            this.CustomProjectPath = DBBuilder.GetDbProjectsPath();
            this.CanAdvertiseProTrial = true;
            this.AnonymousTelemetryData = true;
        }

        /// <summary>
        /// Gets or sets the maximum number of recent URLs.
        /// </summary>
        public int MaxRecentUrls
        {
            get { return this.maxRecentUrls; }
            // The value is clamped to MinMaxRecentUrls..MaxMaxRecentUrls. This also applies to
            // values loaded from the file, because XmlSerializer goes through this setter. For
            // example, 5 becomes 10 and 250 becomes 100.
            set
            {
                this.maxRecentUrls = value;
                
                if(this.maxRecentUrls < Persistence.AppState.MinMaxRecentUrls)
                    this.maxRecentUrls = Persistence.AppState.MinMaxRecentUrls;
                if(this.maxRecentUrls > Persistence.AppState.MaxMaxRecentUrls)
                    this.maxRecentUrls = Persistence.AppState.MaxMaxRecentUrls;
            }
        }

        public string[] UsedStartUrls { get; set; }

        public int SimulatedGCrawlDelayInMS
        {
            get { return this.simulatedGCrawlDelayInMS; }
            set
            {
                this.simulatedGCrawlDelayInMS = value;

                if(this.simulatedGCrawlDelayInMS < Persistence.AppState.MinimumGCrawlDelayInMS)
                    this.simulatedGCrawlDelayInMS = Persistence.AppState.MinimumGCrawlDelayInMS;
            }
        }

        public int UrlCriteriaUrlTooLongLimit
        {
            get { return this.urlCriteriaUrlTooLongLimit; }
            // Each URL and HTML setter below clamps its value to a fixed minimum. Math.Max keeps
            // the larger value, so setting 60 here stores 75. A too-small value read from the file
            // is raised in the same way.
            set { this.urlCriteriaUrlTooLongLimit = Math.Max(value, 75); }
        }

        public int UrlCriteriaUrlTooDeepLimit
        {
            get { return this.urlCriteriaUrlTooDeepLimit; }
            set { this.urlCriteriaUrlTooDeepLimit = Math.Max(value, 1); }
        }

        public int UrlCriteriaQsTooManyParamsLimit
        {
            get { return this.urlCriteriaQsTooManyParamsLimit; }
            // A floor of 0 allows a limit of zero parameters but rejects negative values.
            set { this.urlCriteriaQsTooManyParamsLimit = Math.Max(value, 0); }
        }

        public int UrlCriteriaUrlTooManyTokensLimit
        {
            get { return this.urlCriteriaUrlTooManyTokensLimit; }
            set { this.urlCriteriaUrlTooManyTokensLimit = Math.Max(value, 8); }
        }

        public int HtmlCriteriaTitleMinChars
        {
            get { return this.htmlCriteriaTitleMinChars; }
            set { this.htmlCriteriaTitleMinChars = Math.Max(value, 25); }
        }

        public int HtmlCriteriaDescriptionMinChars
        {
            get { return this.htmlCriteriaDescriptionMinChars; }
            set { this.htmlCriteriaDescriptionMinChars = Math.Max(value, 40); }
        }

        public int HtmlCriteriaTitleMaxChars
        {
            get { return this.htmlCriteriaTitleMaxChars; }
            set { this.htmlCriteriaTitleMaxChars = Math.Max(value, 60); }
        }

        public int HtmlCriteriaDescriptionMaxChars
        {
            get { return this.htmlCriteriaDescriptionMaxChars; }
            set { this.htmlCriteriaDescriptionMaxChars = Math.Max(value, 120); }
        }

        public int HtmlCriteriaTitleMaxPixels
        {
            get { return this.htmlCriteriaTitleMaxPixels; }
            set { this.htmlCriteriaTitleMaxPixels = Math.Max(value, 480); }
        }

        public int HtmlCriteriaTitleMaxWords
        {
            get { return this.htmlCriteriaTitleMaxWords; }
            // The floor for this setter is the MinMaxRecentUrls constant, currently 10. Changing
            // that constant also changes this minimum.
            set { this.htmlCriteriaTitleMaxWords = Math.Max(value, Persistence.AppState.MinMaxRecentUrls); }
        }

        public int PerfCriteriaMaxPageSize
        {
            get { return this.perfCriteriaMaxPageSize; }
            set { this.perfCriteriaMaxPageSize = value; }
        }

        public int PerfCriteriaMaxDownloadTime
        {
            get { return this.perfCriteriaMaxDownloadTime; }
            set { this.perfCriteriaMaxDownloadTime = value; }
        }

        public int PerfCriteriaMaxTtfb
        {
            get { return this.perfCriteriaMaxTtfb; }
            set { this.perfCriteriaMaxTtfb = value; }
        }

        public int PerfCriteriaMaxViewStateSize
        {
            get { return this.perfCriteriaMaxViewStateSize; }
            set { this.perfCriteriaMaxViewStateSize = value; }
        }

        public int PerfCriteriaImgNrLimit
        {
            get { return this.perfCriteriaImgNrLimit; }
            set { this.perfCriteriaImgNrLimit = value; }
        }

        public int PerfCriteriaNestedTablesLimit
        {
            get { return this.perfCriteriaNestedTablesLimit; }
            set { this.perfCriteriaNestedTablesLimit = value; }
        }

        public int PerfCriteriaDomDepthLimit
        {
            get { return this.perfCriteriaDomDepthLimit; }
            set { this.perfCriteriaDomDepthLimit = value; }
        }

        public int PerfCriteriaDomElementLimit
        {
            get { return this.perfCriteriaDomElementLimit; }
            set { this.perfCriteriaDomElementLimit = value; }
        }

        public int PerfCriteriaScriptsMoreThanLimit
        {
            get { return this.perfCriteriaScriptsMoreThanLimit; }
            set { this.perfCriteriaScriptsMoreThanLimit = value; }
        }

        public int PerfCriteriaBlockingScriptsLimit
        {
            get { return this.perfCriteriaBlockingScriptsLimit; }
            set { this.perfCriteriaBlockingScriptsLimit = value; }
        }

        public int PerfCriteriaDuplicateScriptsLimit
        {
            get { return this.perfCriteriaDuplicateScriptsLimit; }
            set { this.perfCriteriaDuplicateScriptsLimit = value; }
        }

        public int PerfCriteriaStylesMoreThanLimit
        {
            get { return this.perfCriteriaStylesMoreThanLimit; }
            set { this.perfCriteriaStylesMoreThanLimit = value; }
        }

        public int PerfCriteriaBlockingStylesLimit
        {
            get { return this.perfCriteriaBlockingStylesLimit; }
            set { this.perfCriteriaBlockingStylesLimit = value; }
        }

        public int PerfCriteriaDuplicateStylesLimit
        {
            get { return this.perfCriteriaDuplicateStylesLimit; }
            set { this.perfCriteriaDuplicateStylesLimit = value; }
        }

        /// <summary>
        /// XmlSerializer cannot write a Color directly, so this property is skipped.
        /// FoldColorSerializable is persisted in its place.
        /// </summary>
        [XmlIgnore]
        public Color FoldColor
        {
            get { return this.foldColor; }
            set { this.foldColor = value; }
        }

        /// <summary>
        /// The colour is stored under the "FoldColor" element as the string form from the Color
        /// TypeConverter, for example "Red". On load, the string is converted back through the same
        /// converter.
        /// </summary>
        [XmlElement("FoldColor")]
        public String FoldColorSerializable
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(this.foldColor); }
            set { this.foldColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFrom(value); }
        }

        public int MiniaturesMaxWidth
        {
            get { return this.miniaturesMaxWidth; }
            set { this.miniaturesMaxWidth = value; }
        }

        /// <summary>
        /// Gets or sets the administered sites.
        /// </summary>
        /// <value>The administered sites.</value>
        public AdministeredSite[] AdministeredSites { get; set; }

        /// <summary>
        /// Gets or sets the last project.
        /// </summary>
        /// <value>The last project.</value>
        public string LastProject { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [open last project].
        /// </summary>
        /// <value><c>true</c> if [open last project]; otherwise, <c>false</c>.</value>
        public bool OpenLastProject { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [open start page].
        /// </summary>
        /// <value><c>true</c> if [open start page]; otherwise, <c>false</c>.</value>
        public bool OpenStartPage { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the URL tags cache.
        /// </summary>
        [XmlArray("UserUrlTags")]    // Necessary to specify since the nested collection is not accessible to XmlSerializer.
        public List<string> UrlTags { get; set; }

        /// <summary>
        /// Gets or sets the session ID cache.
        /// </summary>
        /// <value>The session ID cache.</value>
        [XmlArray("UserSessionIDs")] // Necessary to specify since the nested collection is not accessible to XmlSerializer.
        public List<string> SessionIDs { get; set; }

        /// <summary>
        /// The element name is fixed so that the XML stays the same if the property is renamed.
        /// </summary>
        [XmlArray("UserParameters")] // Necessary to specify since the nested collection is not accessible to XmlSerializer.
        public List<string> UserParameters { get; set; }

        [XmlArray("UserExtensions")] // Necessary to specify since the nested collection is not accessible to XmlSerializer.
        public List<string> UserExtensions { get; set; }

        /// <summary>
        /// Gets or sets a list of user defined grid column layouts.
        /// </summary>
        [XmlArray("Grids")] // Necessary to specify since the nested collection is not accessible to XmlSerializer.
        public List<Grid> Grids { get; set; }

        /// <summary>
        /// Gets or sets a CustomProjectPath.
        /// </summary>
        public string CustomProjectPath { get; set; }

        /// <summary>
        /// Gets or sets a ContextMenuDiscovered.
        /// </summary>
        public bool ContextMenuDiscovered { get; set; }

        /// <summary>
        /// Gets or sets a Subscription.
        /// </summary>
        public ProPaidSubscription Subscription { get; set; }

        /// <summary>
        /// Gets or sets a ShowLicenseFormAtStartup.
        /// </summary>
        public bool ShowLicenseFormAtStartup { get; set; }

        /// <summary>
        /// Determines whether the Telemetry data should be sent (Anonymous or not).
        /// </summary>
        public bool AnonymousTelemetryData { get; set; }

        /// <summary>
        /// This field is created lazily, so the getter never returns null, even when the file had
        /// no ApiKeys element.
        /// </summary>
        ApiKeyHolder apiKeys;
        /// <summary>
        /// The lock is static, so one lock is shared by every AppState instance. Only the getter
        /// takes it.
        /// </summary>
        static object apiKeysLocker = new object();

        public ApiKeyHolder ApiKeys
        {
            get
            {
                // The null check and the creation run under the lock so that concurrent first
                // reads create only one ApiKeyHolder.
                lock (apiKeysLocker)
                {
                    if(this.apiKeys == null)
                        this.apiKeys = new ApiKeyHolder();

                    return this.apiKeys;
                }
            }
            set { this.apiKeys = value; }
        }

        /// <summary>
        /// Gets or sets a CanAdvertiseProTrial.
        /// </summary>
        [XmlIgnore]
        public bool CanAdvertiseProTrial { get; set; }

        /// <summary>
        /// Serializes the AppState class to XML and saves the XML string to the application state file. 
        /// </summary>
        public void Save()
        {
            // The path is resolved outside the lock. GetFilePath also creates the folder, so the
            // folder exists before the write.
            string file = AppState.GetFilePath();
            lock (staticLock)
            {
                this.SaveToXml(file);
            }
        }

        /// <summary>
        /// Reads the stored AppState data (if any) and returns the AppState object.
        /// </summary>
        /// <returns></returns>
        public static AppState Read()
        {
            string file = AppState.GetFilePath();
            lock (staticLock)
            {
                AppState appState;
                // On first run the defaults are built and written straight away. This means the
                // file exists for later reads and saves.
                if (File.Exists(file)) // the file might not be there (1-st time loading the application)
                {
                    appState = (AppState)AppState.GetFromXml(file, typeof(AppState));
                }
                else
                {
                    appState = new AppState();
                    appState.SaveToXml(file);
                }

                return appState;
            }
        }

        /// <summary>
        /// Returns the location of the application state file.
        /// </summary>
        /// <returns></returns>
        public static string GetFilePath()
        {
            string filePath = DBBuilder.GetUserAppDataApplicationPath();
            // CreateDirectory does nothing if the folder already exists. It is needed so that
            // SaveToXml can create the file inside it.
            Directory.CreateDirectory(filePath);

            return Path.Combine(filePath, "BrameVel.AppState.xml");
        }   
    }
}
