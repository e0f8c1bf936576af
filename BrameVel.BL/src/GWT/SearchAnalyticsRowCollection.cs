/*
 * Wraps the JSON "rows" array so that a whole response body can be read into a list of rows.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrameVel.BL.GWT
{
    public class SearchAnalyticsRowCollection
    {
        [JsonProperty("rows")]
        public List<SearchAnalyticsRow> Rows { get; set; }
    }
}
