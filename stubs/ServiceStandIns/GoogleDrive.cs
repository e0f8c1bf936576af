/*
 * Stands in for Google Drive v3 and Sheets v4, as far as the export to Google Sheets goes: Drive
 * creates folders and files (a spreadsheet file also opens an empty spreadsheet with one sheet),
 * gets a file or the root folder, and lists the files a query names (name, mimeType, parent,
 * trashed); Sheets returns a spreadsheet's sheets, applies the cells of a batch update and reads a
 * range of values back. Everything lives in memory, built only from the requests received.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrameVel.ServiceStandIns
{
    /// <summary>
    /// Drive and Sheets calls share the files map under one lock; Sheets finds a spreadsheet only
    /// if Drive created it here with the spreadsheet mime type, and every call first needs a
    /// subject from GoogleApis.
    /// </summary>
    public class GoogleDrive : IStandInService
    {
        private const string RootId = "0AStandInRootFolder";
        private readonly GoogleApis google;
        private readonly Dictionary<string, JObject> files = new Dictionary<string, JObject>();
        /// <summary>
        /// Cell texts of each spreadsheet's only sheet, by row and column.
        /// </summary>
        private readonly Dictionary<string, SortedDictionary<int, SortedDictionary<int, string>>> sheets = new Dictionary<string, SortedDictionary<int, SortedDictionary<int, string>>>();

        public GoogleDrive(GoogleApis google)
        {
            this.google = google;
        }

        public StandInReply Answer(StandInRequest request)
        {
            bool drive = request.Path.StartsWith("/drive/v3/files", StringComparison.Ordinal);
            if (!drive && !request.Path.StartsWith("/v4/spreadsheets/", StringComparison.Ordinal))
                return null;
            google.Server.Log(drive ? "Drive" : "Sheets", request.Method + " " + request.Path + " q=" + request.Query["q"] + " " + (request.Body.Length > 200 ? "(" + request.Body.Length + " chars)" : request.Body));
            if (google.Subject(request) == null)
                return GoogleApis.Error(401, "UNAUTHENTICATED", "Request is missing required authentication credential.");
            string[] segments = StandInServer.Segments(request.Path);
            lock (files)
                return drive ? Drive(request, segments) : Sheets(request, segments);
        }

        private StandInReply Drive(StandInRequest request, string[] segments)
        {
            if (segments.Length == 3 && request.Method == "POST")
            {
                JObject file = JObject.Parse(request.Body);
                file["id"] = "1StandIn" + (files.Count + 1).ToString(CultureInfo.InvariantCulture);
                file["parents"] = new JArray((file["parents"] ?? new JArray("root")).Select(p => (string)p == "root" ? RootId : (string)p));
                file["trashed"] = false;
                files[(string)file["id"]] = file;
                if ((string)file["mimeType"] == "application/vnd.google-apps.spreadsheet")
                    sheets[(string)file["id"]] = new SortedDictionary<int, SortedDictionary<int, string>>();
                return StandInReply.Json(200, file.ToString(Formatting.None));
            }
            if (segments.Length == 3 && request.Method == "GET")
            {
                string q = request.Query["q"] ?? "";
                IEnumerable<JObject> found = files.Values;
                // Only name = '…', field = true/false and '…' in parents terms count; any other
                // text, including or, not and contains, is skipped, so terms always combine as
                // and, where Drive rejects a query it cannot parse.
                foreach (Match m in Regex.Matches(q, @"(\w+)\s*=\s*'((?:[^'\\]|\\.)*)'|(\w+)\s*=\s*(true|false)|'([^']*)'\s+in\s+parents"))
                {
                    Match term = m;
                    if (term.Groups[1].Success)
                        found = found.Where(f => (string)f[term.Groups[1].Value] == Regex.Unescape(term.Groups[2].Value));
                    else if (term.Groups[3].Success)
                        found = found.Where(f => string.Equals(((bool?)f[term.Groups[3].Value] ?? false).ToString(), term.Groups[4].Value, StringComparison.OrdinalIgnoreCase));
                    else
                        found = found.Where(f => f["parents"].Any(p => (string)p == (term.Groups[5].Value == "root" ? RootId : term.Groups[5].Value)));
                }
                // Lists each match with every stored field and no page token, ignoring the fields
                // parameter; Drive by default gives only kind, id, name and mimeType per file.
                return StandInReply.Json(200, new JObject(new JProperty("files", new JArray(found))).ToString(Formatting.None));
            }
            if (segments.Length == 4 && request.Method == "GET")
            {
                if (segments[3] == "root" || segments[3] == RootId)
                    return StandInReply.Json(200, new JObject(new JProperty("id", RootId), new JProperty("name", "My Drive"),
                        new JProperty("mimeType", "application/vnd.google-apps.folder")).ToString(Formatting.None));
                JObject file;
                return files.TryGetValue(segments[3], out file) ? StandInReply.Json(200, file.ToString(Formatting.None))
                    : GoogleApis.Error(404, "NOT_FOUND", "File not found: " + segments[3] + ".");
            }
            return GoogleApis.Error(404, "NOT_FOUND", "Not found");
        }

        private StandInReply Sheets(StandInRequest request, string[] segments)
        {
            string id = segments[2].Split(':')[0];
            SortedDictionary<int, SortedDictionary<int, string>> grid;
            if (!sheets.TryGetValue(id, out grid))
                return GoogleApis.Error(404, "NOT_FOUND", "Requested entity was not found.");

            if (segments.Length == 3 && request.Method == "GET")
                return StandInReply.Json(200, new JObject(new JProperty("spreadsheetId", id),
                    new JProperty("properties", new JObject(new JProperty("title", files[id]["name"]))),
                    new JProperty("sheets", new JArray(new JObject(new JProperty("properties", new JObject(
                        new JProperty("sheetId", 0), new JProperty("title", "Sheet1"), new JProperty("index", 0))))))).ToString(Formatting.None));
            if (segments.Length == 3 && segments[2].EndsWith(":batchUpdate", StringComparison.Ordinal) && request.Method == "POST")
            {
                JArray requests = (JArray)JObject.Parse(request.Body)["requests"] ?? new JArray();
                // Only updateCells requests take effect; others, such as addSheet, are
                // acknowledged with an empty reply but change nothing, unlike Sheets.
                foreach (JToken update in requests.Select(r => r["updateCells"]).Where(u => u != null))
                {
                    int row = (int?)update.SelectToken("start.rowIndex") ?? (int?)update.SelectToken("range.startRowIndex") ?? 0;
                    int column = (int?)update.SelectToken("start.columnIndex") ?? (int?)update.SelectToken("range.startColumnIndex") ?? 0;
                    foreach (JToken rowData in update["rows"] ?? new JArray())
                    {
                        int c = column;
                        foreach (JToken cell in rowData["values"] ?? new JArray())
                        {
                            JProperty value = cell["userEnteredValue"] is JObject ? ((JObject)cell["userEnteredValue"]).Properties().FirstOrDefault() : null;
                            if (!grid.ContainsKey(row))
                                grid[row] = new SortedDictionary<int, string>();
                            grid[row][c++] = value == null ? "" : (string)value.Value;
                        }
                        row++;
                    }
                }
                return StandInReply.Json(200, new JObject(new JProperty("spreadsheetId", id),
                    new JProperty("replies", new JArray(requests.Select(r => new JObject())))).ToString(Formatting.None));
            }
            if (segments.Length == 5 && segments[3] == "values" && request.Method == "GET")
                return Values(segments[4], grid);
            return GoogleApis.Error(404, "NOT_FOUND", "Not found");
        }

        /// <summary>
        /// The values of a range such as "A:A" or "Sheet1!B2:C", row by row up to the last row that
        /// holds any.
        /// </summary>
        private static StandInReply Values(string range, SortedDictionary<int, SortedDictionary<int, string>> grid)
        {
            // The sheet name before ! is dropped, so any name reads the one grid, where Sheets
            // answers 400 for a sheet that does not exist.
            Match m = Regex.Match(range.Substring(range.IndexOf('!') + 1), @"^([A-Z]+)(\d*)(?::([A-Z]*)(\d*))?$");
            if (!m.Success)
                return GoogleApis.Error(400, "INVALID_ARGUMENT", "Unable to parse range: " + range);
            int c0 = Column(m.Groups[1].Value);
            int c1 = m.Groups[3].Value.Length > 0 ? Column(m.Groups[3].Value) : m.Groups[3].Success ? int.MaxValue : c0;
            int r0 = m.Groups[2].Value.Length > 0 ? int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - 1 : 0;
            int r1 = m.Groups[4].Value.Length > 0 ? int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) - 1 : int.MaxValue;

            List<JArray> rows = new List<JArray>();
            for (int r = r0; r <= r1 && grid.Keys.Any(k => k >= r); r++)
            {
                SortedDictionary<int, string> cells;
                grid.TryGetValue(r, out cells);
                int last = cells == null ? -1 : cells.Keys.Where(k => k >= c0 && k <= c1).DefaultIfEmpty(-1).Max();
                rows.Add(new JArray(Enumerable.Range(c0, Math.Max(0, last - c0 + 1)).Select(c => cells.ContainsKey(c) ? cells[c] : "")));
            }
            while (rows.Count > 0 && rows[rows.Count - 1].Count == 0)
                rows.RemoveAt(rows.Count - 1);
            JObject result = new JObject(new JProperty("range", range), new JProperty("majorDimension", "ROWS"));
            if (rows.Count > 0)
                result["values"] = new JArray(rows);
            return StandInReply.Json(200, result.ToString(Formatting.None));
        }

        private static int Column(string letters)
        {
            return letters.Aggregate(0, (n, ch) => n * 26 + (ch - 'A' + 1)) - 1;
        }
    }
}
