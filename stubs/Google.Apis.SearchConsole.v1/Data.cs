/*
 * Stands in for the data classes of the Google Search Console API v1 client, which no package
 * registry serves: the JSON bodies BL sends and reads, each property under its wire name.
 */
using System.Collections.Generic;
using Google.Apis.Requests;
using Newtonsoft.Json;

namespace Google.Apis.SearchConsole.v1.Data
{
    public abstract class SearchConsoleData : IDirectResponseSchema
    {
        [JsonIgnore]
        public virtual string ETag { get; set; }
    }

    public class SitesListResponse : SearchConsoleData
    {
        [JsonProperty("siteEntry")] public virtual IList<WmxSite> SiteEntry { get; set; }
    }

    public class WmxSite : SearchConsoleData
    {
        [JsonProperty("siteUrl")] public virtual string SiteUrl { get; set; }
        [JsonProperty("permissionLevel")] public virtual string PermissionLevel { get; set; }
    }

    /// <summary>
    /// Unlike the client's class, this one has no type, aggregationType or dataState property, so a
    /// query sent through this stub can't set them.
    /// </summary>
    public class SearchAnalyticsQueryRequest : SearchConsoleData
    {
        [JsonProperty("dimensions")] public virtual IList<string> Dimensions { get; set; }
        [JsonProperty("startDate")] public virtual string StartDate { get; set; }
        [JsonProperty("endDate")] public virtual string EndDate { get; set; }
        [JsonProperty("rowLimit")] public virtual int? RowLimit { get; set; }
        [JsonProperty("startRow")] public virtual int? StartRow { get; set; }
        [JsonProperty("searchType")] public virtual string SearchType { get; set; }
        [JsonProperty("dimensionFilterGroups")] public virtual IList<ApiDimensionFilterGroup> DimensionFilterGroups { get; set; }
    }

    public class ApiDimensionFilterGroup : SearchConsoleData
    {
        [JsonProperty("filters")] public virtual IList<ApiDimensionFilter> Filters { get; set; }
    }

    public class ApiDimensionFilter : SearchConsoleData
    {
        [JsonProperty("dimension")] public virtual string Dimension { get; set; }
        [JsonProperty("operator")] public virtual string Operator__ { get; set; }
        [JsonProperty("expression")] public virtual string Expression { get; set; }
    }

    public class SearchAnalyticsQueryResponse : SearchConsoleData
    {
        [JsonProperty("rows")] public virtual IList<ApiDataRow> Rows { get; set; }
    }

    public class ApiDataRow : SearchConsoleData
    {
        [JsonProperty("keys")] public virtual IList<string> Keys { get; set; }
        [JsonProperty("clicks")] public virtual double? Clicks { get; set; }
        [JsonProperty("ctr")] public virtual double? Ctr { get; set; }
        [JsonProperty("impressions")] public virtual double? Impressions { get; set; }
        [JsonProperty("position")] public virtual double? Position { get; set; }
    }

    public class InspectUrlIndexRequest : SearchConsoleData
    {
        [JsonProperty("inspectionUrl")] public virtual string InspectionUrl { get; set; }
        [JsonProperty("siteUrl")] public virtual string SiteUrl { get; set; }
        [JsonProperty("languageCode")] public virtual string LanguageCode { get; set; }
    }

    public class InspectUrlIndexResponse : SearchConsoleData
    {
        [JsonProperty("inspectionResult")] public virtual UrlInspectionResult InspectionResult { get; set; }
    }

    /// <summary>
    /// The client's class also carries inspectionResultLink. Newtonsoft.Json drops that member,
    /// like any other undeclared one, when a reply is read here.
    /// </summary>
    public class UrlInspectionResult : SearchConsoleData
    {
        [JsonProperty("indexStatusResult")] public virtual IndexStatusInspectionResult IndexStatusResult { get; set; }
        [JsonProperty("ampResult")] public virtual AmpInspectionResult AmpResult { get; set; }
        [JsonProperty("mobileUsabilityResult")] public virtual MobileUsabilityInspectionResult MobileUsabilityResult { get; set; }
        [JsonProperty("richResultsResult")] public virtual RichResultsInspectionResult RichResultsResult { get; set; }
    }

    /// <summary>
    /// The client's class also has sitemap, referringUrls and robotsTxtState, which this stub drops
    /// when it reads a reply.
    /// </summary>
    public class IndexStatusInspectionResult : SearchConsoleData
    {
        [JsonProperty("verdict")] public virtual string Verdict { get; set; }
        [JsonProperty("coverageState")] public virtual string CoverageState { get; set; }
        [JsonProperty("indexingState")] public virtual string IndexingState { get; set; }
        [JsonProperty("lastCrawlTime")] public virtual object LastCrawlTime { get; set; }
        [JsonProperty("userCanonical")] public virtual string UserCanonical { get; set; }
        [JsonProperty("googleCanonical")] public virtual string GoogleCanonical { get; set; }
        [JsonProperty("crawledAs")] public virtual string CrawledAs { get; set; }
        [JsonProperty("pageFetchState")] public virtual string PageFetchState { get; set; }
    }

    public class AmpInspectionResult : SearchConsoleData
    {
        [JsonProperty("verdict")] public virtual string Verdict { get; set; }
        [JsonProperty("issues")] public virtual IList<AmpIssue> Issues { get; set; }
    }

    public class AmpIssue : SearchConsoleData
    {
        [JsonProperty("issueMessage")] public virtual string IssueMessage { get; set; }
    }

    public class MobileUsabilityInspectionResult : SearchConsoleData
    {
        [JsonProperty("verdict")] public virtual string Verdict { get; set; }
        [JsonProperty("issues")] public virtual IList<MobileUsabilityIssue> Issues { get; set; }
    }

    public class MobileUsabilityIssue : SearchConsoleData
    {
        [JsonProperty("message")] public virtual string Message { get; set; }
    }

    public class RichResultsInspectionResult : SearchConsoleData
    {
        [JsonProperty("verdict")] public virtual string Verdict { get; set; }
        [JsonProperty("detectedItems")] public virtual IList<DetectedItems> DetectedItems { get; set; }
    }

    public class DetectedItems : SearchConsoleData
    {
        [JsonProperty("richResultType")] public virtual string RichResultType { get; set; }
    }
}
