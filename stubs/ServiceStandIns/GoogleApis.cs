/*
 * Stands in for Google's OAuth 2.0 server and for the Search Console, URL Inspection and Indexing
 * APIs, single or in multipart batches. OAuth: the authorization page sends the browser straight
 * back with a code (or shows it to an out-of-band client); the token endpoint exchanges codes,
 * refresh tokens and service-account JWT assertions for access tokens, which every API call must
 * then carry. The sites given on the command line are the user's verified properties: sites.list
 * lists them, and a property or URL outside them is refused as Google refuses it. Search analytics
 * rows are built from the request: the values its equals filters name for each dimension (else the
 * property's address for page, each day of the range for date, the three device types for device,
 * "zzz" for country), kept when every filter matches, with no clicks or impressions. URL
 * inspection reports the URL as unknown to Google; the Indexing API keeps the notifications
 * published to it and answers metadata from them (404 for a URL never notified).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrameVel.ServiceStandIns
{
    public class GoogleApis : IStandInService
    {
        private readonly StandInServer server;
        private readonly IList<string> sites;
        /// <summary>
        /// Subjects (client id, login hint or service-account e-mail) by access token, refresh
        /// token and authorization code.
        /// </summary>
        private readonly Dictionary<string, string> accessTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        private readonly Dictionary<string, JObject> notifications = new Dictionary<string, JObject>();

        public GoogleApis(StandInServer server, IList<string> sites)
        {
            this.server = server;
            this.sites = sites;
        }

        public StandInServer Server
        {
            get { return server; }
        }

        public StandInReply Answer(StandInRequest request)
        {
            string path = request.Path;
            if (path == "/o/oauth2/auth" || path == "/o/oauth2/v2/auth")
                return Authorize(request);
            if (path == "/token" || path == "/o/oauth2/token" || path == "/oauth2/v4/token")
                return Token(request);
            if (path == "/batch" || path.StartsWith("/batch/", StringComparison.Ordinal))
                return Batch(request);

            bool known = path.StartsWith("/webmasters/v3/sites", StringComparison.Ordinal) || path.StartsWith("/oauth2/v3/userinfo", StringComparison.Ordinal)
                || path == "/v1/urlInspection/index:inspect" || path.StartsWith("/v3/urlNotifications", StringComparison.Ordinal);
            if (!known)
                return null;
            server.Log("Google", request.Method + " " + path + " " + string.Join("&", request.Query.AllKeys.Select(k => k + "=" + request.Query[k])) + " " + request.Body);
            string subject = Subject(request);
            if (subject == null)
                return Error(401, "UNAUTHENTICATED", "Request is missing required authentication credential.");

            string[] segments = StandInServer.Segments(path);
            if (path == "/webmasters/v3/sites")
                return StandInReply.Json(200, new JObject(new JProperty("siteEntry",
                    new JArray(sites.Select(s => new JObject(new JProperty("siteUrl", s), new JProperty("permissionLevel", "siteOwner"))))))
                    .ToString(Formatting.None));
            if (segments.Length == 6 && segments[4] == "searchAnalytics" && segments[5] == "query" && request.Method == "POST")
                return SearchAnalytics(segments[3], JObject.Parse(request.Body));
            if (path.StartsWith("/oauth2/v3/userinfo", StringComparison.Ordinal))
                return StandInReply.Json(200, new JObject(new JProperty("sub", subject), new JProperty("email", subject)).ToString(Formatting.None));
            if (path == "/v1/urlInspection/index:inspect" && request.Method == "POST")
                return Inspect(JObject.Parse(request.Body));
            if (path == "/v3/urlNotifications:publish" && request.Method == "POST")
                return Publish(JObject.Parse(request.Body));
            if (path == "/v3/urlNotifications/metadata" && request.Method == "GET")
            {
                JObject metadata;
                lock (notifications)
                    notifications.TryGetValue(request.Query["url"] ?? "", out metadata);
                return metadata == null ? Error(404, "NOT_FOUND", "Requested entity was not found.")
                    : StandInReply.Json(200, metadata.ToString(Formatting.None));
            }
            return Error(404, "NOT_FOUND", "Not found");
        }

        /// <summary>
        /// The subject of the request's bearer token, or null when it carries none that was issued.
        /// </summary>
        public string Subject(StandInRequest request)
        {
            string header = request.Headers["Authorization"] ?? "";
            string subject;
            lock (accessTokens)
                return header.StartsWith("Bearer ", StringComparison.Ordinal) && accessTokens.TryGetValue(header.Substring(7).Trim(), out subject) ? subject : null;
        }

        public static StandInReply Error(int code, string status, string message)
        {
            return StandInReply.Json(code, new JObject(new JProperty("error", new JObject(
                new JProperty("code", code), new JProperty("message", message), new JProperty("status", status)))).ToString(Formatting.None));
        }

        /// <summary>
        /// Unlike Google's server, this stub shows no consent screen and does not check client_id,
        /// scope or redirect_uri against any registration: any request that has a redirect_uri gets
        /// a fresh code at once, recorded for the login hint or else for the client id.
        /// </summary>
        private StandInReply Authorize(StandInRequest request)
        {
            string redirect = request.Query["redirect_uri"];
            server.Log("Google", "authorize client_id=" + request.Query["client_id"] + " scope=" + request.Query["scope"]);
            if (string.IsNullOrEmpty(redirect))
                return Error(400, "INVALID_ARGUMENT", "Missing redirect_uri");
            string code = NewKey();
            lock (accessTokens)
                codes[code] = request.Query["login_hint"] ?? request.Query["client_id"];
            if (redirect.StartsWith("urn:ietf:wg:oauth:2.0:oob", StringComparison.Ordinal))
            {
                // Out of band: the page shows the code for the user to paste into the program.
                string encoded = HttpUtility.HtmlEncode(code);
                return new StandInReply { ContentType = "text/html; charset=UTF-8",
                    Body = "<html><head><title>Success code=" + encoded + "</title></head><body><p>Copy this code into the program:</p><input readonly value=\"" + encoded + "\"></body></html>" };
            }
            StandInReply reply = new StandInReply { Status = 302, ContentType = "text/plain" };
            reply.Headers["Location"] = redirect + (redirect.Contains("?") ? "&" : "?") + "code=" + code
                + "&state=" + HttpUtility.UrlEncode(request.Query["state"] ?? "") + "&scope=" + HttpUtility.UrlEncode(request.Query["scope"] ?? "");
            return reply;
        }

        /// <summary>
        /// The client id and client secret are never checked here, unlike Google's token endpoint,
        /// which rejects an unknown client or a wrong secret.
        /// </summary>
        private StandInReply Token(StandInRequest request)
        {
            var form = HttpUtility.ParseQueryString(request.Body);
            string grant = form["grant_type"];
            server.Log("Google", "token grant_type=" + grant + " client_id=" + form["client_id"]);
            string subject = null;
            bool withRefresh = false;
            lock (accessTokens)
            {
                if (grant == "authorization_code" && codes.TryGetValue(form["code"] ?? "", out subject))
                {
                    codes.Remove(form["code"]);
                    withRefresh = true;
                }
                else if (grant == "refresh_token")
                    refreshTokens.TryGetValue(form["refresh_token"] ?? "", out subject);
                else if (grant == "urn:ietf:params:oauth:grant-type:jwt-bearer")
                    subject = JwtIssuer(form["assertion"]);
            }
            if (subject == null)
                return StandInReply.Json(400, "{\"error\":\"invalid_grant\",\"error_description\":\"Bad Request\"}");

            // The reply says the token lasts 3599 seconds, but this stub never expires or revokes
            // an access token, whereas Google's access tokens stop working once that time has
            // passed.
            JObject token = new JObject(new JProperty("access_token", NewKey()), new JProperty("expires_in", 3599), new JProperty("token_type", "Bearer"));
            if (form["scope"] != null)
                token["scope"] = form["scope"];
            lock (accessTokens)
            {
                accessTokens[(string)token["access_token"]] = subject;
                if (withRefresh)
                {
                    token["refresh_token"] = NewKey();
                    refreshTokens[(string)token["refresh_token"]] = subject;
                }
            }
            return StandInReply.Json(200, token.ToString(Formatting.None));
        }

        /// <summary>
        /// The "iss" claim of a JWT assertion (the service account), or null when it is malformed.
        /// </summary>
        private static string JwtIssuer(string assertion)
        {
            // Only the payload is decoded: the signature, audience and expiry of the assertion are
            // not checked, whereas Google verifies a service-account assertion against the
            // account's key before it issues a token.
            string[] parts = (assertion ?? "").Split('.');
            if (parts.Length != 3)
                return null;
            string payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            try
            {
                return (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))["iss"];
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string NewKey()
        {
            return "standin-" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// True when the URL lies in one of the user's properties (a URL prefix, or sc-domain:host).
        /// </summary>
        private bool Owns(string url)
        {
            Uri uri;
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri))
                return false;
            return sites.Any(s => s.StartsWith("sc-domain:", StringComparison.Ordinal)
                ? uri.Host.EndsWith(s.Substring(10), StringComparison.OrdinalIgnoreCase)
                : url.StartsWith(s, StringComparison.OrdinalIgnoreCase));
        }

        private StandInReply SearchAnalytics(string property, JObject query)
        {
            if (!sites.Contains(property))
                return Error(403, "PERMISSION_DENIED", "User does not have sufficient permission for site '" + property + "'.");

            List<JObject> filters = query.SelectTokens("dimensionFilterGroups[*].filters[*]").OfType<JObject>().ToList();
            List<string> dimensions = (query["dimensions"] ?? new JArray()).Select(d => (string)d).ToList();
            IEnumerable<List<string>> keys = new[] { new List<string>() };
            foreach (string dimension in dimensions)
            {
                List<string> values = filters.Where(f => (string)f["dimension"] == dimension && ((string)f["operator"] ?? "equals") == "equals")
                    .Select(f => (string)f["expression"]).ToList();
                if (values.Count == 0)
                    values = DefaultValues(dimension, property, query).ToList();
                keys = keys.SelectMany(k => values.Where(v => filters.Where(f => (string)f["dimension"] == dimension).All(f => Matches(f, v)))
                    .Select(v => k.Concat(new[] { v }).ToList())).ToList();
            }

            int startRow = (int?)query["startRow"] ?? 0;
            int rowLimit = (int?)query["rowLimit"] ?? 1000;
            JArray rows = new JArray(keys.Skip(startRow).Take(rowLimit).Select(k =>
            {
                JObject row = new JObject();
                if (k.Count > 0)
                    row["keys"] = new JArray(k);
                row["clicks"] = 0;
                row["impressions"] = 0;
                row["ctr"] = 0;
                row["position"] = 0;
                return row;
            }));
            JObject result = new JObject();
            if (rows.Count > 0)
                result["rows"] = rows;
            result["responseAggregationType"] = dimensions.Contains("page") ? "byPage" : "byProperty";
            return StandInReply.Json(200, result.ToString(Formatting.None));
        }

        private static IEnumerable<string> DefaultValues(string dimension, string property, JObject query)
        {
            switch (dimension)
            {
                case "page":
                    return new[] { property.StartsWith("sc-domain:", StringComparison.Ordinal) ? "https://" + property.Substring(10) + "/" : property };
                case "device":
                    return new[] { "DESKTOP", "MOBILE", "TABLET" };
                case "country":
                    return new[] { "zzz" };
                case "date":
                    DateTime start, end;
                    if (!DateTime.TryParseExact((string)query["startDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
                        || !DateTime.TryParseExact((string)query["endDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
                        return new string[0];
                    return Enumerable.Range(0, Math.Max(0, (end - start).Days + 1)).Select(d => start.AddDays(d).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                default:
                    // Queries and search appearances: none is known unless the request names it.
                    return new string[0];
            }
        }

        private static bool Matches(JObject filter, string value)
        {
            string expression = (string)filter["expression"] ?? "";
            switch ((string)filter["operator"] ?? "equals")
            {
                case "equals": return string.Equals(value, expression, StringComparison.OrdinalIgnoreCase);
                case "notEquals": return !string.Equals(value, expression, StringComparison.OrdinalIgnoreCase);
                case "contains": return value.IndexOf(expression, StringComparison.OrdinalIgnoreCase) >= 0;
                case "notContains": return value.IndexOf(expression, StringComparison.OrdinalIgnoreCase) < 0;
                case "includingRegex": return Regex.IsMatch(value, expression);
                case "excludingRegex": return !Regex.IsMatch(value, expression);
                default: return false;
            }
        }

        private StandInReply Inspect(JObject body)
        {
            string url = (string)body["inspectionUrl"];
            string property = (string)body["siteUrl"];
            if (property == null || !sites.Contains(property))
                return Error(403, "PERMISSION_DENIED", "You do not own this site, or the inspected URL is not part of this property.");
            if (!Owns(url))
                return Error(400, "INVALID_ARGUMENT", "Invalid argument: inspectionUrl is not part of the property.");
            JObject result = new JObject(new JProperty("inspectionResult", new JObject(
                new JProperty("inspectionResultLink", server.Address + "search-console/inspect?resource_id=" + HttpUtility.UrlEncode(property) + "&id=" + HttpUtility.UrlEncode(url)),
                new JProperty("indexStatusResult", new JObject(
                    new JProperty("verdict", "NEUTRAL"),
                    new JProperty("coverageState", "URL is unknown to Google"),
                    new JProperty("robotsTxtState", "ROBOTS_TXT_STATE_UNSPECIFIED"),
                    new JProperty("indexingState", "INDEXING_STATE_UNSPECIFIED"),
                    new JProperty("pageFetchState", "PAGE_FETCH_STATE_UNSPECIFIED"))))));
            return StandInReply.Json(200, result.ToString(Formatting.None));
        }

        private StandInReply Publish(JObject notification)
        {
            string url = (string)notification["url"];
            string type = (string)notification["type"];
            if (type != "URL_UPDATED" && type != "URL_DELETED")
                return Error(400, "INVALID_ARGUMENT", "Invalid value at 'url_notification.type'.");
            if (!Owns(url))
                return Error(403, "PERMISSION_DENIED", "Permission denied. Failed to verify the URL ownership.");
            JObject latest = new JObject(new JProperty("url", url), new JProperty("type", type),
                new JProperty("notifyTime", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)));
            JObject metadata;
            lock (notifications)
            {
                if (!notifications.TryGetValue(url, out metadata))
                    notifications[url] = metadata = new JObject(new JProperty("url", url));
                metadata[type == "URL_UPDATED" ? "latestUpdate" : "latestRemove"] = latest;
                metadata = (JObject)metadata.DeepClone();
            }
            return StandInReply.Json(200, new JObject(new JProperty("urlNotificationMetadata", metadata)).ToString(Formatting.None));
        }

        /// <summary>
        /// Answers a multipart/mixed batch: each part is an HTTP request, answered in order as an
        /// HTTP response part. A part with no Authorization header uses the batch's own.
        /// </summary>
        private StandInReply Batch(StandInRequest request)
        {
            Match boundary = Regex.Match(request.ContentType, "boundary=\"?([^\";]+)\"?");
            if (!boundary.Success)
                return Error(400, "INVALID_ARGUMENT", "Not a multipart batch");
            server.Log("Google", "batch " + request.Path);
            StringBuilder answer = new StringBuilder();
            const string outBoundary = "batch_standin";
            string[] parts = request.Body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None);
            foreach (string part in parts.Skip(1))
            {
                if (part.StartsWith("--", StringComparison.Ordinal))
                    break;
                string[] sections = Regex.Split(part.Trim('\r', '\n'), "\r?\n\r?\n");
                Match contentId = Regex.Match(sections[0], "Content-ID:\\s*<?([^>\r\n]+)>?", RegexOptions.IgnoreCase);
                string[] httpHead = Regex.Split(sections.Length > 1 ? sections[1] : "", "\r?\n");
                string[] requestLine = httpHead[0].Split(' ');
                string target = requestLine.Length > 1 ? requestLine[1] : "/";
                if (target.StartsWith("http", StringComparison.Ordinal))
                    target = new Uri(target).PathAndQuery;
                string[] pathAndQuery = target.Split(new[] { '?' }, 2);
                StandInRequest inner = new StandInRequest
                {
                    Method = requestLine[0],
                    Path = pathAndQuery[0],
                    Query = HttpUtility.ParseQueryString(pathAndQuery.Length > 1 ? pathAndQuery[1] : ""),
                    Headers = new System.Collections.Specialized.NameValueCollection(),
                    Body = string.Join("\r\n\r\n", sections.Skip(2)).Trim('\r', '\n')
                };
                foreach (string header in httpHead.Skip(1))
                {
                    int colon = header.IndexOf(':');
                    if (colon > 0)
                        inner.Headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
                }
                if (inner.Headers["Authorization"] == null)
                    inner.Headers["Authorization"] = request.Headers["Authorization"];

                StandInReply reply = server.Dispatch(inner);
                answer.Append("--").Append(outBoundary).Append("\r\nContent-Type: application/http\r\n");
                if (contentId.Success)
                    answer.Append("Content-ID: <response-").Append(contentId.Groups[1].Value.Trim()).Append(">\r\n");
                // Each part's status line gives OK or Error as its reason phrase, not the standard
                // phrase for the code (such as Not Found for 404) that Google's batch responses
                // carry.
                answer.Append("\r\nHTTP/1.1 ").Append(reply.Status).Append(' ').Append(reply.Status < 400 ? "OK" : "Error")
                    .Append("\r\nContent-Type: ").Append(reply.ContentType).Append("\r\n\r\n").Append(reply.Body).Append("\r\n");
            }
            answer.Append("--").Append(outBoundary).Append("--\r\n");
            return new StandInReply { ContentType = "multipart/mixed; boundary=" + outBoundary, Body = answer.ToString() };
        }
    }
}
