/*
 * Gives the professional edition the same contract as the community one, but with far wider
 * limits. It allows 150,000 URLs, all crawl modes, HTTP authentication and external search data,
 * and uses Int32.MaxValue for the fetch and suggestion caps. Almost every member is virtual, so
 * ProTrialEditionMediator inherits all of this and replaces only the naming members. The
 * non-virtual members are the same for any subclass: the URL increment, the Use switches, the
 * suggestion sizes and the thread caps.
 */
using System;

namespace BrameVel.WinFormGui.EditionMediators
{
	class ProEditionMediator : IEditionMediator
	{
		/// <summary>
		/// 150*1000 is a constant expression of 150000, well inside int range.
		/// </summary>
		public virtual int MaxUrlNumber { get { return 150*1000; } }
		public virtual int DefaultUrlNumber { get { return 150*1000; } }
		public int UrlNumberIncrement { get { return 500; } }
		/// <summary>
		/// Unlike the community edition, the fetch limit is not tied to MaxUrlNumber;
		/// Int32.MaxValue means no int count can exceed it.
		/// </summary>
		public virtual int MaxUrlNumberToFetch { get { return Int32.MaxValue; } }
		public virtual bool CanSaveCustomFilters { get { return true; } }
		public virtual bool CanLoadCustomFilters { get { return true; } }
		public virtual bool CanDeleteCustomFilters { get { return true; } }
		public virtual bool CanImportCustomFilters { get { return true; } }
		public virtual bool CanExportCustomFilters { get { return true; } }
		public virtual bool CanSaveExpressions { get { return true; } }
		public virtual bool CanLoadExpressions { get { return true; } }
		public virtual bool CanDeleteExpressions { get { return true; } }
		public virtual bool CanImportExpressions { get { return true; } }
		public virtual bool CanExportExpressions { get { return true; } }
		public virtual bool CanUseHTTPAuth { get { return true; } }
		public virtual bool ReportsExportedAsDraft { get { return false; } }
		public virtual bool ScreenshotsWithWatermark { get { return false; } }
		public virtual bool OnlyHomePageScreenshot { get { return false; } }
		public virtual bool CanCrawlFreeUrlList { get { return true; } }
		public virtual bool CanCrawlMultipleSites { get { return true; } }
		public virtual bool CanCrawlSitemap { get { return true; } }
		public virtual bool CanLaunchUrlSugg { get { return true; } }
		public bool CanUseUrlSugg { get { return true; } }
		public virtual bool CanLaunchGaSugg { get { return true; } }
		public virtual bool CanLaunchPerfSugg { get { return true; } }
		public bool CanUsePerfSugg { get { return true; } }
		public virtual bool CanLaunchReadSugg { get { return true; } }
		public virtual bool CanLaunchIntSugg { get { return true; } }
		public bool CanUseIntSugg { get { return true; } }
		public virtual bool CanUseCustomFilters { get { return true; } }
		public virtual bool CanExtractData { get { return true; } }
		public virtual bool CanLaunchLinksInspector { get { return true; } }
		public virtual bool CanUseLinksInspector { get { return true; } }
		public virtual bool CanLaunchImagesInspector { get { return true; } }
		public virtual bool CanInspectImages { get { return true; } }
		/// <summary>
		/// These caps are the largest int, so any int count passes a comparison against them, and
		/// adding to them overflows int.
		/// </summary>
		public int SuggTreeMax1stLevelNodes { get { return Int32.MaxValue; } }
		public int SuggTreeMax2ndLevelNodes { get { return Int32.MaxValue; } }
		public int SuggGridMaxGridItems { get { return Int32.MaxValue; } }
		public virtual bool CanSaveDbInAnotherFolder { get { return true; } }
		public virtual bool CanSaveGridsCustomizations { get { return true; } }
		/// <summary>
		/// Stays false here, just as in the community edition.
		/// </summary>
		public virtual bool ShowNonReadyFeatures { get { return false; } }
		public virtual string ProductName
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
			}
		}
		/// <summary>
		/// Virtual so the trial can replace the edition label. The call to ProductName goes through
		/// virtual dispatch, so an override of ProductName also feeds into this result.
		/// </summary>
		public virtual string ProductNameWithEdition
		{
			get
			{
				if (ProductName.Trim().Length == 0)
				{
					return "";
				}
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", ProductName, Resources.Strings.ProfessionalEdition);
			}
		}
		public virtual string Edition { get { return Resources.Strings.ProfessionalEdition; } }
		public virtual BrameVel.WinFormGui.AppServiceReference.Edition EditionEnum { get { return BrameVel.WinFormGui.AppServiceReference.Edition.Professional; } }
		public virtual bool CanAddGSearchAnalyticsData { get { return true; } }
		public virtual bool CanAddBwtSearchTrafficData { get { return true; } }
		public virtual bool CanAddMozscapeData { get { return true; } }
		/// <summary>
		/// Sites of the first kind may use 32 threads and the others 5. Both properties are
		/// non-virtual, so the trial edition gets the same numbers.
		/// </summary>
		public int MaxThreadsAdmSites { get { return 32; } }
		public int MaxThreadsNonAdmSites { get { return 5; } }
	}
}
