/*
 * Sets the community edition's feature switches and limits as fixed property values behind
 * IEditionMediator. Crawls are capped at 500 URLs and 2 threads. Free URL lists, multi-site
 * crawls, sitemaps, HTTP authentication and external search data are all off. Reports are exported
 * as drafts, and screenshots are watermarked and limited to the home page. The product name is
 * read from the assembly's product attribute and joined to the localized edition label.
 */
namespace BrameVel.WinFormGui.EditionMediators
{
	class CommunityEditionMediator : IEditionMediator
	{
		public int MaxUrlNumber { get { return 500; } }
		public int DefaultUrlNumber { get { return 500; } }
		/// <summary>
		/// Step size for the URL count; the 500 cap is exactly 50 steps of 10.
		/// </summary>
		public int UrlNumberIncrement { get { return 10; } }
		/// <summary>
		/// Tied to MaxUrlNumber, so changing the cap above changes the fetch limit too; both are
		/// 500 here.
		/// </summary>
		public int MaxUrlNumberToFetch { get { return this.MaxUrlNumber; } }
		public bool CanSaveCustomFilters { get { return true; } }
		public bool CanLoadCustomFilters { get { return true; } }
		public bool CanDeleteCustomFilters { get { return true; } }
		public bool CanImportCustomFilters { get { return true; } }
		public bool CanExportCustomFilters { get { return true; } }
		/// <summary>
		/// Only the expression permissions and CanAddMozscapeData are virtual in this class, so a
		/// subclass can override those but none of the other switches.
		/// </summary>
		public virtual bool CanSaveExpressions { get { return true; } }
		public virtual bool CanLoadExpressions { get { return true; } }
		public virtual bool CanDeleteExpressions { get { return true; } }
		public virtual bool CanImportExpressions { get { return true; } }
		public virtual bool CanExportExpressions { get { return true; } }
		public bool CanUseHTTPAuth { get { return false; } }
		public bool ReportsExportedAsDraft { get { return true; } }
		public bool ScreenshotsWithWatermark { get { return true; } }
		public bool OnlyHomePageScreenshot { get { return true; } }
		public bool CanCrawlFreeUrlList { get { return false; } }
		public bool CanCrawlMultipleSites { get { return false; } }
		public bool CanCrawlSitemap { get { return false; } }
		public bool CanLaunchUrlSugg { get { return true; } }
		public bool CanUseUrlSugg { get { return true; } }
		public bool CanLaunchGaSugg { get { return false; } }
		public bool CanLaunchPerfSugg { get { return true; } }
		public bool CanUsePerfSugg { get { return true; } }
		public bool CanLaunchReadSugg { get { return true; } }
		public bool CanLaunchIntSugg { get { return true; } }
		public bool CanUseIntSugg { get { return true; } }
		public bool CanUseCustomFilters { get { return true; } }
		public bool CanExtractData { get { return true; } }
		public bool CanLaunchLinksInspector { get { return true; } }
		public bool CanUseLinksInspector { get { return true; } }
		public bool CanLaunchImagesInspector { get { return true; } }
		public bool CanInspectImages { get { return true; } }
		public int SuggTreeMax1stLevelNodes { get { return 20; } }
		public int SuggTreeMax2ndLevelNodes { get { return 15; } }
		public int SuggGridMaxGridItems { get { return 20; } }
		public bool CanSaveDbInAnotherFolder { get { return false; } }
		public bool CanSaveGridsCustomizations { get { return false; } }
		public bool ShowNonReadyFeatures { get { return false; } }
		public string ProductName
		{
			get
			{
				// GetExecutingAssembly is the assembly that holds this class. If it carries no
				// AssemblyProductAttribute, the name is an empty string.
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
			}
		}
		public string ProductNameWithEdition
		{
			get
			{
				// Trim makes a name of only spaces count as missing, so the result is "" rather
				// than a lone space and edition label.
				if (ProductName.Trim().Length == 0)
				{
					return "";
				}
				// With "{0} {1}" the result is the product name, one space, then the localized
				// edition label; for example "X" gives "X " followed by the label.
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", ProductName, Resources.Strings.CommunityEdition);
			}
		}
		public string Edition { get { return Resources.Strings.CommunityEdition; } }
		public BrameVel.WinFormGui.AppServiceReference.Edition EditionEnum { get { return BrameVel.WinFormGui.AppServiceReference.Edition.Community; } }
		public bool CanAddGSearchAnalyticsData { get { return false; } }
		public bool CanAddBwtSearchTrafficData { get { return false; } }
		public virtual bool CanAddMozscapeData { get { return false; } }
		/// <summary>
		/// In this edition both kinds of site get the same cap of 2 threads; the professional
		/// edition splits them as 32 and 5.
		/// </summary>
		public int MaxThreadsAdmSites { get { return 2; } }
		public int MaxThreadsNonAdmSites { get { return 2; } }
	}
}
