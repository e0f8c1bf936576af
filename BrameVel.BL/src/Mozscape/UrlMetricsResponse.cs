/*
 * Collects per-URL link-metric rows parsed from JSON and keeps a static cache of them, so a URL
 * seen once is not requested again. An instance works on a result dictionary supplied by its
 * caller. Init empties it. GetListOfNonCached fills it from the cache and returns the URLs still
 * missing. AddRowsFromJson then stores newly parsed rows in both that dictionary and the cache.
 * The response rows carry no URL, so rows are paired with the requested URLs by position.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace BrameVel.BL.Mozscape
{
    public class UrlMetricsResponse
    {

        /// <summary>
        /// Caller-owned result map. The constructor keeps the reference, so Init and the add
        /// methods change the caller's dictionary directly.
        /// </summary>
        Dictionary<string, UrlMetricsResponseRow> dicMozscape;
        // ConcurrentDictionary is thread safe
        static ConcurrentDictionary<string, UrlMetricsResponseRow> cache;

        public UrlMetricsResponse(Dictionary<string, UrlMetricsResponseRow> dicMozscape)
        {
            this.dicMozscape = dicMozscape;
        }

        static UrlMetricsResponse()
        {
            // Shared by every instance. The InvariantCulture comparer is case-sensitive, so URLs
            // that differ only in letter case get separate cache entries.
            cache = new ConcurrentDictionary<string, UrlMetricsResponseRow>(System.StringComparer.InvariantCulture);

        }

        internal void Init()
        {
            dicMozscape.Clear();
        }


        /// <returns>urls that are not cached</returns>
        internal List<string> GetListOfNonCached(List<string> urls)
        {
            List<string> list = new List<string>();
            foreach (var url in urls)
            {
                UrlMetricsResponseRow value;
                if (cache.TryGetValue(url, out value))
                {
                    // A cache hit goes straight into the result map and is left out of the
                    // returned list. For example, urls [a, b] with only a cached fills a and
                    // returns [b].
                    dicMozscape[url] = value;
                }
                else
                {
                    list.Add(url);
                }
            }

            return list;
        }

        internal void AddRowsFromJson(string jsonResult, List<string> chunkUrls)
        {
            if (string.IsNullOrWhiteSpace(jsonResult))
            {
                return;
            }

            // Only braces with nothing but spaces between them, such as "{}" or "{ }", count as
            // empty. Such a response adds no rows.
            if (jsonResult.IsEmptyObject())
            {
                return;
            }

            var rows = JsonConvert.DeserializeObject<List<UrlMetricsResponseRow>>(jsonResult);


            // because names don't come. grr
            for (int i = 0; i < chunkUrls.Count; i++)
            {
                var url = chunkUrls[i];
                // Pairing is by index, so rows[i] belongs to chunkUrls[i]. Rows must come back in
                // request order, and there must be at least as many rows as chunkUrls, or indexing
                // throws.
                var row = rows[i];
                var rowCanonacalUrl = row.CanonicalURL;

                row.Url = url;

                // The same row object goes into both the result map and the shared cache,
                // replacing any earlier row for that URL.
                dicMozscape[row.Url] = row;
                // should be ok, since url becomes part of the key
                cache[row.Url] = row;
            }
        }
    }


    public static class StringExtensions
    {
        static readonly Regex emptyJsonObjectRegex = new Regex(@"^{ *}$");

        public static bool IsEmptyObject(this string @this)
        {
            return emptyJsonObjectRegex.IsMatch(@this);
        }
    }

    public class UrlMetricsResponseRow
    {
        /// <summary>
        /// Short JSON column names map onto readable properties. Properties without JsonProperty,
        /// such as Pmrp, bind through Newtonsoft's default case-insensitive name matching.
        /// </summary>
        [JsonProperty("ueid")]
        public int ExternalEquityLinks { get; set; }

        [JsonProperty("uid")]
        public int Links { get; set; }

        [JsonProperty("upa")]
        public double PageAuthority { get; set; }

        // Domain Authority

        [JsonProperty("pda")]
        public double DomainAuthority { get; set; }

        // URL Normalized MozRank (10 is highest)
        [JsonProperty("umrp")]
        public double MozRankUrlNormalized { get; set; }

        // URL Raw MozRank
        [JsonProperty("umrr")]
        public double MozRankUrlRaw { get; set; }

        // Subdomain Normalized MozRank (10 is highest)
        [JsonProperty("fmrp")]
        public double MozRankSubDomainNormalized { get; set; }

        // Subdomain Raw MozRank
        [JsonProperty("fmrr")]
        public double MozRankSubDomainRaw { get; set; }

        public string Pmrp { get; set; }

        public string Pmrr { get; set; }

        public string Uemrp { get; set; }

        public string Uemrr { get; set; }

        public string Fejp { get; set; }

        public string Fejr { get; set; }

        public string Pejp { get; set; }

        public string Pejr { get; set; }

        public string Utrp { get; set; }

        public string Utrr { get; set; }

        public string Ftrp { get; set; }

        public string Ftrr { get; set; }

        public string Ptrp { get; set; }

        public string Ptrr { get; set; }

        [JsonProperty("ulc")]
        public uint TimeLastCrawled { get; set; }

        [JsonProperty("uu")]
        public string CanonicalURL { get; set; }

        /// <summary>
        /// No JSON column sets this. AddRowsFromJson fills it from the requested URL list.
        /// </summary>
        public string Url { get; set; }

        #region columns we won't be requesting

        public string Feid { get; set; }

        public string Peid { get; set; }

        #endregion
    }
}
