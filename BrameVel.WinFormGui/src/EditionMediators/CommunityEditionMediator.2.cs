/*
 * Reports the limits and feature switches of the Community edition through IEditionMediator, and
 * every answer is fixed. Most capability flags are false, and the numeric caps are small
 * constants. The product and edition labels are built from the executing assembly's
 * AssemblyProductAttribute and the localised Strings.CommunityEdition text. Only the expression
 * flags and CanAddMozscapeData are virtual, so a subclass can change those and nothing else.
 */
using System;
using BrameVel.WinFormGui.Resources;
using System.Reflection;
using BrameVel.WinFormGui.AppServiceReference;
using System.Globalization;

namespace BrameVel.WinFormGui.EditionMediators
{
    class CommunityEditionMediator : IEditionMediator
    {
        #region IEditionMediator Members

        /// <summary>
        /// MaxUrlNumber and DefaultUrlNumber are both 500, so the default already equals the cap.
        /// </summary>
        public int MaxUrlNumber
        {
            get { return 500; }
        }

        public int DefaultUrlNumber
        {
            get { return 500; }
        }

        /// <summary>
        /// This limit is read from MaxUrlNumber, so changing the 500 above also changes it.
        /// </summary>
        public int MaxUrlNumberToFetch
        {
            get { return this.MaxUrlNumber; }
        } 
        
        public bool CanSaveCustomFilters
        {
            get { return false; }
        }

        public bool CanLoadCustomFilters
        {
            get { return false; }
        }

        public bool CanDeleteCustomFilters
        {
            get { return false; }
        }

        public bool CanImportCustomFilters
        {
            get { return false; }
        }

        public bool CanExportCustomFilters
        {
            get { return false; }
        }

        /// <summary>
        /// These expression flags are virtual, while the custom filter flags above are not, so a
        /// subclass can allow expressions but cannot allow custom filters.
        /// </summary>
        public virtual bool CanSaveExpressions
        {
            get { return false; }
        }

        public virtual bool CanLoadExpressions
        {
            get { return false; }
        }

        public virtual bool CanDeleteExpressions
        {
            get { return false; }
        }

        public virtual bool CanImportExpressions
        {
            get { return false; }
        }

        public virtual bool CanExportExpressions
        {
            get { return false; }
        }

        public bool CanUseHTTPAuth
        {
            get { return false; }
        }

        public bool ReportsExportedAsDraft
        {
            get { return true; }
        }

        public bool ScreenshotsWithWatermark
        {
            get { return true; }
        }

        public bool OnlyHomePageScreenshot
        {
            get { return true; }
        }

        public bool CanCrawlFreeUrlList
        {
            get { return false; }
        }

        public bool CanCrawlMultipleSites
        {
            get { return false; }
        }

        public bool CanCrawlSitemap
        {
            get { return false; }
        }

        /// <summary>
        /// Several launch flags are true while their use flags are false: URL, performance and
        /// internal suggestions, and the links and images inspectors.
        /// </summary>
        public bool CanLaunchUrlSugg
        {
            get { return true; }
        }

        public bool CanUseUrlSugg
        {
            get { return false; }
        }

        public bool CanLaunchGaSugg
        {
            get { return false; }
        }

        public bool CanLaunchPerfSugg
        {
            get { return true; }
        }

        public bool CanUsePerfSugg
        {
            get { return false; }
        }

        public bool CanLaunchReadSugg
        {
            get { return false; }
        }

        public bool CanLaunchIntSugg
        {
            get { return true; }
        }

        public bool CanUseIntSugg
        {
            get { return false; }
        }

        public bool CanUseCustomFilters
        {
            get { return false; }
        }

        public bool CanExtractData
        {
            get { return false; }
        }

        public bool CanLaunchLinksInspector
        {
            get { return true; }
        }

        public bool CanUseLinksInspector
        {
            get { return false; }
        }

        public bool CanLaunchImagesInspector
        {
            get { return true; }
        }

        public bool CanInspectImages
        {
            get { return false; }
        }

        /// <summary>
        /// The suggestion tree allows 20 first-level nodes and 15 second-level nodes, and the
        /// suggestion grid allows 20 items.
        /// </summary>
        public int SuggTreeMax1stLevelNodes
        {
            get { return 20; }
        }

        public int SuggTreeMax2ndLevelNodes
        {
            get { return 15; }
        }

        public int SuggGridMaxGridItems
        {
            get { return 20; }
        }

        public bool CanSaveDbInAnotherFolder
        {
            get { return false; }
        }

        public bool CanSaveGridsCustomizations
        {
            get { return false; }
        }

        public bool ShowNonReadyFeatures
        {
            get { return false; }
        }

        public string ProductName
        {
            get
            {
                // Only the first attribute found on the executing assembly is read, with inherit
                // set to false, and the result is an empty string when none is present.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(
                    typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string ProductNameWithEdition
        {
            get
            {
                // A blank or whitespace-only product name gives "" instead of the edition text
                // alone. A product "X" gives "X " followed by Strings.CommunityEdition.
                // ProductName is read twice here, so the attribute lookup runs twice.
                if (this.ProductName.Trim().Length == 0)
                    return "";
                return String.Format(CultureInfo.InvariantCulture, "{0} {1}",
                    this.ProductName, Strings.CommunityEdition);
            }
        }

        public string Edition
        {
            get
            {
                return Strings.CommunityEdition;
            }
        }

        public Edition EditionEnum
        {
            get
            {
                // The name is fully qualified because a simple Edition would bind to the string
                // property of that name in this class.
                return global::BrameVel.WinFormGui.AppServiceReference.Edition.Community;
            }
        }

        public bool CanAddGSearchAnalyticsData
        {
            get { return false; }
        }

        public bool CanAddBwtSearchTrafficData
        {
            get { return false; }
        }

        public virtual bool CanAddMozscapeData
        {
            get { return false; }
        }

        /// <summary>
        /// Both kinds of site get the same cap of two threads.
        /// </summary>
        public int MaxThreadsAdmSites
        {
            get { return 2; }
        }

        public int MaxThreadsNonAdmSites
        {
            get { return 2; }
        }
        #endregion
    }
}
