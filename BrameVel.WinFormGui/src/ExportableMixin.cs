using System;
using System.Linq;
using System.Text;
using BrameVel.Spider.DB.Entities;
using System.Globalization;

namespace BrameVel.WinFormGui
{
    public static class ExportableMixin
    {
        /// <summary>
        /// Builds a name such as "20240115-Links-example.com-Nightly" from the crawl end date (the
        /// start date while the crawl has not ended), form name, domain and optional session name.
        /// </summary>
        public static string CalculateExportName(this IExportable @this, string formName, CrawlingSession crawlSession)
        {
            // The invariant culture keeps the date digits the same in every UI language.
            StringBuilder sb = new StringBuilder(
                (crawlSession.EndDate ?? crawlSession.StartDate).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            sb.Append("-")
                .Append(formName)
                .Append("-")
                .Append(crawlSession.Domain);

            // Adding session name if any
            if (!String.IsNullOrWhiteSpace(crawlSession.SessionName))
            {
                sb.Append("-").Append(crawlSession.SessionName);
            }
         
            return sb.ToString();
        }        
    }
}
