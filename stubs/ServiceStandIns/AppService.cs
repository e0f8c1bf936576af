/*
 * Stands in for the maker's app service (AppService.asmx, SOAP) that the program and its setup
 * call. It knows no subscriptions: subscription checks answer that none is found, trial
 * registrations, activation codes and subscription requests are refused, and the release the
 * client runs is reported as the latest one, not downloadable. Telemetry, setup telemetry, crash
 * reports, feedback messages and activation-code tracking are accepted and logged as received.
 * Replies use the namespace of the request, so every copy of the client contract reads them;
 * the fields of a reply stand in name order, as data-contract clients expect.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BrameVel.ServiceStandIns
{
    public class AppService : IStandInService
    {
        private readonly StandInServer server;

        public AppService(StandInServer server)
        {
            this.server = server;
        }

        public StandInReply Answer(StandInRequest request)
        {
            if (request.Method != "POST" || !request.Path.EndsWith("AppService.asmx", StringComparison.OrdinalIgnoreCase))
                return null;
            XElement op = Soap.Operation(request);
            if (op == null)
                return null;
            XNamespace ns = op.Name.Namespace;
            server.Log("AppService", op.Name.LocalName + ": " + Soap.Summary(op));

            switch (op.Name.LocalName)
            {
                case "GetLatestUpdate":
                    // The installed release is the latest: nothing to download, no trial to offer.
                    return Soap.Reply(op, new XElement(ns + "GetLatestUpdateResult",
                        new XElement(ns + "CanAdvertiseProTrial", false),
                        new XElement(ns + "IsReleaseDownloadable", false),
                        new XElement(ns + "ProductVersion", Child(op, "installedRelease")?.Value),
                        new XElement(ns + "SubscriptionCheckResult",
                            new XElement(ns + "SubscriptionCheck", Child(op, "subscription") == null ? "NullSubscriptionReceived" : "NoSubscriptionsFound")),
                        new XElement(ns + "Timestamp", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc))));
                case "CheckSubscription":
                    XElement checkRequest = Child(op, "subscriptionCheckRequest");
                    string check = checkRequest == null ? "NullRequestReceived"
                        : Child(checkRequest, "Subscription") == null ? "NullSubscriptionReceived" : "NoSubscriptionsFound";
                    return Soap.Reply(op, new XElement(ns + "CheckSubscriptionResult", new XElement(ns + "SubscriptionCheck", check)));
                case "GetProTrialSubscription":
                    string result = Child(op, "activationCodeRequest") == null ? "NullRequestReceived" : "ProTrialNotValid";
                    return Soap.Reply(op, new XElement(ns + "GetProTrialSubscriptionResult", new XElement(ns + "Result", result)));
                case "GetSubscription":
                case "GetSubscription2":
                case "GetActivationCode":
                    // Refused: the reply holds no subscription.
                    return Soap.Reply(op);
                case "SetMaintenanceState":
                    return Soap.Reply(op, new XElement(ns + "SetMaintenanceStateResult", false));
                case "SendAppTelemetry":
                case "SendSetupTelemetry":
                case "SubmitCrashInfo":
                case "SendMessage":
                case "TrackProTrialActivationCodeUse":
                    return Soap.Reply(op);
                default:
                    return Soap.Fault(op, "Unknown operation " + op.Name.LocalName);
            }
        }

        private static XElement Child(XElement parent, string localName)
        {
            return parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName && e.Attributes().All(a => a.Name.LocalName != "nil" || a.Value != "true"));
        }
    }
}
