/*
 * Maps CrawlingSession with Fluent NHibernate. It covers the session's start and end, completion
 * reason and fetched URLs, every crawl setting, and the result counters, plus a one-to-many link
 * to crawled pages. Each setting is declared nullable or not null. Many settings also carry a
 * Default, which becomes the column default in the generated schema. Rows written without that
 * column then get the default value.
 */
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
	public class CrawlingSessionMap : ClassMap<CrawlingSession>
	{
		public CrawlingSessionMap()
		{
			Id(x => x.Id);
			Map(x => x.StartDate).Not.Nullable();
			// May be empty, unlike StartDate.
			Map(x => x.EndDate).Nullable();
			Map(x => x.CompletionReason).Nullable();
			Map(x => x.FetchedUrls).Not.Nullable();
			// CRAWLING SETTINGS
			Map(x => x.BaseUri)
				.Not.Nullable();
			Map(x => x.Domain)
				.Not.Nullable();
			Map(x => x.SessionName)
				.Nullable();
			Map(x => x.OverrideCrawlDelay)
				.Not.Nullable();
			Map(x => x.ForcedCrawlDelay)
				.Not.Nullable();
			Map(x => x.MaximumCrawlDepth)
				.Not.Nullable();
			Map(x => x.MaximumNumberOfUrls)
				.Not.Nullable();
			Map(x => x.MaximumDownloadSizePerUrl)
				.Not.Nullable();
			Map(x => x.MaximumNumberOfRedirectsToFollow)
				.Not.Nullable();
			Map(x => x.UseCompression)
				.Not.Nullable();
			Map(x => x.UseCookies)
				.Not.Nullable();
			Map(x => x.CaseSensitive)
				.Not.Nullable();
			Map(x => x.SkipSubDomains)
				.Not.Nullable();
			Map(x => x.NavigateWithinStartFolder)
				.Not.Nullable();
			Map(x => x.UserAgent)
				.Nullable();
			Map(x => x.IgnoreDisallow)
				.Not.Nullable();
			Map(x => x.SpiderTrapPath)
				.Nullable();
			Map(x => x.CrawlType)
				.Not.Nullable();
			Map(x => x.AcceptLanguage)
				.Nullable();
			// The default is the enum member's name wrapped in double quotes. For example,
			// HttpAuthenticationUsage.None becomes "None" in the column default.
			Map(x => x.AuthenticationUsage)
				.Not.Nullable()
				.Default("\"" + HttpAuthenticationUsage.None + "\"");
			// Boolean flags take "0" or "1" as SQL defaults. AddReferrer, DownloadNonOKContent,
			// TreatRobotsTxtRedCrossAs404 and MaxThreads default to 1, and the rest default to 0.
			Map(x => x.UseBasicAuth)
				.Not.Nullable()
				.Default("0");
			Map(x => x.UseDigestAuth)
				.Not.Nullable()
				.Default("0");
			Map(x => x.UseNegotiate)
				.Not.Nullable()
				.Default("0");
			Map(x => x.IgnoreMetaNoFollow)
				.Not.Nullable()
				.Default("0");
			Map(x => x.IgnoreRelNoFollow)
				.Not.Nullable()
				.Default("0");
			Map(x => x.CrossProtocol)
				.Not.Nullable()
				.Default("0");
			Map(x => x.AddReferrer)
				.Not.Nullable()
				.Default("1");
			Map(x => x.DownloadNonOKContent)
				.Not.Nullable()
				.Default("1");
			Map(x => x.TreatRobotsTxt4xxAs404)
				.Not.Nullable()
				.Default("0");
			Map(x => x.TreatRobotsTxtRed2RootAs404)
				.Not.Nullable()
				.Default("0");
			Map(x => x.TreatRobotsTxtRedCrossAs404)
				.Not.Nullable()
				.Default("1");
			Map(x => x.DomainLinkedTo)
				.Nullable();
			Map(x => x.MaxThreads)
				.Not.Nullable()
				.Default("1");
			Map(x => x.CrawlImages)
				.Not.Nullable()
				.Default("0");
			Map(x => x.StoreImages)
				.Not.Nullable()
				.Default("0");
			Map(x => x.CrawlExternalLinks)
				.Not.Nullable()
				.Default("0");
			// The result counters are nullable, so a row can exist before any totals are stored.
			Map(x => x.NrCrawledPages)
				.Nullable();
			Map(x => x.NrCrawledImages)
				.Nullable();
			Map(x => x.TotalHttpRequests)
				.Nullable();
			Map(x => x.TotalItems)
				.Nullable();

			// The Session_id column on the pages table holds the link. Inverse leaves the page
			// side in charge of that key. DeleteOrphan deletes pages taken out of the collection.
			HasMany(x => x.CrawledPages).KeyColumn("Session_id").Inverse().Cascade.DeleteOrphan();
		}
	}
}
