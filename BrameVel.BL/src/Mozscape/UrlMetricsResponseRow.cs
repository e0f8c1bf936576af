/*
 * Holds one row of URL metrics as deserialized by Json.NET from the service's JSON reply, plus a
 * Url that AddRowsFromJson sets from the posted URL list, since no key maps to it. Properties with
 * a JsonProperty attribute are read from the short key named there. The others bind to a key equal
 * to their own name, which Json.NET matches ignoring case, and stay at their default when the
 * reply has no such key. Rows are also kept in a process-wide cache, so one instance can be
 * returned for the same URL across requests.
 */
using Newtonsoft.Json;


namespace BrameVel.BL.Mozscape
{
    /// <summary>
    /// A missing key leaves a numeric property at zero and a string property at null, so a zero
    /// value cannot be told apart from an absent one. The plain string properties take a JSON
    /// number or text and keep it as text. The typed properties (int, uint, double) make
    /// deserialization throw when the reply holds a value that cannot be converted to their type.
    /// </summary>
    public class UrlMetricsResponseRow
    {
        /// <summary>
        /// URL itself
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Canonical URL
        /// </summary>
        [JsonProperty("uu")]
        public string CanonicalURL { get; set; }//uu
        /// <summary>
        /// Total backlinks
        /// </summary>
        [JsonProperty("uid")]
        public int Links { get; set; }//uid
        /// <summary>
        /// Page Authority
        /// </summary>
        [JsonProperty("upa")]
        public double PageAuthority { get; set; }//upa
        /// <summary>
        /// Domain Authority
        /// </summary>
        [JsonProperty("pda")]
        public double DomainAuthority { get; set; }//pda
        /// <summary>
        /// UrlMozRank (Normalized) - Logarithmic scale from <c>0.00-10.00</c>
        /// </summary>
        [JsonProperty("umrp")]
        public double MozRankUrlNormalized { get; set; }

        /// <summary>
        /// UrlMozRank (Raw) - Logarithmic scale from <c>0.00-10.00-xx.xx</c>
        /// </summary>        
        [JsonProperty("umrr")]
        public double MozRankUrlRaw { get; set; }

        /// <summary>
        /// SubdomainMozRank (Normalized) - Logarithmic scale from <c>0.00-10.00</c> (October 2013 link index: <c>0.00-the current 10 rank in the Subdomain</c>)
        /// </summary>
        [JsonProperty("fmrp")]
        public double MozRankSubDomainNormalized { get; set; }
        /// <summary>
        /// SubdomainMozRank (Raw) - Logarithmic scale from <c>0.00-10.00-xx.xx</c> (October 2013 link index: <c>0.00-xx.xx (the current Raw rank in the Subdomain minimum)</c>)
        /// </summary>
        [JsonProperty("fmrr")]
        public double MozRankSubDomainRaw { get; set; }

        /// <summary>
        /// Page MozTrust (Normalized)
        /// </summary>
        public string Pmrp { get; set; }//pmrp
        /// <summary>
        /// Page MozTrust (Raw)
        /// </summary>
        public string Pmrr { get; set; }//pmrr
        /// <summary>
        /// Equity MozRank from external links
        /// </summary>
        public string Uemrp { get; set; }//uemrp
        /// <summary>
        /// Equity MozRank from external links
        /// </summary>
        public string Uemrr { get; set; }//uemrr
        /// <summary>
        /// Followed External Juice Passed: The MozRank value that is passed from external followed links
        /// </summary>
        public string Fejp { get; set; }//fejp
        /// <summary>
        /// Followed External Juice Raw: The power on a scale of <c>0.00-10.00-xx.xx</c> calculated from the square root of the followed external Juice passed.
        /// </summary>
        public string Fejr { get; set; }//fejr
        /// <summary>
        /// Past External Juice Passed: The MozRank value that is passed from external links less than 12 months old
        /// </summary>
        public string Pejp { get; set; }//pejp
        /// <summary>
        /// Past External Juice Raw: The power on a scale of <c>0.00-10.00-xx.xx</c> calculated from the square root of the past external Juice passed
        /// </summary>
        public string Pejr { get; set; }//pejr
        /// <summary>
        /// UrlMozTrust (Normalized)
        /// </summary>
        public string Utrp { get; set; }//utrp
        /// <summary>
        /// UrlMozTrust (Raw)
        /// </summary>
        public string Utrr { get; set; }//utrr
        /// <summary>
        /// Followed MozTrust (normalized): The MozTrust value passed from linking domains that followed the URL
        /// </summary>
        public string Ftrp { get; set; }//ftrp
        /// <summary>
        /// Followed MozTrust (raw): The MozTrust value on a scale of <c>0.00-10.00-xx.xx</c> calculated from the square root of the followed MozTrust passed
        /// </summary>
        public string Ftrr { get; set; }//ftrr
        /// <summary>
        /// Past MozTrust (normalized): The MozTrust value passed from linking domains older than 12 months
        /// </summary>
        public string Ptrp { get; set; }//ptrp
        /// <summary>
        /// Past MozTrust (raw): The mozTrust value on a scale of <c>0.00-10.00-xx.xx</c> calculated from the square root of the past Trust passed
        /// </summary>
        public string Ptrr { get; set; }//ptrr

        /// <summary>
        /// most recent index data
        /// </summary>
        [JsonProperty("ulc")]
        public uint TimeLastCrawled { get; set; }

        /// <summary>
        /// External equity links: The number of backlinks from external root domains with at least 1 equity link
        /// </summary>
        [JsonProperty("ueid")]
        public int ExternalEquityLinks { get; set; }
        /// <summary>
        /// Followed external equity links: The number of backlinks with followed links from external root domains with at least 1 equity followed link
        /// </summary>
        public string Feid { get; set; }
        /// <summary>
        /// Past external equity links: The number of backlinks with links at least 12 months old from external root domains with at least 1 equity past link
        /// </summary>
        public string Peid { get; set; }
    }
}
