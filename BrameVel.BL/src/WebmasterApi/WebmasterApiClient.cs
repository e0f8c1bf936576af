#pragma warning disable 1591

namespace BrameVel.BL.WebmasterApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebmasterApiClient : System.ServiceModel.ClientBase<IWebmasterApi>, IWebmasterApi {
        
        public WebmasterApiClient() {
        }
        
        public WebmasterApiClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WebmasterApiClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebmasterApiClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebmasterApiClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AddBlockedUrl(string siteUrl, BlockedUrl blockedUrl) {
            base.Channel.AddBlockedUrl(siteUrl, blockedUrl);
        }
        
        public void AddCountryRegionSettings(string siteUrl, CountryRegionSettings settings) {
            base.Channel.AddCountryRegionSettings(siteUrl, settings);
        }
        
        public void AddDeepLinkBlock(string siteUrl, string market, string searchUrl, string deepLinkUrl) {
            base.Channel.AddDeepLinkBlock(siteUrl, market, searchUrl, deepLinkUrl);
        }
        
        public void AddDisavowedLink(string siteUrl, string disavowUrl, int entityType) {
            base.Channel.AddDisavowedLink(siteUrl, disavowUrl, entityType);
        }
        
        public void AddQueryParameter(string siteUrl, string queryParameter) {
            base.Channel.AddQueryParameter(siteUrl, queryParameter);
        }
        
        public void AddPagePreviewBlock(string siteUrl, string url, string reason) {
            base.Channel.AddPagePreviewBlock(siteUrl, url, reason);
        }
        
        public void AddSite(string siteUrl) {
            base.Channel.AddSite(siteUrl);
        }
        
        public void AddConnectedPage(string siteUrl, string masterUrl) {
            base.Channel.AddConnectedPage(siteUrl, masterUrl);
        }
        
        public void AddSiteRoles(string siteUrl, string delegatedUrl, string userEmail, string authenticationCode, bool isAdministrator, bool isReadOnly) {
            base.Channel.AddSiteRoles(siteUrl, delegatedUrl, userEmail, authenticationCode, isAdministrator, isReadOnly);
        }
        
        public void EnableDisableQueryParameter(string siteUrl, string queryParameter, bool isEnabled) {
            base.Channel.EnableDisableQueryParameter(siteUrl, queryParameter, isEnabled);
        }
        
        public void FetchUrl(string siteUrl, string url) {
            base.Channel.FetchUrl(siteUrl, url);
        }
        
