/*
 * Reads URLs from plain text or from CSV data and turns them into a list of distinct normalized
 * URLs, counting duplicates it discards. Every address goes through AddUrlToList, which parses it
 * with the caller's function and normalizes the query string and fragment. It then keys the result
 * by the descriptor's full string, so two spellings that normalize alike count as one. For CSV
 * input, GetUrlColumnIndex chooses the column first, and GetUrlListResult then reads that column
 * from each row after the header. Both paths raise PercentageChanged per item and once more at the
 * end.
 */
namespace BrameVel.BL.UrlImport {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using CSV;
    using Spider;

    public class UrlImporter {
        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        public UrlListResult GetUrlListFromPlainText(string text, Func<string, Uri> funcStringToUri, string[] paramsToSkip) {
            // All three line-break styles are split on, and empty lines are dropped before
            // progress is counted, so the progress total is the number of non-empty lines.
            var lines = text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var launcher = new ProgressiveLauncher(lines.Length);
            var result = new UrlListResult();
            var discardedDupes = 0;
            // The dictionary is local to one call, so duplicates are detected only within this
            // input and not against lists imported earlier.
            var dicUrls = new Dictionary<string, Uri>(StringComparer.InvariantCulture);
            var uriList = new List<UrlDescriptor>();

            foreach (var line in lines) {
                var progArgs = launcher.Evaluate();
                if (progArgs != null) {
                    OnPercentageChanged(progArgs);
                }

                // Plain-text lines must look like a URL before they are parsed, whereas CSV cells
                // in the chosen column are passed straight to the parser.
                if (line != null && UrlDescriptor.TextSeemsUrl(line)) {
                    if (!AddUrlToList(line, dicUrls, uriList, funcStringToUri, paramsToSkip)) {
                        discardedDupes++;
                    }
                }
            }

            result.UrlList = uriList;
            result.DiscardedDupes = discardedDupes;
            {
                var progArgs = launcher.Evaluate();
                if (progArgs != null) {
                    OnPercentageChanged(progArgs);
                }

                return result;
            }
        }

        /// <summary>
        /// The file stream is disposed as soon as the rows are read, so the returned rows cannot
        /// depend on it staying open.
        /// </summary>
        public static List<CsvRow> GetRowsOfCsvFile(string filePath, LinksCsvDescriptor csvDescriptor) {
            using (var stream = File.OpenRead(filePath)) {
                return GetRowsOfCsvStream(stream, csvDescriptor);
            }
        }

        public static List<CsvRow> GetRowsOfCsvStream(Stream stream, LinksCsvDescriptor csvDescriptor) {
            if (csvDescriptor == null) {
                // Only the descriptor is checked here; a null stream is passed on to the CSV
                // reader unchecked.
                throw new ArgumentNullException();
            }

            return CsvRow.ReadValues(stream, csvDescriptor);
        }

        /// <summary>
        /// Uses a fresh importer instance, so nothing can subscribe to its progress events; callers
        /// who want progress must call GetUrlListResult on their own instance.
        /// </summary>
        public static UrlListResult GetUrlListFromCsvStream(Stream stream, LinksCsvDescriptor csvDescriptor, Func<string, Uri> funcStringToUri, string[] paramsToSkip) {
            var rows = GetRowsOfCsvStream(stream, csvDescriptor);
            var urlImporter = new UrlImporter();
            var result = urlImporter.GetUrlListResult(rows, csvDescriptor, funcStringToUri, paramsToSkip);

            return result;
        }

        public UrlListResult GetUrlListResult(List<CsvRow> rows, LinksCsvDescriptor csvDescriptor, Func<string, Uri> funcStringToUri, string[] paramsToSkip) {
            var result = new UrlListResult();
            var discardedDupes = 0;
            var dicUrls = new Dictionary<string, Uri>(StringComparer.InvariantCulture);
            var uriList = new List<UrlDescriptor>();
            var urlColumnIndex = GetUrlColumnIndex(rows, csvDescriptor);
            // When no column could be found, the first column is used.
            if (urlColumnIndex == -1) {
                urlColumnIndex = 0;
            }

            var launcher = new ProgressiveLauncher(rows.Count);
            var rowIndex = -1;
            foreach (var row in rows) {
                var progArgs = launcher.Evaluate();
                if (progArgs != null) {
                    OnPercentageChanged(progArgs);
                }

                rowIndex++;
                // Rows up to and including the header row are skipped. Example: with
                // HeaderRowIndex 0, row 0 is skipped and reading starts at row 1.
                if (csvDescriptor.HeaderRowIndex != -1 && rowIndex <= csvDescriptor.HeaderRowIndex) {
                    continue;
                }

                string url = null;
                // Rows too short to reach the chosen column yield no URL and are counted neither
                // as URLs nor as duplicates.
                if (urlColumnIndex < row.Count) {
                    url = row[urlColumnIndex];
                }

                if (url != null) {
                    if (!AddUrlToList(url, dicUrls, uriList, funcStringToUri, paramsToSkip)) {
                        discardedDupes++;
                    }
                }
            }

            result.UrlList = uriList;
            result.DiscardedDupes = discardedDupes;
            result.UrlColumnIndex = urlColumnIndex;

            {
                var progArgs = launcher.Evaluate();
                if (progArgs != null) {
                    OnPercentageChanged(progArgs);
                }

                return result;
            }
        }

