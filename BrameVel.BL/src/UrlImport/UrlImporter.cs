/*
 * Turns pasted text or a provider's CSV export into a list of normalized, de-duplicated URLs. Both
 * paths walk their input and raise PercentageChanged whenever the progress launcher yields an
 * update, and once more at the end. Each candidate goes to AddUrlToList. That method converts it
 * with the caller's function and rebuilds it with normalized query parameters and without ordinary
 * fragments. It keeps only the first copy of each resulting string. De-duplication covers only the
 * input of a single call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrameVel.BL.CSV;
using BrameVel.Spider;

namespace BrameVel.BL.UrlImport
{
    public class UrlImporter
    {

        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null) handler(this, e);
        }

        public UrlListResult GetUrlListFromPlainText(string text, Func<string, Uri> funcStringToUri, string[] paramsToSkip)
        {
            // Splits on any line-ending style and drops empty lines. Lines are not trimmed, so a
            // line with leading spaces fails the URL check and is skipped.
            string[] lines = text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            ProgressiveLauncher progLauncher = new ProgressiveLauncher(lines.Length);

            UrlListResult res = new UrlListResult();
            int numberDupeUrls = 0;

            Dictionary<string, Uri> uriDic = new Dictionary<string, Uri>(StringComparer.InvariantCulture);
            List<UrlDescriptor> uriList = new List<UrlDescriptor>();

            foreach (string lineText in lines)
            {
                ProgressionEventArgs progressionEventArgs = progLauncher.Evaluate();
                if (progressionEventArgs != null)
                {
                    OnPercentageChanged(progressionEventArgs);
                }

                if (null == lineText)
                    continue;

                // Lines that do not look like URLs are skipped without being counted as
                // duplicates.
                if (!UrlDescriptor.TextSeemsUrl(lineText))
                    continue;

                if (!AddUrlToList(lineText, uriDic, uriList, funcStringToUri, paramsToSkip))
                    numberDupeUrls++;

            }

            res.UrlList = uriList;
            res.DiscardedDupes = numberDupeUrls;

            ProgressionEventArgs lastArgs = progLauncher.Evaluate();
            if (lastArgs != null)
            {
                OnPercentageChanged(lastArgs);
            }

            return res;
        }

        public static List<CsvRow> GetRowsOfCsvFile(string filePath, LinksCsvDescriptor csvDescriptor)
        {
            // The file is closed once reading returns; the rows come back as a filled list, so
            // nothing reads the stream afterwards.
            using (FileStream fstream = File.OpenRead(filePath))
            {
                return GetRowsOfCsvStream(fstream, csvDescriptor);
            }
        }

        public static List<CsvRow> GetRowsOfCsvStream(Stream stream, LinksCsvDescriptor csvDescriptor)
        {
            if (csvDescriptor == null)
                throw new ArgumentNullException();

            List<CsvRow> rows = new List<CsvRow>();
            rows = CsvRow.ReadValues(stream, csvDescriptor);

            return rows;
        }

        public static UrlListResult GetUrlListFromCsvStream(Stream stream, LinksCsvDescriptor csvDescriptor, Func<string, Uri> funcStringToUri, string[] paramsToSkip)
        {
            List<CsvRow> rows = GetRowsOfCsvStream(stream, csvDescriptor);

            // A new local importer does the work, so no handler is subscribed and progress events
            // from this path reach no one.
            UrlImporter src = new UrlImporter();
            UrlListResult result = src.GetUrlListResult(rows, csvDescriptor, funcStringToUri, paramsToSkip);

            return result;
           
        }

        public UrlListResult GetUrlListResult(List<CsvRow> rows, LinksCsvDescriptor csvDescriptor, Func<string, Uri> funcStringToUri, string[] paramsToSkip)
        {
            UrlListResult result = new UrlListResult();

            int numberDupeUrls = 0;

            Dictionary<string, Uri> uriDic = new Dictionary<string, Uri>(StringComparer.InvariantCulture);
            List<UrlDescriptor> uriList = new List<UrlDescriptor>();

            // If neither the header name, the fixed index nor any URL-like cell gives a column,
            // column 0 is used.
            int indexOfUrlColm = GetUrlColumnIndex(rows, csvDescriptor);

            if (indexOfUrlColm == -1)
                indexOfUrlColm = 0;

            ProgressiveLauncher progLauncher = new ProgressiveLauncher(rows.Count);

            int totalRowIndex = -1;

            foreach (CsvRow row in rows)
            {
                ProgressionEventArgs progressionEventArgs = progLauncher.Evaluate();
                if (progressionEventArgs != null)
                {
                    OnPercentageChanged(progressionEventArgs);
                }

                totalRowIndex++;

                // Skips every row up to and including the header. Example: HeaderRowIndex 5 skips
                // rows 0 to 5 and reads from row 6; the default 0 skips only the first row; -1
                // skips none.
                if (csvDescriptor.HeaderRowIndex != -1 && totalRowIndex <= csvDescriptor.HeaderRowIndex)
                    continue;

                string cellText = null;
                // Rows too short to hold the URL column are ignored. Cells are not checked for a
                // URL prefix here, so the converter alone decides.
                if (indexOfUrlColm < row.Count)
                {
                    cellText = row[indexOfUrlColm];
                }

                if (null == cellText)
                    continue;


                if (!AddUrlToList(cellText, uriDic, uriList, funcStringToUri, paramsToSkip))
                    numberDupeUrls++;
            }
            
            result.UrlList = uriList;
            result.DiscardedDupes = numberDupeUrls;
            result.UrlColumnIndex = indexOfUrlColm;

            ProgressionEventArgs lastArgs = progLauncher.Evaluate();
            if (lastArgs != null)
            {
                OnPercentageChanged(lastArgs);
            }

            return result;
        }

      



        /// <summary>
        /// Returns false only for a duplicate. It also returns true when the converter yields null,
        /// so rejected input is neither added nor counted.
        /// </summary>
        private static bool AddUrlToList(string address, Dictionary<string, Uri> uriDic, List<UrlDescriptor> uriList, Func<string, Uri> funcStringToUri, string[] paramsToSkip)
        {
            Uri uri = funcStringToUri(address);
            if (uri != null)
            {
                string finalUriString = GetNormalizedUrlString(uri, paramsToSkip);
                // The rebuilt string is parsed again, and its ToString form, not the input text,
                // is the duplicate key, so inputs that normalize to the same form collapse into
                // one entry.
                Uri finalUri = new Uri(finalUriString);

                UrlDescriptor urlDesc = new UrlDescriptor(finalUri);
                string uriStr = urlDesc.FullString;

                if (uriDic.ContainsKey(uriStr))
                {
                    return false;
                }
                else
                {
                    uriDic[uriStr] = finalUri;
                    uriList.Add(new UrlDescriptor(finalUri));
                }


            }
            return true;

        }

        private static string GetNormalizedUrlString(Uri uri, string[] paramsToSkip)
        {
            string parms = BrameVel.Spider.QueryStringCollection.GetNormalizedQueryParameters(uri, paramsToSkip);//skipping cdn and things like it
            string uriString = uri.GetLeftPart(UriPartial.Authority) + uri.AbsolutePath + parms;
            if (uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
                uriString += uri.Fragment; //hashbang

            return uriString;
        }

        /// <summary>
        /// Scans every row. On the header row it looks up UrlFieldName case-insensitively. On later
        /// rows, if no column was found yet, it takes UrlFieldIndex, or else the first cell that
        /// looks like a URL; once set, the index is kept. With HeaderRowIndex -1 every row counts
        /// as data, so a descriptor with no header and UrlFieldIndex 1 yields 1 at the first row.
        /// </summary>
        public static int GetUrlColumnIndex(List<CsvRow> rows, LinksCsvDescriptor csvDescriptor)
        {
            int indexOfUrlColm = -1;

            int totalRowIndex = -1;

            foreach (CsvRow row in rows)
            {
                totalRowIndex++;

                if (csvDescriptor.HeaderRowIndex != -1 && totalRowIndex < csvDescriptor.HeaderRowIndex)
                    continue;

                if (totalRowIndex == csvDescriptor.HeaderRowIndex)
                {
                    //header row
                    if (!string.IsNullOrEmpty(csvDescriptor.UrlFieldName))
                    {
                        indexOfUrlColm = row.FindIndex(x => string.Compare(x, csvDescriptor.UrlFieldName, StringComparison.InvariantCultureIgnoreCase) == 0);
                    }


                }
                else
                {

                    if (csvDescriptor.UrlFieldIndex != -1 && indexOfUrlColm == -1)
                        indexOfUrlColm = csvDescriptor.UrlFieldIndex;

                    if (indexOfUrlColm == -1)
                    {
                        for (int r = 0; r < row.Count; r++)
                        {
                            string cell = row[r];
                            if (!UrlDescriptor.TextSeemsUrl(cell))
                                continue;

                            indexOfUrlColm = r;
                            break;
                        }
                    }
                }
            }

            return indexOfUrlColm;
        }



    }
}
