/*
 * Stands in for the Google Sheets API v4 client (Google.Apis.Sheets.v4), which no package registry
 * serves, on the served Google.Apis core. It sends the requests the GUI makes: read a spreadsheet,
 * read a range of values, and apply a batch of updates. The base address is the initializer's
 * BaseUri, else the GoogleSheetsBaseUri application setting, else Google's own address.
 */
using System.Collections.Generic;
using System.Configuration;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Sheets.v4.Data;
using Google.Apis.Util;

namespace Google.Apis.Sheets.v4
{
    public class SheetsService : BaseClientService
    {
        public SheetsService(Initializer initializer) : base(initializer)
        {
            Spreadsheets = new SpreadsheetsResource(this);
        }

        public override IList<string> Features => new string[0];

        public override string Name => "sheets";

        public override string BaseUri =>
            BaseUriOverride ?? ConfigurationManager.AppSettings["GoogleSheetsBaseUri"] ?? "https://sheets.googleapis.com/";

        public override string BasePath => "";

        public override string BatchUri => BaseUri + "batch";

        public override string BatchPath => "batch";

        /// <summary>
        /// The client also lists the read-only and Drive scopes. Only the read-write spreadsheets
        /// scope is here.
        /// </summary>
        public class Scope
        {
            public static string Spreadsheets = "https://www.googleapis.com/auth/spreadsheets";
        }

        public virtual SpreadsheetsResource Spreadsheets { get; }
    }

    /// <summary>
    /// Base of the Sheets requests: their JSON answers are parsed into TResponse.
    /// </summary>
    public abstract class SheetsBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        /// <summary>
        /// Unlike the client's base request, this one registers no standard query parameters
        /// (fields, key, alt, quotaUser and the like), so none can be set on these requests.
        /// </summary>
        protected SheetsBaseServiceRequest(IClientService service) : base(service)
        {
        }

        /// <summary>
        /// Adds a path parameter that the rest path names in braces.
        /// </summary>
        protected void AddPathParameter(string name)
        {
            RequestParameters.Add(name, new Google.Apis.Discovery.Parameter
            {
                Name = name,
                IsRequired = true,
                ParameterType = "path"
            });
        }
    }

    public class SpreadsheetsResource
    {
        private readonly IClientService service;

        public SpreadsheetsResource(IClientService service)
        {
            this.service = service;
            Values = new ValuesResource(service);
        }

        public virtual ValuesResource Values { get; }

        public virtual GetRequest Get(string spreadsheetId)
        {
            return new GetRequest(service, spreadsheetId);
        }

        public virtual BatchUpdateRequest BatchUpdate(BatchUpdateSpreadsheetRequest body, string spreadsheetId)
        {
            return new BatchUpdateRequest(service, body, spreadsheetId);
        }

        /// <summary>
        /// The client's request also has the ranges and includeGridData query parameters. This one
        /// can't send them, so the service's defaults apply.
        /// </summary>
        public class GetRequest : SheetsBaseServiceRequest<Spreadsheet>
        {
            public GetRequest(IClientService service, string spreadsheetId) : base(service)
            {
                SpreadsheetId = spreadsheetId;
                InitParameters();
            }

            [RequestParameter("spreadsheetId", RequestParameterType.Path)]
            public virtual string SpreadsheetId { get; private set; }

            public override string MethodName => "get";
            public override string HttpMethod => "GET";
            public override string RestPath => "v4/spreadsheets/{spreadsheetId}";

            protected override void InitParameters()
            {
                base.InitParameters();
                AddPathParameter("spreadsheetId");
            }
        }

        public class BatchUpdateRequest : SheetsBaseServiceRequest<BatchUpdateSpreadsheetResponse>
        {
            public BatchUpdateRequest(IClientService service, BatchUpdateSpreadsheetRequest body, string spreadsheetId) : base(service)
            {
                SpreadsheetId = spreadsheetId;
                Body = body;
                InitParameters();
            }

            [RequestParameter("spreadsheetId", RequestParameterType.Path)]
            public virtual string SpreadsheetId { get; private set; }

            private BatchUpdateSpreadsheetRequest Body { get; set; }

            protected override object GetBody() => Body;

            public override string MethodName => "batchUpdate";
            public override string HttpMethod => "POST";
            public override string RestPath => "v4/spreadsheets/{spreadsheetId}:batchUpdate";

            protected override void InitParameters()
            {
                base.InitParameters();
                AddPathParameter("spreadsheetId");
            }
        }

        public class ValuesResource
        {
            private readonly IClientService service;

            public ValuesResource(IClientService service)
            {
                this.service = service;
            }

            public virtual GetRequest Get(string spreadsheetId, string range)
            {
                return new GetRequest(service, spreadsheetId, range);
            }

            /// <summary>
            /// The client's request also takes majorDimension, valueRenderOption and
            /// dateTimeRenderOption. None can be sent here, so values come back as the service
            /// formats them by default.
            /// </summary>
            public class GetRequest : SheetsBaseServiceRequest<ValueRange>
            {
                public GetRequest(IClientService service, string spreadsheetId, string range) : base(service)
                {
                    SpreadsheetId = spreadsheetId;
                    Range = range;
                    InitParameters();
                }

                [RequestParameter("spreadsheetId", RequestParameterType.Path)]
                public virtual string SpreadsheetId { get; private set; }

                [RequestParameter("range", RequestParameterType.Path)]
                public virtual string Range { get; private set; }

                public override string MethodName => "get";
                public override string HttpMethod => "GET";
                public override string RestPath => "v4/spreadsheets/{spreadsheetId}/values/{range}";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    AddPathParameter("spreadsheetId");
                    AddPathParameter("range");
                }
            }
        }
    }
}
