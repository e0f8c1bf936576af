/*
 * Describes the professional edition to the rest of the GUI: each IEditionMediator member returns
 * a fixed limit or capability flag, so no state is held and call order does not matter. Nearly
 * every feature flag is true. The exceptions are draft report export, watermarked screenshots,
 * home-page-only screenshots and showing non-ready features, which are all false. Only the two
 * name properties compute anything: they read the product name from the running assembly's
 * metadata and pair it with a localized edition label. Most members are virtual, so a derived
 * edition can change individual answers.
 */
using System.Diagnostics.CodeAnalysis;

namespace BrameVel.WinFormGui.EditionMediators
{
    using System;
    using System.Reflection;
    using AppServiceReference;
    using BL.ConfigObjects;
    using BL.Sites;
    using Resources;

    [ExcludeFromCodeCoverage] 
    internal class ProEditionMediator : IEditionMediator
    {
        #region IEditionMediator Members

        /// <summary>
        /// The maximum and the default URL count are the same value, 150000, so the default already
        /// sits at the ceiling.
        /// </summary>
        public virtual int MaxUrlNumber => 150000;

        public virtual int DefaultUrlNumber => 150000;

        /// <summary>
        /// int.MaxValue puts no practical cap on how many URLs are fetched; the suggestion-tree and
        /// grid limits below use the same value.
        /// </summary>
        public virtual int MaxUrlNumberToFetch => int.MaxValue;

        public virtual bool CanSaveCustomFilters => true;

        public virtual bool CanLoadCustomFilters => true;

        public virtual bool CanDeleteCustomFilters => true;

        public virtual bool CanImportCustomFilters => true;

        public virtual bool CanExportCustomFilters => true;

        public virtual bool CanSaveExpressions => true;

        public virtual bool CanLoadExpressions => true;

        public virtual bool CanDeleteExpressions => true;

        public virtual bool CanImportExpressions => true;

        public virtual bool CanExportExpressions => true;

        public virtual bool CanUseHTTPAuth => true;

        public virtual bool ReportsExportedAsDraft => false;

        public virtual bool ScreenshotsWithWatermark => false;

        public virtual bool OnlyHomePageScreenshot => false;

        public virtual bool CanCrawlFreeUrlList => true;

        public virtual bool CanCrawlMultipleSites => true;

        public virtual bool CanCrawlSitemap => true;

        public virtual bool CanLaunchUrlSugg => true;

        /// <summary>
        /// Unlike most neighbouring members this is not virtual, so a derived mediator cannot
        /// change it; the same holds for CanUsePerfSugg, CanUseIntSugg, the suggestion limits and
        /// the thread limits.
        /// </summary>
        public bool CanUseUrlSugg => true;

        public virtual bool CanLaunchGaSugg => true;

        public virtual bool CanLaunchPerfSugg => true;

        public bool CanUsePerfSugg => true;

        public virtual bool CanLaunchReadSugg => true;

        public virtual bool CanLaunchIntSugg => true;

        public bool CanUseIntSugg => true;

        public virtual bool CanUseCustomFilters => true;

        public virtual bool CanExtractData => true;

        public virtual bool CanLaunchLinksInspector => true;

        public virtual bool CanUseLinksInspector => true;

        public virtual bool CanLaunchImagesInspector => true;

        public virtual bool CanInspectImages => true;

        public int SuggTreeMax1stLevelNodes => int.MaxValue;

        public int SuggTreeMax2ndLevelNodes => int.MaxValue;

        public int SuggGridMaxGridItems => int.MaxValue;

        public virtual bool CanSaveDbInAnotherFolder => true;

        public virtual bool CanSaveGridsCustomizations => true;
        
        public virtual bool ShowNonReadyFeatures => false;

        public virtual string ProductName
        {
            get
            {
                // Each read repeats the reflection lookup and ignores inherited attributes. When
                // the executing assembly carries no AssemblyProductAttribute, the name falls back
                // to an empty string.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyProductAttribute) attributes[0]).Product;
            }
        }

        public virtual string ProductNameWithEdition
        {
            get
            {
                // A blank or whitespace-only product name yields an empty string rather than a
                // bare edition label. Otherwise a product name X gives "X", a space, then the
                // localized professional edition label.
                if (ProductName.Trim().Length == 0)
                {
                    return string.Empty;
                }
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", ProductName, Strings.ProfessionalEdition);
            }
        }

        public virtual string Edition => Strings.ProfessionalEdition;

        public virtual Edition EditionEnum => AppServiceReference.Edition.Professional;

        public virtual bool CanAddGSearchAnalyticsData => true;

        public virtual bool CanAddBwtSearchTrafficData => true;

        public virtual bool CanAddMozscapeData => true;

        /// <summary>
        /// Thread caps differ by site kind: up to 32 for administered sites, 5 for all others.
        /// </summary>
        public int MaxThreadsAdmSites => 32;

        public int MaxThreadsNonAdmSites => 5;

        #endregion
    }
}
