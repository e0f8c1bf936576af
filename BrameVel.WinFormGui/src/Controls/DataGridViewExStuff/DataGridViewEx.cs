/*
 * Holds settings for exporting grid contents. ExportContext carries a report name; ExportParams
 * carries the export type plus a title, default extension, filters and a file name.
 */
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ExportContext
    {
        private string reportName;

        public string ReportName
        {
            get { return this.reportName; }
            // Names longer than 70 characters are cut to their first 70, so an 85-character name
            // is stored as 70 characters; null stays null.
            set
            {
                this.reportName = value;
                if (this.reportName != null && this.reportName.Length > 70)
                {
                    this.reportName = this.reportName.Substring(0, 70);
                }
            }
        }
    }

    public class ExportParams
    {
        public ExportType ExportType { get; set; }

        public string Title { get; set; }

        public string DefaultExt { get; set; }

        public string Filter { get; set; }

        public string[] Filters { get; set; }

        public int DefaultFilterIndex { get; set; }

        public string FileName { get; set; }
    }
}
