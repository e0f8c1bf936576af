/*
 * Stands in for the Moz links API (linkscape/url-metrics and linkscape/metadata). Each call must
 * carry AccessID, Signature and an Expires time still to come, else it is refused with 401.
 * url-metrics answers one row per posted URL, in posting order, holding the columns the Cols bits
 * ask for: the canonical URL is the posted URL without its scheme, every count and score is 0
 * (the stand-in has no link index). metadata/last_update is the time the stand-in started,
 * metadata/next_update one day later.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrameVel.ServiceStandIns
{
    public class Moz : IStandInService
    {
        /// <summary>
        /// The Cols bits and the response keys each one asks for.
        /// </summary>
        private static readonly Dictionary<long, string[]> columns = new Dictionary<long, string[]>
        {
            { 1, new[] { "ut" } },
            { 4, new[] { "uu" } },
            { 32, new[] { "ueid" } },
            { 64, new[] { "feid" } },
            { 128, new[] { "peid" } },
            { 2048, new[] { "uid" } },
            { 8192, new[] { "pid" } },
            { 16384, new[] { "umrp", "umrr" } },
            { 32768, new[] { "fmrp", "fmrr" } },
            { 536870912, new[] { "us" } },
            { 17179869184, new[] { "fipl" } },
            { 34359738368, new[] { "upa" } },
            { 68719476736, new[] { "pda" } },
            { 144115188075855872, new[] { "ulc" } }
        };

        private readonly StandInServer server;
        private readonly long started = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public Moz(StandInServer server)
        {
            this.server = server;
        }

        public StandInReply Answer(StandInRequest request)
        {
            if (!request.Path.StartsWith("/linkscape/", StringComparison.Ordinal))
                return null;
            string[] segments = StandInServer.Segments(request.Path);
            server.Log("Moz", request.Method + " " + request.Path + " AccessID=" + request.Query["AccessID"] + " " + request.Body);

            long expires;
            if (string.IsNullOrEmpty(request.Query["AccessID"]) || string.IsNullOrEmpty(request.Query["Signature"])
                || !long.TryParse(request.Query["Expires"], NumberStyles.None, CultureInfo.InvariantCulture, out expires)
                || expires < DateTimeOffset.UtcNow.ToUnixTimeSeconds())
                return StandInReply.Json(401, "{\"status\":\"401\",\"error_message\":\"Permission denied\"}");

            if (segments.Length == 3 && segments[1] == "metadata")
            {
                if (segments[2] == "last_update")
                    return StandInReply.Json(200, started.ToString(CultureInfo.InvariantCulture));
                if (segments[2] == "next_update")
                    return StandInReply.Json(200, (started + 86400).ToString(CultureInfo.InvariantCulture));
            }
            if (segments.Length == 2 && segments[1] == "url-metrics" && request.Method == "POST")
            {
                long cols;
                long.TryParse(request.Query["Cols"], NumberStyles.None, CultureInfo.InvariantCulture, out cols);
                JArray rows = new JArray();
                foreach (string url in JsonConvert.DeserializeObject<List<string>>(request.Body))
                {
                    JObject row = new JObject();
                    foreach (KeyValuePair<long, string[]> column in columns)
                        if ((cols & column.Key) != 0)
                            foreach (string key in column.Value)
                                row[key] = key == "uu" ? new JValue(StripScheme(url)) : key == "ut" ? new JValue("") : new JValue(0);
                    rows.Add(row);
                }
                return StandInReply.Json(200, rows.ToString(Formatting.None));
            }
            return StandInReply.Json(404, "{\"status\":\"404\",\"error_message\":\"Not found\"}");
        }

        private static string StripScheme(string url)
        {
            int i = url.IndexOf("://", StringComparison.Ordinal);
            return i < 0 ? url : url.Substring(i + 3);
        }
    }
}