        protected virtual void OnPercentageChanged(ProgressionEventArgs e) {
            var itemCompleted = PercentageChanged;
            itemCompleted?.Invoke(this, e);
        }

        /// <summary>
        /// Returns false only for a duplicate; an address that the parser turns into null is
        /// silently dropped but still returns true, so it is not counted in DiscardedDupes.
        /// </summary>
        private static bool AddUrlToList(string address, Dictionary<string, Uri> uriDic, List<UrlDescriptor> uriList, Func<string, Uri> funcStringToUri, string[] paramsToSkip) {
            var uri = funcStringToUri(address);
            if (uri != null) {
                var normalizedString = GetNormalizedUrlString(uri, paramsToSkip);
                var normalizedUri = new Uri(normalizedString);
                var urlDescriptor = new UrlDescriptor(normalizedUri);

                var urlString = urlDescriptor.FullString;
                // The key is the descriptor's full string, compared case-sensitively under the
                // invariant culture.
                if (uriDic.ContainsKey(urlString)) {
                    return false;
                }

                uriDic[urlString] = normalizedUri;
                uriList.Add(new UrlDescriptor(normalizedUri));
            }

            return true;
        }

        private static string GetNormalizedUrlString(Uri uri, string[] paramsToSkip) {
            var queryString = QueryStringCollection.GetNormalizedQueryParameters(uri, paramsToSkip);
            var normalizedString = uri.GetLeftPart(UriPartial.Authority) + uri.AbsolutePath + queryString;
            if (uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture)) {
                normalizedString += uri.Fragment;
            }

            return normalizedString;
        }

        /// <summary>
        /// Picks the URL column in three ways, in order of priority: a header cell matching
        /// UrlFieldName case-insensitively, then UrlFieldIndex, then the first cell of a data row
        /// that looks like a URL. Rows before the header are ignored, and once a column is chosen,
        /// later rows do not change it. The result is -1 when none of these finds a column.
        /// </summary>
        public static int GetUrlColumnIndex(List<CsvRow> rows, LinksCsvDescriptor csvDescriptor) {
            var urlColumnIndex = -1;
            var rowIndex = -1;
            foreach (var row in rows) {
                rowIndex++;
                if (csvDescriptor.HeaderRowIndex != -1 && rowIndex < csvDescriptor.HeaderRowIndex) {
                    continue;
                }

                // ReSharper disable once PossibleNullReferenceException
                if (rowIndex == csvDescriptor.HeaderRowIndex) {
                    // FindIndex gives -1 when no header cell matches, which leaves the later
                    // fallbacks free to pick a column.
                    if (!string.IsNullOrEmpty(csvDescriptor.UrlFieldName)) {
                        // ReSharper disable once PossibleNullReferenceException
                        urlColumnIndex = row.FindIndex(x => string.Compare(x, csvDescriptor.UrlFieldName, StringComparison.InvariantCultureIgnoreCase) == 0);
                    }

                    continue;
                }

                // UrlFieldIndex is taken without checking it against the width of any row.
                if (csvDescriptor.UrlFieldIndex != -1 && (urlColumnIndex == -1)) {
                    urlColumnIndex = csvDescriptor.UrlFieldIndex;
                }

                if (urlColumnIndex == -1) {
                    for (var c = 0; c < row.Count; c++) {
                        var text = row[c];
                        if (UrlDescriptor.TextSeemsUrl(text)) {
                            urlColumnIndex = c;
                            break;
                        }
                    }
                }
            }

            return urlColumnIndex;
        }
    }
}
