/*
 * Stands in for Bing Webmaster's SOAP API (webmaster/api.svc/soap?apikey=KEY), the two operations
 * the BL calls: GetUserSites lists the sites given on the command line as the key holder's verified
 * sites, and GetPageStats answers, for one of those sites, one row for the site's address dated
 * today, with no clicks or impressions (the stand-in has no traffic to report). A missing key or a
 * site that is not the user's is answered with a fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BrameVel.ServiceStandIns
{
    public class BingWebmaster : IStandInService
    {
        private static readonly XNamespace api = "http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api";
        private readonly StandInServer server;
        private readonly IList<string> sites;

        public BingWebmaster(StandInServer server, IList<string> sites)
        {
            this.server = server;
            this.sites = sites;
        }

        public StandInReply Answer(StandInRequest request)
        {
            if (request.Method != "POST" || !request.Path.EndsWith("/webmaster/api.svc/soap", StringComparison.OrdinalIgnoreCase))
                return null;
            XElement op = Soap.Operation(request);
            if (op == null)
                return null;
            server.Log("Bing", op.Name.LocalName + ": " + Soap.Summary(op));
            if (string.IsNullOrEmpty(request.Query["apikey"]))
                return Soap.Fault(op, "InvalidApiKey");

            XNamespace ns = op.Name.Namespace;
            switch (op.Name.LocalName)
            {
                case "GetUserSites":
                    return Soap.Reply(op, new XElement(ns + "GetUserSitesResult",
                        sites.Select(s => new XElement(api + "Site",
                            new XElement(api + "IsVerified", true),
                            new XElement(api + "Url", s)))));
                case "GetPageStats":
                    string siteUrl = op.Elements().Where(e => e.Name.LocalName == "siteUrl").Select(e => e.Value).FirstOrDefault();
                    if (!sites.Any(s => string.Equals(s.TrimEnd('/'), (siteUrl ?? "").TrimEnd('/'), StringComparison.OrdinalIgnoreCase)))
                        return Soap.Fault(op, "NotAuthorized");
                    // Fields in name order, as the data-contract client reads them.
                    return Soap.Reply(op, new XElement(ns + "GetPageStatsResult",
                        new XElement(api + "QueryStats",
                            new XElement(api + "AvgClickPosition", 0),
                            new XElement(api + "AvgImpressionPosition", 0),
                            new XElement(api + "Clicks", 0),
                            new XElement(api + "Date", XmlConvert.ToString(DateTime.UtcNow.Date, XmlDateTimeSerializationMode.Unspecified)),
                            new XElement(api + "Impressions", 0),
                            new XElement(api + "Query", siteUrl))));
                default:
                    return Soap.Fault(op, "Unknown operation " + op.Name.LocalName);
            }
        }
    }
}
