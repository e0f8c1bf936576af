/*
 * A report failed while it was being computed; it wraps the cause and tells which site and how
 * many pages the report was working on.
 */
using System;
using System.Globalization;

namespace BrameVel.Spider.Exceptions
{
    public class ComputeReportException : ControlledException
    {
        public ComputeReportException(Exception innerException)
            : base("The report could not be computed.", innerException)
        {
        }

        public string BaseUri { get; set; }

        public int TotPages { get; set; }

        public override string GetDetails()
        {
            return string.Format(CultureInfo.InvariantCulture, "BaseUri: {0}\r\nTotPages: {1}", BaseUri, TotPages);
        }
    }
}
