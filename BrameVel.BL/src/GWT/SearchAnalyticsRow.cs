using System.Collections.Generic;

using Newtonsoft.Json;

namespace BrameVel.BL.GWT
{
    public class SearchAnalyticsRow
    {
        [JsonProperty("keys")]
        public IList<string> Keys { get; set; }

        [JsonProperty("clicks")]
        public float Clicks { get; set; }

        [JsonProperty("impressions")]
        public float Impressions { get; set; }

        [JsonProperty("ctr")]
        public float CTR { get; set; }

        /// <summary>
        /// WOW: From Google API Documentation: "The position in search results that was most prominently associated with the clicked search result. 
        /// The smaller the number, the higher the URL was on the page. This does not necessarily mean an individual URL was ranked higher on the page, 
        /// but that the section of the page that linked to the URL was higher."
        /// So positioning in search results means the ranking in the Google search result.
        /// </summary>
        [JsonProperty("position")]
        public float Position { get; set; }

        public static SearchAnalyticsRow FromJsonString(string json)
        {
            // Returns null for a JSON "null" input and throws on malformed JSON.
            var resource = JsonConvert.DeserializeObject<SearchAnalyticsRow>(json);
            return resource;
        }

        public static IList<SearchAnalyticsRow> FromJsonCollection(string json)
        {
            var rowCollection = JsonConvert.DeserializeObject<SearchAnalyticsRowCollection>(json);
            // Rows is null when the response has no "rows" member, which is how an empty result
            // arrives.
            return rowCollection.Rows;
        }
    }
}
