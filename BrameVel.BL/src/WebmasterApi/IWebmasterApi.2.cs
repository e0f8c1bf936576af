namespace BrameVel.BL.WebmasterApi
{
    using System.ServiceModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), 
     System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api", ConfigurationName="WebmasterApi.IWebmasterApi")]
    public interface IWebmasterApi
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddB" +
            "lockedUrl", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddBlockedUrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddBlockedUrlApiFaultFault", Name="ApiFault")]
        void AddBlockedUrl(string siteUrl, BlockedUrl blockedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddC" +
            "ountryRegionSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddCountryRegionSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddCountryRegionSettingsApiFaultFault", Name="ApiFault")]
        void AddCountryRegionSettings(string siteUrl, CountryRegionSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddD" +
            "eepLinkBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/A" +
            "ddDeepLinkBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddDeepLinkBlockApiFaultFault", Name="ApiFault")]
        void AddDeepLinkBlock(string siteUrl, string market, string searchUrl, string deepLinkUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddD" +
            "isavowedLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/A" +
            "ddDisavowedLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddDisavowedLinkApiFaultFault", Name="ApiFault")]
        void AddDisavowedLink(string siteUrl, string disavowUrl, int entityType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddQ" +
            "ueryParameter", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddQueryParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddQueryParameterApiFaultFault", Name="ApiFault")]
        void AddQueryParameter(string siteUrl, string queryParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddP" +
            "agePreviewBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddPagePreviewBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddPagePreviewBlockApiFaultFault", Name="ApiFault")]
        void AddPagePreviewBlock(string siteUrl, string url, string reason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddS" +
            "ite", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSiteRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/A" +
            "ddSiteApiFaultFault", Name="ApiFault")]
        void AddSite(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddC" +
            "onnectedPage", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddConnectedPageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddConnectedPageApiFaultFault", Name="ApiFault")]
        void AddConnectedPage(string siteUrl, string masterUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddS" +
            "iteRoles", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddS" +
            "iteRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "AddSiteRolesApiFaultFault", Name="ApiFault")]
        void AddSiteRoles(string siteUrl, string delegatedUrl, string userEmail, string authenticationCode, bool isAdministrator, bool isReadOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Enab" +
            "leDisableQueryParameter", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "EnableDisableQueryParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "EnableDisableQueryParameterApiFaultFault", Name="ApiFault")]
        void EnableDisableQueryParameter(string siteUrl, string queryParameter, bool isEnabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Fetc" +
            "hUrl", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/FetchUrl" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "FetchUrlApiFaultFault", Name="ApiFault")]
        void FetchUrl(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetAc" +
            "tivePagePreviewBlocks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetActivePagePreviewBlocksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetActivePagePreviewBlocksApiFaultFault", Name="ApiFault")]
        PagePreview[] GetActivePagePreviewBlocks(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetBl" +
            "ockedUrls", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetB" +
            "lockedUrlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetBlockedUrlsApiFaultFault", Name="ApiFault")]
        BlockedUrl[] GetBlockedUrls(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetChildrenUrlInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetChildrenUrlInfoApiFaultFault", Name="ApiFault")]
        UrlInfo[] GetChildrenUrlInfo(string siteUrl, string url, ushort page, FilterProperties filterProperties);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlTrafficInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetChildrenUrlTrafficInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetChildrenUrlTrafficInfoApiFaultFault", Name="ApiFault")]
        UrlTrafficInfo[] GetChildrenUrlTrafficInfo(string siteUrl, string url, ushort page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "nnectedPages", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etConnectedPagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetConnectedPagesApiFaultFault", Name="ApiFault")]
        ConnectedSite[] GetConnectedPages(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "untryRegionSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetCountryRegionSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetCountryRegionSettingsApiFaultFault", Name="ApiFault")]
        CountryRegionSettings[] GetCountryRegionSettings(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlIssues", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etCrawlIssuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetCrawlIssuesApiFaultFault", Name="ApiFault")]
        UrlWithCrawlIssues[] GetCrawlIssues(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etCrawlSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetCrawlSettingsApiFaultFault", Name="ApiFault")]
        CrawlSettings GetCrawlSettings(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etCrawlStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetCrawlStatsApiFaultFault", Name="ApiFault")]
        CrawlStats[] GetCrawlStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDeep" +
            "LinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetDeepLinkApiFaultFault", Name="ApiFault")]
        DeepLink[] GetDeepLink(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkAlgoUrls", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetDeepLinkAlgoUrlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetDeepLinkAlgoUrlsApiFaultFault", Name="ApiFault")]
        DeepLinkAlgoUrl[] GetDeepLinkAlgoUrls(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkBlocks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetDeepLinkBlocksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetDeepLinkBlocksApiFaultFault", Name="ApiFault")]
        DeepLinkBlock[] GetDeepLinkBlocks(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDi" +
            "savowedLinks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etDisavowedLinksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetDisavowedLinksApiFaultFault", Name="ApiFault")]
        DisavowedLink[] GetDisavowedLinks(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "edDetails", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Get" +
            "FeedDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetFeedDetailsApiFaultFault", Name="ApiFault")]
        Feed[] GetFeedDetails(string siteUrl, string feedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "eds", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFeedsR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetFeedsApiFaultFault", Name="ApiFault")]
        Feed[] GetFeeds(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrlDetails", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetFetchedUrlDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetFetchedUrlDetailsApiFaultFault", Name="ApiFault")]
        FetchedUrlDetails GetFetchedUrlDetails(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrls", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etFetchedUrlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetFetchedUrlsApiFaultFault", Name="ApiFault")]
        FetchedUrl[] GetFetchedUrls(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "yword", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKeyw" +
            "ordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetKeywordApiFaultFault", Name="ApiFault")]
        Keyword GetKeyword(string q, string country, string language, System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "ywordStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Ge" +
            "tKeywordStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetKeywordStatsApiFaultFault", Name="ApiFault")]
        KeywordStats[] GetKeywordStats(string q, string country, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetLi" +
            "nkCounts", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Get" +
            "LinkCountsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetLinkCountsApiFaultFault", Name="ApiFault")]
        LinkCounts GetLinkCounts(string siteUrl, short page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geQueryStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetPageQueryStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetPageQueryStatsApiFaultFault", Name="ApiFault")]
        QueryStats[] GetPageQueryStats(string siteUrl, string page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetP" +
            "ageStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetPageStatsApiFaultFault", Name="ApiFault")]
        QueryStats[] GetPageStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageDetailStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryPageDetailStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryPageDetailStatsApiFaultFault", Name="ApiFault")]
        DetailedQueryStats[] GetQueryPageDetailStats(string siteUrl, string query, string page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryPageStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryPageStatsApiFaultFault", Name="ApiFault")]
        QueryStats[] GetQueryPageStats(string siteUrl, string query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryParameters", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryParametersApiFaultFault", Name="ApiFault")]
        QueryParameter[] GetQueryParameters(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/G" +
            "etQueryStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryStatsApiFaultFault", Name="ApiFault")]
        QueryStats[] GetQueryStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryTrafficStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryTrafficStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetQueryTrafficStatsApiFaultFault", Name="ApiFault")]
        RankAndTrafficStats[] GetQueryTrafficStats(string siteUrl, string query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRa" +
            "nkAndTrafficStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetRankAndTrafficStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetRankAndTrafficStatsApiFaultFault", Name="ApiFault")]
        RankAndTrafficStats[] GetRankAndTrafficStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRe" +
            "latedKeywords", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetRelatedKeywordsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetRelatedKeywordsApiFaultFault", Name="ApiFault")]
        Keyword[] GetRelatedKeywords(string q, string country, string language, System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teMoves", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Get" +
            "SiteMovesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetSiteMovesApiFaultFault", Name="ApiFault")]
        SiteMoveSettings[] GetSiteMoves(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teRoles", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Get" +
            "SiteRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetSiteRolesApiFaultFault", Name="ApiFault")]
        SiteRoles[] GetSiteRoles(string siteUrl, bool includeAllSubdomains);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUrlI" +
            "nfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUrlInfoApiFaultFault", Name="ApiFault")]
        UrlInfo GetUrlInfo(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lLinks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUrl" +
            "LinksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUrlLinksApiFaultFault", Name="ApiFault")]
        LinkDetails GetUrlLinks(string siteUrl, string link, short page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lSubmissionQuota", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUrlSubmissionQuotaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUrlSubmissionQuotaApiFaultFault", Name="ApiFault")]
        UrlSubmissionQuota GetUrlSubmissionQuota(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lTrafficInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUrlTrafficInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUrlTrafficInfoApiFaultFault", Name="ApiFault")]
        UrlTrafficInfo GetUrlTrafficInfo(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUs" +
            "erSites", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetU" +
            "serSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "GetUserSitesApiFaultFault", Name="ApiFault")]
        Site[] GetUserSites();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veBlockedUrl", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveBlockedUrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveBlockedUrlApiFaultFault", Name="ApiFault")]
        void RemoveBlockedUrl(string siteUrl, BlockedUrl blockedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veCountryRegionSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveCountryRegionSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveCountryRegionSettingsApiFaultFault", Name="ApiFault")]
        void RemoveCountryRegionSettings(string siteUrl, CountryRegionSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veDeepLinkBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveDeepLinkBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveDeepLinkBlockApiFaultFault", Name="ApiFault")]
        void RemoveDeepLinkBlock(string siteUrl, string market, string searchUrl, string deepLinkUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veDisavowLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveDisavowLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveDisavowLinkApiFaultFault", Name="ApiFault")]
        void RemoveDisavowLink(string siteUrl, string urlsToProcess, int entitiesToProcess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veFeed", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remov" +
            "eFeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveFeedApiFaultFault", Name="ApiFault")]
        void RemoveFeed(string siteUrl, string feedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "vePagePreviewBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemovePagePreviewBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemovePagePreviewBlockApiFaultFault", Name="ApiFault")]
        void RemovePagePreviewBlock(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veQueryParameter", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveQueryParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveQueryParameterApiFaultFault", Name="ApiFault")]
        void RemoveQueryParameter(string siteUrl, string queryParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veSite", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remov" +
            "eSiteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveSiteApiFaultFault", Name="ApiFault")]
        void RemoveSite(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remo" +
            "veSiteRole", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveSiteRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "RemoveSiteRoleApiFaultFault", Name="ApiFault")]
        void RemoveSiteRole(string siteUrl, SiteRoles siteRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Save" +
            "CrawlSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "SaveCrawlSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "SaveCrawlSettingsApiFaultFault", Name="ApiFault")]
        void SaveCrawlSettings(string siteUrl, CrawlSettings crawlSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Subm" +
            "itFeed", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "FeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "SubmitFeedApiFaultFault", Name="ApiFault")]
        void SubmitFeed(string siteUrl, string feedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Subm" +
            "itSiteMove", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Subm" +
            "itSiteMoveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "SubmitSiteMoveApiFaultFault", Name="ApiFault")]
        void SubmitSiteMove(string siteUrl, SiteMoveSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Subm" +
            "itUrl", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "UrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "SubmitUrlApiFaultFault", Name="ApiFault")]
        void SubmitUrl(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Upda" +
            "teDeepLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Up" +
            "dateDeepLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "UpdateDeepLinkApiFaultFault", Name="ApiFault")]
        void UpdateDeepLink(string siteUrl, string algoUrl, string deepLink, DeepLink.DeepLinkWeight weight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Veri" +
            "fySite", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Verif" +
            "ySiteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/" +
            "VerifySiteApiFaultFault", Name="ApiFault")]
        bool VerifySite(string siteUrl);
    }
}
