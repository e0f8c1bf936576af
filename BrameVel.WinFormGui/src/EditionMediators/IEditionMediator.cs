/*
 * Describes one product edition as read-only values: its names, its limits on URLs, threads and
 * suggestion items, and one flag per gated feature. Callers query these values before enabling a
 * feature or sizing a crawl. Nothing can be set, so each edition's values are fixed by its
 * implementation.
 */
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.EditionMediators
{
    public interface IEditionMediator
    {
        string ProductName { get; }

        string ProductNameWithEdition { get; }

        string Edition { get; }

        /// <summary>
        /// The edition is exposed both as text and as the Edition enum, so callers can compare enum
        /// values instead of strings.
        /// </summary>
        Edition EditionEnum { get; }

        /// <summary>
        /// These four URL counts are a ceiling, a starting value, a step and a separate ceiling for
        /// fetching. The default and the step only make sense if they fit under MaxUrlNumber; for
        /// example, a default of 500 with a step of 500 reaches a cap of 10000 in 19 steps.
        /// </summary>
        int MaxUrlNumber { get; }

        int DefaultUrlNumber { get; }

        int UrlNumberIncrement { get; }

        int MaxUrlNumberToFetch { get; }

        /// <summary>
        /// Custom filters and expressions each have five separate permissions, so an edition can
        /// allow loading without saving, or importing without exporting.
        /// </summary>
        bool CanSaveCustomFilters { get; }

        bool CanLoadCustomFilters { get; }

        bool CanDeleteCustomFilters { get; }

        bool CanImportCustomFilters { get; }

        bool CanExportCustomFilters { get; }

        bool CanSaveExpressions { get; }

        bool CanLoadExpressions { get; }

        bool CanDeleteExpressions { get; }

        bool CanImportExpressions { get; }

        bool CanExportExpressions { get; }

        bool CanUseHTTPAuth { get; }

        bool ReportsExportedAsDraft { get; }

        bool ScreenshotsWithWatermark { get; }

        bool OnlyHomePageScreenshot { get; }

        bool CanCrawlFreeUrlList { get; }

        bool CanCrawlMultipleSites { get; }

        bool CanCrawlSitemap { get; }

        /// <summary>
        /// Several tools have separate Launch and Use flags, so an edition can differ on each of
        /// the two.
        /// </summary>
        bool CanLaunchUrlSugg { get; }

        bool CanUseUrlSugg { get; }

        bool CanLaunchGaSugg { get; }

        bool CanLaunchPerfSugg { get; }

        bool CanUsePerfSugg { get; }

        bool CanLaunchReadSugg { get; }

        bool CanLaunchIntSugg { get; }

        bool CanUseIntSugg { get; }

        bool CanUseCustomFilters { get; }

        bool CanExtractData { get; }

        bool CanLaunchImagesInspector { get; }

        bool CanInspectImages { get; }

        bool CanLaunchLinksInspector { get; }

        bool CanUseLinksInspector { get; }

        /// <summary>
        /// These values cap the number of first-level and second-level nodes in a suggestion tree
        /// and the number of items in a suggestion grid.
        /// </summary>
        int SuggTreeMax1stLevelNodes { get; }

        int SuggTreeMax2ndLevelNodes { get; }

        int SuggGridMaxGridItems { get; }

        bool CanSaveDbInAnotherFolder { get; }

        bool CanSaveGridsCustomizations { get; }

        bool ShowNonReadyFeatures { get; }

        /// <summary>
        /// Each of these flags allows or blocks adding one external data source to the grids.
        /// </summary>
        bool CanAddGSearchAnalyticsData { get; }

        bool CanAddBwtSearchTrafficData { get; }

        bool CanAddMozscapeData { get; }

        /// <summary>
        /// The thread ceilings are split between crawls of AdmSites and of NonAdmSites.
        /// </summary>
        int MaxThreadsAdmSites { get; }

        int MaxThreadsNonAdmSites { get; }
    }
}
