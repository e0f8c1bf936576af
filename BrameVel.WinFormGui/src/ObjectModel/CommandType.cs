/*
 * Every command the interface can issue, from crawling and inspection tools through screenshots,
 * sitemaps, robots.txt files and projects, to help, purchase and update actions.
 */
namespace BrameVel.WinFormGui.ObjectModel
{    
    public enum CommandType
    { 
        /// <summary>
        /// NullCommand is first, so an unset CommandType field holds it by default.
        /// </summary>
        NullCommand,
        NewCrawl,
        CrawlAgain,
        CrawlSitemap,
        CrawlList,
        MultiCrawl,
        ManageSessions,
        ViewSession,
        ViewIndex,
        ViewTabular,
        ViewSerp,
        Lab,
        HtmlSuggestions,
        UrlSuggestions,
        GASuggestions,
        PerfSuggestions,
        SeoSuggestions,
        InternationalSuggestions,
        SiteStructure,
        SiteResponseTests,
        SemanticAnalysis,
        FilterCustom,
        Readability,
        DataExtraction,
        LinksInspection,
        ImagesInspection,
        ScreenshotsBySession,
        ScreenshotsByDomain,
        ScreenshotsByPage,
        ScreenshotFromUrl,
        ScreenshotsAllHomePages,
        SitemapCreate,
        ViewOnlineSitemap,
        ViewStoredSitemap,
        SubmitSitemap,
        ViewStoredRobotsTxt,
        ViewOnLineRobotsTxt,
        CreateNewRobotsTxt,
        StartPage,
        NewProject,
        LoadProject,
        ProgramExit,
        ViewHelpHidden,
        Preferences, 
        AdministeredSites,
        ViewHelp, 
        SendMessage,
        PurchaseOnVssCom,
        EnterActivationCode,
        CheckForUpdate, 
        AboutBox,
        RegisterForProTrial,
        HelpHomePage,
        HelpGettingStarted,        
        HelpVssOnTwitter,
        HelpVssOnFB,
        ShowTeaser,
        /// <summary>
        /// Members take implicit numbers in order, so inserting one anywhere shifts the values of
        /// all later members, including this one.
        /// </summary>
        NotImplemented,
        /* tabs that the help topics still name */
        ScanContent,
        ScanStructure,
        ScanImages,
        ScanOther,
        CrawlingConstructor,
        ResultsTable,
        ResultsTree,
        ResultsVinchester,
        /* other names callers use for the values above */
        ReportFilters = FilterCustom,
        LoadProjectPages = FilterCustom,
        ShowPagesOnUrl = FilterCustom
    }

}
