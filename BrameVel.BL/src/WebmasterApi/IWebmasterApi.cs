namespace BrameVel.BL.WebmasterApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api", ConfigurationName="WebmasterApi.IWebmasterApi")]
    public interface IWebmasterApi {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddBl" +
            "ockedUrl", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddBl" +
            "ockedUrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddBl" +
            "ockedUrlApiFaultFault", Name="ApiFault")]
        void AddBlockedUrl(string siteUrl, BrameVel.BL.WebmasterApi.BlockedUrl blockedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddCo" +
            "untryRegionSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddCo" +
            "untryRegionSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddCo" +
            "untryRegionSettingsApiFaultFault", Name="ApiFault")]
        void AddCountryRegionSettings(string siteUrl, BrameVel.BL.WebmasterApi.CountryRegionSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddDe" +
            "epLinkBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddDe" +
            "epLinkBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddDe" +
            "epLinkBlockApiFaultFault", Name="ApiFault")]
        void AddDeepLinkBlock(string siteUrl, string market, string searchUrl, string deepLinkUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddDi" +
            "savowedLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddDi" +
            "savowedLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddDi" +
            "savowedLinkApiFaultFault", Name="ApiFault")]
        void AddDisavowedLink(string siteUrl, string disavowUrl, int entityType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddQu" +
            "eryParameter", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddQu" +
            "eryParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddQu" +
            "eryParameterApiFaultFault", Name="ApiFault")]
        void AddQueryParameter(string siteUrl, string queryParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddPa" +
            "gePreviewBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddPa" +
            "gePreviewBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddPa" +
            "gePreviewBlockApiFaultFault", Name="ApiFault")]
        void AddPagePreviewBlock(string siteUrl, string url, string reason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSi" +
            "te", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSi" +
            "teResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSi" +
            "teApiFaultFault", Name="ApiFault")]
        void AddSite(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddCo" +
            "nnectedPage", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddCo" +
            "nnectedPageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddCo" +
            "nnectedPageApiFaultFault", Name="ApiFault")]
        void AddConnectedPage(string siteUrl, string masterUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSi" +
            "teRoles", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSi" +
            "teRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/AddSi" +
            "teRolesApiFaultFault", Name="ApiFault")]
        void AddSiteRoles(string siteUrl, string delegatedUrl, string userEmail, string authenticationCode, bool isAdministrator, bool isReadOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Enable" +
            "DisableQueryParameter", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Enable" +
            "DisableQueryParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Enable" +
            "DisableQueryParameterApiFaultFault", Name="ApiFault")]
        void EnableDisableQueryParameter(string siteUrl, string queryParameter, bool isEnabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Fetch" +
            "Url", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Fetch" +
            "UrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Fetch" +
            "UrlApiFaultFault", Name="ApiFault")]
        void FetchUrl(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetAc" +
            "tivePagePreviewBlocks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetAc" +
            "tivePagePreviewBlocksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetAc" +
            "tivePagePreviewBlocksApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.PagePreview[] GetActivePagePreviewBlocks(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetBl" +
            "ockedUrls", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetBl" +
            "ockedUrlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetBl" +
            "ockedUrlsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.BlockedUrl[] GetBlockedUrls(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlInfoApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.UrlInfo[] GetChildrenUrlInfo(string siteUrl, string url, ushort page, BrameVel.BL.WebmasterApi.FilterProperties filterProperties);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlTrafficInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlTrafficInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCh" +
            "ildrenUrlTrafficInfoApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.UrlTrafficInfo[] GetChildrenUrlTrafficInfo(string siteUrl, string url, ushort page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "nnectedPages", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "nnectedPagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "nnectedPagesApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.ConnectedSite[] GetConnectedPages(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "untryRegionSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "untryRegionSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCo" +
            "untryRegionSettingsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.CountryRegionSettings[] GetCountryRegionSettings(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlIssues", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlIssuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlIssuesApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.UrlWithCrawlIssues[] GetCrawlIssues(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlSettingsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.CrawlSettings GetCrawlSettings(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetCr" +
            "awlStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.CrawlStats[] GetCrawlStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.DeepLink[] GetDeepLink(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkAlgoUrls", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkAlgoUrlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkAlgoUrlsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.DeepLinkAlgoUrl[] GetDeepLinkAlgoUrls(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkBlocks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkBlocksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDe" +
            "epLinkBlocksApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.DeepLinkBlock[] GetDeepLinkBlocks(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDi" +
            "savowedLinks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDi" +
            "savowedLinksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetDi" +
            "savowedLinksApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.DisavowedLink[] GetDisavowedLinks(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "edDetails", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "edDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "edDetailsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.Feed[] GetFeedDetails(string siteUrl, string feedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "eds", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "edsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "edsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.Feed[] GetFeeds(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrlDetails", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrlDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrlDetailsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.FetchedUrlDetails GetFetchedUrlDetails(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrls", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrlsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetFe" +
            "tchedUrlsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.FetchedUrl[] GetFetchedUrls(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "yword", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "ywordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "ywordApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.Keyword GetKeyword(string q, string country, string language, System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "ywordStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "ywordStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetKe" +
            "ywordStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.KeywordStats[] GetKeywordStats(string q, string country, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetLi" +
            "nkCounts", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetLi" +
            "nkCountsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetLi" +
            "nkCountsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.LinkCounts GetLinkCounts(string siteUrl, short page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geQueryStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geQueryStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geQueryStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.QueryStats[] GetPageQueryStats(string siteUrl, string page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetPa" +
            "geStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.QueryStats[] GetPageStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageDetailStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageDetailStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageDetailStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.DetailedQueryStats[] GetQueryPageDetailStats(string siteUrl, string query, string page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryPageStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.QueryStats[] GetQueryPageStats(string siteUrl, string query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryParameters", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryParametersApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.QueryParameter[] GetQueryParameters(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.QueryStats[] GetQueryStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryTrafficStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryTrafficStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetQu" +
            "eryTrafficStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.RankAndTrafficStats[] GetQueryTrafficStats(string siteUrl, string query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRa" +
            "nkAndTrafficStats", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRa" +
            "nkAndTrafficStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRa" +
            "nkAndTrafficStatsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.RankAndTrafficStats[] GetRankAndTrafficStats(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRe" +
            "latedKeywords", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRe" +
            "latedKeywordsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetRe" +
            "latedKeywordsApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.Keyword[] GetRelatedKeywords(string q, string country, string language, System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teMoves", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teMovesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teMovesApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.SiteMoveSettings[] GetSiteMoves(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teRoles", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetSi" +
            "teRolesApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.SiteRoles[] GetSiteRoles(string siteUrl, bool includeAllSubdomains);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lInfoApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.UrlInfo GetUrlInfo(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lLinks", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lLinksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lLinksApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.LinkDetails GetUrlLinks(string siteUrl, string link, short page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lSubmissionQuota", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lSubmissionQuotaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lSubmissionQuotaApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.UrlSubmissionQuota GetUrlSubmissionQuota(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lTrafficInfo", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lTrafficInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUr" +
            "lTrafficInfoApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.UrlTrafficInfo GetUrlTrafficInfo(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUs" +
            "erSites", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUs" +
            "erSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/GetUs" +
            "erSitesApiFaultFault", Name="ApiFault")]
        BrameVel.BL.WebmasterApi.Site[] GetUserSites();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "BlockedUrl", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "BlockedUrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "BlockedUrlApiFaultFault", Name="ApiFault")]
        void RemoveBlockedUrl(string siteUrl, BrameVel.BL.WebmasterApi.BlockedUrl blockedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "CountryRegionSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "CountryRegionSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "CountryRegionSettingsApiFaultFault", Name="ApiFault")]
        void RemoveCountryRegionSettings(string siteUrl, BrameVel.BL.WebmasterApi.CountryRegionSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "DeepLinkBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "DeepLinkBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "DeepLinkBlockApiFaultFault", Name="ApiFault")]
        void RemoveDeepLinkBlock(string siteUrl, string market, string searchUrl, string deepLinkUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "DisavowLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "DisavowLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "DisavowLinkApiFaultFault", Name="ApiFault")]
        void RemoveDisavowLink(string siteUrl, string urlsToProcess, int entitiesToProcess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "Feed", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "FeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "FeedApiFaultFault", Name="ApiFault")]
        void RemoveFeed(string siteUrl, string feedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "PagePreviewBlock", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "PagePreviewBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "PagePreviewBlockApiFaultFault", Name="ApiFault")]
        void RemovePagePreviewBlock(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "QueryParameter", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "QueryParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "QueryParameterApiFaultFault", Name="ApiFault")]
        void RemoveQueryParameter(string siteUrl, string queryParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "Site", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "SiteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "SiteApiFaultFault", Name="ApiFault")]
        void RemoveSite(string siteUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "SiteRole", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "SiteRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Remove" +
            "SiteRoleApiFaultFault", Name="ApiFault")]
        void RemoveSiteRole(string siteUrl, BrameVel.BL.WebmasterApi.SiteRoles siteRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/SaveCr" +
            "awlSettings", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/SaveCr" +
            "awlSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/SaveCr" +
            "awlSettingsApiFaultFault", Name="ApiFault")]
        void SaveCrawlSettings(string siteUrl, BrameVel.BL.WebmasterApi.CrawlSettings crawlSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "Feed", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "FeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "FeedApiFaultFault", Name="ApiFault")]
        void SubmitFeed(string siteUrl, string feedUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "SiteMove", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "SiteMoveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "SiteMoveApiFaultFault", Name="ApiFault")]
        void SubmitSiteMove(string siteUrl, BrameVel.BL.WebmasterApi.SiteMoveSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "Url", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "UrlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Submit" +
            "UrlApiFaultFault", Name="ApiFault")]
        void SubmitUrl(string siteUrl, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Updat" +
            "eDeepLink", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Updat" +
            "eDeepLinkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Updat" +
            "eDeepLinkApiFaultFault", Name="ApiFault")]
        void UpdateDeepLink(string siteUrl, string algoUrl, string deepLink, BrameVel.BL.WebmasterApi.DeepLink.DeepLinkWeight weight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Verif" +
            "ySite", ReplyAction="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Verif" +
            "ySiteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrameVel.BL.WebmasterApi.ApiFault), Action="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api/IWebmasterApi/Verif" +
            "ySiteApiFaultFault", Name="ApiFault")]
        bool VerifySite(string siteUrl);
    }
}
