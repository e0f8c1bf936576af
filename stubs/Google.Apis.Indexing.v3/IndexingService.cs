/*
 * Stands in for the Google Indexing API v3 client (Google.Apis.Indexing.v3), which no package
 * registry serves, on the served Google.Apis core. It sends the two requests BL makes: read the
 * notification metadata of a URL and publish an update or removal. The base address is the
 * initializer's BaseUri, else the GoogleIndexingBaseUri application setting, else Google's own.
 */
using System.Collections.Generic;
using System.Configuration;
using Google.Apis.Indexing.v3.Data;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Indexing.v3
{
    public class IndexingService : BaseClientService
    {
        public IndexingService(Initializer initializer) : base(initializer)
        {
        }

        public override IList<string> Features => new string[0];

        public override string Name => "indexing";

        public override string BaseUri =>
            BaseUriOverride ?? ConfigurationManager.AppSettings["GoogleIndexingBaseUri"] ?? "https://indexing.googleapis.com/";

        public override string BasePath => "";

        public override string BatchUri => BaseUri + "batch";

        public override string BatchPath => "batch";

        public class Scope
        {
            public static string Indexing = "https://www.googleapis.com/auth/indexing";
        }
    }

    public class UrlNotificationsResource
    {
        public class GetMetadataRequest : ClientServiceRequest<UrlNotificationMetadata>
        {
            public GetMetadataRequest(IClientService service) : base(service)
            {
                InitParameters();
            }

            [RequestParameter("url", RequestParameterType.Query)]
            public virtual string Url { get; set; }

            public override string MethodName => "getMetadata";
            public override string HttpMethod => "GET";
            public override string RestPath => "v3/urlNotifications/metadata";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("url", new Google.Apis.Discovery.Parameter
                {
                    Name = "url",
                    IsRequired = false,
                    ParameterType = "query"
                });
            }
        }

        public class PublishRequest : ClientServiceRequest<PublishUrlNotificationResponse>
        {
            public PublishRequest(IClientService service, UrlNotification body) : base(service)
            {
                Body = body;
                InitParameters();
            }

            private UrlNotification Body { get; set; }

            protected override object GetBody() => Body;

            public override string MethodName => "publish";
            public override string HttpMethod => "POST";
            public override string RestPath => "v3/urlNotifications:publish";
        }
    }
}