        public BrameVel.BL.WebmasterApi.PagePreview[] GetActivePagePreviewBlocks(string siteUrl) {
            return base.Channel.GetActivePagePreviewBlocks(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.BlockedUrl[] GetBlockedUrls(string siteUrl) {
            return base.Channel.GetBlockedUrls(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.UrlInfo[] GetChildrenUrlInfo(string siteUrl, string url, ushort page, BrameVel.BL.WebmasterApi.FilterProperties filterProperties) {
            return base.Channel.GetChildrenUrlInfo(siteUrl, url, page, filterProperties);
        }
        
        public BrameVel.BL.WebmasterApi.UrlTrafficInfo[] GetChildrenUrlTrafficInfo(string siteUrl, string url, ushort page) {
            return base.Channel.GetChildrenUrlTrafficInfo(siteUrl, url, page);
        }
        
        public BrameVel.BL.WebmasterApi.ConnectedSite[] GetConnectedPages(string siteUrl) {
            return base.Channel.GetConnectedPages(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.CountryRegionSettings[] GetCountryRegionSettings(string siteUrl) {
            return base.Channel.GetCountryRegionSettings(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.UrlWithCrawlIssues[] GetCrawlIssues(string siteUrl) {
            return base.Channel.GetCrawlIssues(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.CrawlSettings GetCrawlSettings(string siteUrl) {
            return base.Channel.GetCrawlSettings(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.CrawlStats[] GetCrawlStats(string siteUrl) {
            return base.Channel.GetCrawlStats(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.DeepLink[] GetDeepLink(string siteUrl, string url) {
            return base.Channel.GetDeepLink(siteUrl, url);
        }
        
        public BrameVel.BL.WebmasterApi.DeepLinkAlgoUrl[] GetDeepLinkAlgoUrls(string siteUrl) {
            return base.Channel.GetDeepLinkAlgoUrls(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.DeepLinkBlock[] GetDeepLinkBlocks(string siteUrl) {
            return base.Channel.GetDeepLinkBlocks(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.DisavowedLink[] GetDisavowedLinks(string siteUrl) {
            return base.Channel.GetDisavowedLinks(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.Feed[] GetFeedDetails(string siteUrl, string feedUrl) {
            return base.Channel.GetFeedDetails(siteUrl, feedUrl);
        }
        
        public BrameVel.BL.WebmasterApi.Feed[] GetFeeds(string siteUrl) {
            return base.Channel.GetFeeds(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.FetchedUrlDetails GetFetchedUrlDetails(string siteUrl, string url) {
            return base.Channel.GetFetchedUrlDetails(siteUrl, url);
        }
        
        public BrameVel.BL.WebmasterApi.FetchedUrl[] GetFetchedUrls(string siteUrl) {
            return base.Channel.GetFetchedUrls(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.Keyword GetKeyword(string q, string country, string language, System.DateTime startDate, System.DateTime endDate) {
            return base.Channel.GetKeyword(q, country, language, startDate, endDate);
        }
        
        public BrameVel.BL.WebmasterApi.KeywordStats[] GetKeywordStats(string q, string country, string language) {
            return base.Channel.GetKeywordStats(q, country, language);
        }
        
        public BrameVel.BL.WebmasterApi.LinkCounts GetLinkCounts(string siteUrl, short page) {
            return base.Channel.GetLinkCounts(siteUrl, page);
        }
        
        public BrameVel.BL.WebmasterApi.QueryStats[] GetPageQueryStats(string siteUrl, string page) {
            return base.Channel.GetPageQueryStats(siteUrl, page);
        }
        
        public BrameVel.BL.WebmasterApi.QueryStats[] GetPageStats(string siteUrl) {
            return base.Channel.GetPageStats(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.DetailedQueryStats[] GetQueryPageDetailStats(string siteUrl, string query, string page) {
            return base.Channel.GetQueryPageDetailStats(siteUrl, query, page);
        }
        
        public BrameVel.BL.WebmasterApi.QueryStats[] GetQueryPageStats(string siteUrl, string query) {
            return base.Channel.GetQueryPageStats(siteUrl, query);
        }
        
        public BrameVel.BL.WebmasterApi.QueryParameter[] GetQueryParameters(string siteUrl) {
            return base.Channel.GetQueryParameters(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.QueryStats[] GetQueryStats(string siteUrl) {
            return base.Channel.GetQueryStats(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.RankAndTrafficStats[] GetQueryTrafficStats(string siteUrl, string query) {
            return base.Channel.GetQueryTrafficStats(siteUrl, query);
        }
        
        public BrameVel.BL.WebmasterApi.RankAndTrafficStats[] GetRankAndTrafficStats(string siteUrl) {
            return base.Channel.GetRankAndTrafficStats(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.Keyword[] GetRelatedKeywords(string q, string country, string language, System.DateTime startDate, System.DateTime endDate) {
            return base.Channel.GetRelatedKeywords(q, country, language, startDate, endDate);
        }
        
        public BrameVel.BL.WebmasterApi.SiteMoveSettings[] GetSiteMoves(string siteUrl) {
            return base.Channel.GetSiteMoves(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.SiteRoles[] GetSiteRoles(string siteUrl, bool includeAllSubdomains) {
            return base.Channel.GetSiteRoles(siteUrl, includeAllSubdomains);
        }
        
        public BrameVel.BL.WebmasterApi.UrlInfo GetUrlInfo(string siteUrl, string url) {
            return base.Channel.GetUrlInfo(siteUrl, url);
        }
        
        public BrameVel.BL.WebmasterApi.LinkDetails GetUrlLinks(string siteUrl, string link, short page) {
            return base.Channel.GetUrlLinks(siteUrl, link, page);
        }
        
        public BrameVel.BL.WebmasterApi.UrlSubmissionQuota GetUrlSubmissionQuota(string siteUrl) {
            return base.Channel.GetUrlSubmissionQuota(siteUrl);
        }
        
        public BrameVel.BL.WebmasterApi.UrlTrafficInfo GetUrlTrafficInfo(string siteUrl, string url) {
            return base.Channel.GetUrlTrafficInfo(siteUrl, url);
        }
        
        public BrameVel.BL.WebmasterApi.Site[] GetUserSites() {
            return base.Channel.GetUserSites();
        }
        
        public void RemoveBlockedUrl(string siteUrl, BlockedUrl blockedUrl) {
            base.Channel.RemoveBlockedUrl(siteUrl, blockedUrl);
        }
        
        public void RemoveCountryRegionSettings(string siteUrl, CountryRegionSettings settings) {
            base.Channel.RemoveCountryRegionSettings(siteUrl, settings);
        }
        
        public void RemoveDeepLinkBlock(string siteUrl, string market, string searchUrl, string deepLinkUrl) {
            base.Channel.RemoveDeepLinkBlock(siteUrl, market, searchUrl, deepLinkUrl);
        }
        
        public void RemoveDisavowLink(string siteUrl, string urlsToProcess, int entitiesToProcess) {
            base.Channel.RemoveDisavowLink(siteUrl, urlsToProcess, entitiesToProcess);
        }
        
        public void RemoveFeed(string siteUrl, string feedUrl) {
            base.Channel.RemoveFeed(siteUrl, feedUrl);
        }
        
        public void RemovePagePreviewBlock(string siteUrl, string url) {
            base.Channel.RemovePagePreviewBlock(siteUrl, url);
        }
        
        public void RemoveQueryParameter(string siteUrl, string queryParameter) {
            base.Channel.RemoveQueryParameter(siteUrl, queryParameter);
        }
        
        public void RemoveSite(string siteUrl) {
            base.Channel.RemoveSite(siteUrl);
        }
        
        public void RemoveSiteRole(string siteUrl, SiteRoles siteRole) {
            base.Channel.RemoveSiteRole(siteUrl, siteRole);
        }
        
        public void SaveCrawlSettings(string siteUrl, CrawlSettings crawlSettings) {
            base.Channel.SaveCrawlSettings(siteUrl, crawlSettings);
        }
        
        public void SubmitFeed(string siteUrl, string feedUrl) {
            base.Channel.SubmitFeed(siteUrl, feedUrl);
        }
        
        public void SubmitSiteMove(string siteUrl, SiteMoveSettings settings) {
            base.Channel.SubmitSiteMove(siteUrl, settings);
        }
        
        public void SubmitUrl(string siteUrl, string url) {
            base.Channel.SubmitUrl(siteUrl, url);
        }
        
        public void UpdateDeepLink(string siteUrl, string algoUrl, string deepLink, BrameVel.BL.WebmasterApi.DeepLink.DeepLinkWeight weight) {
            base.Channel.UpdateDeepLink(siteUrl, algoUrl, deepLink, weight);
        }
        
        public bool VerifySite(string siteUrl) {
            return base.Channel.VerifySite(siteUrl);
        }
    }
}
