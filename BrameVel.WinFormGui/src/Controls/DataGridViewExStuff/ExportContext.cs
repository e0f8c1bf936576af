/*
 * Builds default export file names from an optional report name. ReportName is capped at 70
 * characters when it is set. FormatName sanitizes that name, appends the fixed product suffix and
 * adds the extension for the chosen export type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public enum ExportType
    {
        Excel,
        Csv,
        GoogleDrive
    }
    public class ExportContext
    {
        private static readonly char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        private static readonly char[] invalidPathChars = Path.GetInvalidPathChars();
        private string reportName;

        public string ReportName
        {
            get { return reportName; }
            set
            {
                reportName = value;
                // Null passes through unchanged, and a 71-character name keeps only its first 70
                // characters.
                if (reportName != null && reportName.Length > 70)
                {
                    reportName = reportName.Substring(0, 70);
                }
            }
        }

        /// <summary>
        /// Example: ReportName "Top pages.v2" with Excel gives "Top-pages-v2-BrameVel.xlsx". A
        /// null context or a blank name with Csv gives "BrameVel-Export.csv". GoogleDrive gets no
        /// extension.
        /// </summary>
        public static string FormatName(ExportContext context, ExportType exportType)
        {
            string reportName = string.Empty;
            string general = "-Export";

            if (context != null)
            {
                reportName = Sanitize(context.ReportName);
                // A name that sanitizes to nothing, such as "!!!", falls back to the generic
                // "-Export" suffix.
                if (!string.IsNullOrWhiteSpace(reportName))
                {
                    reportName += "-";
                    general = string.Empty;
                }
            }

            var extension = string.Empty;
            switch (exportType)
            {
                case ExportType.Csv:
                    extension = ".csv";
                    break;
                case ExportType.Excel:
                    extension = ".xlsx";
                    break;
            }

            CultureInfo invCult = CultureInfo.InvariantCulture;
            return string.Format(invCult, "{0}BrameVel{1}{2}", reportName, general, extension);
        }

        private static string Sanitize(string toBeSanitized)
        {
            if (string.IsNullOrWhiteSpace(toBeSanitized))
            {
                return string.Empty;
            }

            toBeSanitized = toBeSanitized.Replace(" ", "-").Replace(".", "-");
            // Spaces and dots become hyphens first, so word breaks survive the filter. After that
            // only letters, digits and hyphens that are also valid in file names and paths are
            // kept, and char.IsLetterOrDigit accepts non-ASCII letters too.
            return new string(toBeSanitized.Where(x => (char.IsLetterOrDigit(x) || x == '-') && !invalidFileNameChars.Contains(x) && !invalidPathChars.Contains(x)).ToArray());
        }
    }
}
