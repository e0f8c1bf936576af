/*
 * Stands in for the Google Search Console API v1 client (Google.Apis.SearchConsole.v1), which no
 * package registry serves, on the served Google.Apis core. It sends the requests BL makes: list the
 * user's sites, query search analytics, and inspect a URL. The base address is the initializer's
 * BaseUri, else the GoogleSearchConsoleBaseUri application setting, else Google's own address.
 */
using System.Collections.Generic;
using System.Configuration;
using Google.Apis.Requests;
using Google.Apis.SearchConsole.v1.Data;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.SearchConsole.v1
{
    public class SearchConsoleService : BaseClientService
    {
        public SearchConsoleService(Initializer initializer) : base(initializer)
        {
            Sites = new SitesResource(this);
            Searchanalytics = new SearchanalyticsResource(this);
            UrlInspection = new UrlInspectionResource(this);
        }

        public override IList<string> Features => new string[0];

        public override string Name => "searchconsole";

        public override string BaseUri =>
            BaseUriOverride ?? ConfigurationManager.AppSettings["GoogleSearchConsoleBaseUri"] ?? "https://searchconsole.googleapis.com/";

        public override string BasePath => "";

        public override string BatchUri => BaseUri + "batch";

        public override string BatchPath => "batch";

        /// <summary>
        /// Only the read-only scope is here. The client also defines Webmasters, the read-write
        /// scope.
        /// </summary>
        public class Scope
        {
            public static string WebmastersReadonly = "https://www.googleapis.com/auth/webmasters.readonly";
        }

        public virtual SitesResource Sites { get; }
        public virtual SearchanalyticsResource Searchanalytics { get; }
        public virtual UrlInspectionResource UrlInspection { get; }
    }

    /// <summary>
    /// Base of the Search Console requests: their JSON answers are parsed into TResponse.
    /// </summary>
    public abstract class SearchConsoleBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        /// <summary>
        /// The client's base request registers the standard query parameters, such as fields, key,
        /// alt and quotaUser. This stub registers none, so its requests can't set them.
        /// </summary>
        protected SearchConsoleBaseServiceRequest(IClientService service) : base(service)
        {
        }
    }

    /// <summary>
    /// Only List is here. The client's Sites resource can also add, delete and get a site, and the
    /// client service has a Sitemaps resource as well.
    /// </summary>
    public class SitesResource
    {
        private readonly IClientService service;

        public SitesResource(IClientService service)
        {
            this.service = service;
        }

        public virtual ListRequest List()
        {
            return new ListRequest(service);
        }

        public class ListRequest : SearchConsoleBaseServiceRequest<SitesListResponse>
        {
            public ListRequest(IClientService service) : base(service)
            {
                InitParameters();
            }

            public override string MethodName => "list";
            public override string HttpMethod => "GET";
            public override string RestPath => "webmasters/v3/sites";
        }
    }

    public class SearchanalyticsResource
    {
        private readonly IClientService service;

        public SearchanalyticsResource(IClientService service)
        {
            this.service = service;
        }

        public virtual QueryRequest Query(SearchAnalyticsQueryRequest body, string siteUrl)
        {
            return new QueryRequest(service, body, siteUrl);
        }

        public class QueryRequest : SearchConsoleBaseServiceRequest<SearchAnalyticsQueryResponse>
        {
            public QueryRequest(IClientService service, SearchAnalyticsQueryRequest body, string siteUrl) : base(service)
            {
                SiteUrl = siteUrl;
                Body = body;
                InitParameters();
            }

            [RequestParameter("siteUrl", RequestParameterType.Path)]
            public virtual string SiteUrl { get; private set; }

            private SearchAnalyticsQueryRequest Body { get; set; }

            protected override object GetBody() => Body;

            public override string MethodName => "query";
            public override string HttpMethod => "POST";
            public override string RestPath => "webmasters/v3/sites/{siteUrl}/searchAnalytics/query";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("siteUrl", new Google.Apis.Discovery.Parameter
                {
                    Name = "siteUrl",
                    IsRequired = true,
                    ParameterType = "path"
                });
            }
        }
    }

    public class UrlInspectionResource
    {
        public UrlInspectionResource(IClientService service)
        {
            Index = new IndexResource(service);
        }

        public virtual IndexResource Index { get; }

        public class IndexResource
        {
            private readonly IClientService service;

            public IndexResource(IClientService service)
            {
                this.service = service;
            }

            public virtual InspectRequest Inspect(InspectUrlIndexRequest body)
            {
                return new InspectRequest(service, body);
            }

            public class InspectRequest : SearchConsoleBaseServiceRequest<InspectUrlIndexResponse>
            {
                public InspectRequest(IClientService service, InspectUrlIndexRequest body) : base(service)
                {
                    Body = body;
                    InitParameters();
                }

                private InspectUrlIndexRequest Body { get; set; }

                protected override object GetBody() => Body;

                public override string MethodName => "inspect";
                public override string HttpMethod => "POST";
                public override string RestPath => "v1/urlInspection/index:inspect";
            }
        }
    }
}
