namespace BrameVel.WinFormGui.ObjectModel
{
    /// <summary>
    /// All the commands which can be issued
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// Nothing
        /// </summary>
        NullCommand = 0,

        /// <summary>
        /// A new crawl 
        /// </summary>
        NewCrawl,

        /// <summary>
        /// A repeat of the existing crawl
        /// </summary>
        CrawlAgain,

        /// <summary>
        /// Crawl of the pages from the sitemap
        /// </summary>
        CrawlSitemap,

        /// <summary>
        /// Crawl of the web pages from a list
        /// </summary>
        CrawlList,

        /// <summary>
        /// Crawl multiple websites
        /// </summary>
        MultiCrawl,


        /// <summary>
        /// GUI for managing sessions.
        /// </summary>
        ManageSessions,

        /// <summary>
        /// Opens up an existing session
        /// </summary>
        ViewSession,

        /// <summary>
        /// Show the page index for the session
        /// </summary>
        ViewIndex,

        /// <summary>
        /// View the page data in a tabular form
        /// </summary>
        ViewTabular,

        /// <summary>
        /// View SERP for page
        /// </summary>
        ViewSerp,

        /// <summary>
        /// View the LAB
        /// </summary>
        Lab,

        /// <summary>
        /// View HTML content changes
        /// </summary>
        HtmlSuggestions,

        /// <summary>
        /// View URL suggestions
        /// </summary>
        UrlSuggestions,

        /// <summary>
        /// View Google Analytics Recommendations
        /// </summary>
        GASuggestions,

        /// <summary>
        /// View page performance suggestions
        /// </summary>
        PerfSuggestions,

        /// <summary>
        /// View Global SEO suggestions
        /// </summary>
        SeoSuggestions,


        /// <summary>
        /// View International SEO issues
        /// </summary>
        InternationalSuggestions,

        /// <summary>
        /// Tabular view of the site structure
        /// </summary>
        SiteStructure,

        /// <summary>
        /// Analyse the responses from a server. 
        /// </summary>
        SiteResponseTests,

        /// <summary>
        /// Shows the results of the semantic analysis. 
        /// </summary>
        SemanticAnalysis,

        /// <summary>
        /// Create the filter based upon the available information
        /// </summary>
        FilterCustom,

        /// <summary>
        /// Show the readability statistics
        /// </summary>
        Readability,

        /// <summary>
        /// Show the extracted data
        /// </summary>
        DataExtraction,

        /// <summary>
        /// To take screenshots within the current session
        /// </summary>
        ScreenshotsBySession,
       
        /// <summary>
        /// to take screenshots by domain
        /// </summary>
        ScreenshotsByDomain,
       
        /// <summary>
        /// To take screenshots by page across all session
        /// </summary>
        ScreenshotsByPage,
       
        /// <summary>
        /// To take screenshot from url
        /// </summary>
        ScreenshotFromUrl,

        /// <summary>
        /// Take screenshot for all home pages of all websites
        /// </summary>
        ScreenshotsAllHomePages,


        /// <summary>
        /// Create a sitemap
        /// </summary>
        SitemapCreate,

        /// <summary>
        /// View the retrieved sitemap
        /// </summary>
        ViewOnlineSitemap,
       
        /// <summary>
        /// View the sitemap
        /// </summary>
        ViewStoredSitemap,
       
        /// <summary>
        /// GUI for site map submission to search engines
        /// </summary>
        SubmitSitemap,
       
        /// <summary>
        /// View the stored robots file
        /// </summary>
        ViewStoredRobotsTxt,
       
        /// <summary>
        /// Showe the robots text which is saved
        /// </summary>
        ViewOnLineRobotsTxt,
       
        /// <summary>
        /// Create a new robots.txt file for the site
        /// </summary>
        CreateNewRobotsTxt,
       
        /// <summary>
        /// Access schedule, alerts, tasks, parameter settings
        /// </summary>
        StartPage,
       
        /// <summary>
        /// To create a new project
        /// </summary>
        NewProject,
       
        /// <summary>
        ///  Load an existing project
        /// </summary>
        LoadProject,
       
        /// <summary>
        /// Access set of global preferences
        /// </summary>
        Preferences,
       
        /// <summary>
        /// Set of changes which can be made to administer a site - related to htaccess file, domain settings, and various relative settings
        /// </summary>
        AdministeredSites,
       
        /// <summary>
        /// Read the available help
        /// </summary>
        ViewHelp,
       
        /// <summary>
        /// Contact team and record messages or the help desk
        /// </summary>
        SendMessage,
       
        /// <summary>
        /// To visit the store
        /// </summary>
        PurchaseOnVssCom,
       
        /// <summary>
        /// Go to activation code page
        /// </summary>
        EnterActivationCode,
       
        /// <summary>
        /// If there is an update, then take that for a test run
        /// </summary>
        CheckForUpdate,
       
        /// <summary>
        /// Show some general information about the program
        /// </summary>
        AboutBox,
       
        /// <summary>
        /// Register for the pro trial
        /// </summary>
        RegisterForProTrial,
       
        /// <summary>
        /// Not available
        /// </summary>
        NotImplemented
    }
}
