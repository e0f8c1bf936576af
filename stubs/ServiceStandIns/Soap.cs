/*
 * Reads SOAP 1.1 and 1.2 requests and writes replies in the same SOAP version: the operation is
 * the first element of the body, and a reply is "<Operation>Response" holding the given content.
 */
using System.Linq;
using System.Xml.Linq;

namespace BrameVel.ServiceStandIns
{
    public static class Soap
    {
        private static readonly XNamespace soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace soap12 = "http://www.w3.org/2003/05/soap-envelope";

        /// <summary>
        /// The operation element of a SOAP request, or null when the body is not a SOAP envelope.
        /// </summary>
        public static XElement Operation(StandInRequest request)
        {
            if (!request.Body.TrimStart().StartsWith("<"))
                return null;
            XElement envelope = XDocument.Parse(request.Body).Root;
            if (envelope == null || envelope.Name.LocalName != "Envelope")
                return null;
            XElement body = envelope.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            return body == null ? null : body.Elements().FirstOrDefault();
        }

        /// <summary>
        /// The operation's leaf values as "name=value" pairs, long values cut, for the log.
        /// </summary>
        public static string Summary(XElement operation)
        {
            return string.Join(" ", operation.Descendants().Where(e => !e.HasElements && e.Value.Length > 0)
                .Select(e => e.Name.LocalName + "=" + (e.Value.Length > 80 ? "(" + e.Value.Length + " chars)" : e.Value)));
        }

        /// <summary>
        /// The reply envelope, in the request's SOAP version, around "&lt;op&gt;Response" in the
        /// operation's namespace holding the content.
        /// </summary>
        public static StandInReply Reply(XElement operation, params object[] content)
        {
            XNamespace env = operation.Parent.Parent.Name.Namespace;
            XElement response = new XElement(operation.Name.Namespace + (operation.Name.LocalName + "Response"), content);
            return Envelope(env, response, 200);
        }

        /// <summary>
        /// A fault with the reason given, as a SOAP 1.1 or 1.2 client fault.
        /// </summary>
        public static StandInReply Fault(XElement operation, string reason)
        {
            XNamespace env = operation.Parent.Parent.Name.Namespace;
            XElement fault = env == soap12
                ? new XElement(env + "Fault",
                    new XElement(env + "Code", new XElement(env + "Value", "soap:Sender")),
                    new XElement(env + "Reason", new XElement(env + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), reason)))
                : new XElement(env + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", reason));
            return Envelope(env, fault, 500);
        }

        private static StandInReply Envelope(XNamespace env, XElement content, int status)
        {
            XElement envelope = new XElement(env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", env),
                new XElement(env + "Body", content));
            return new StandInReply
            {
                Status = status,
                ContentType = (env == soap12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8",
                Body = new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting)
            };
        }
    }
}
