/*
 * One Search Console property as the sites list returns it: its URL (or "sc-domain:" name) and the
 * user's permission on it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrameVel.BL.GWT
{
    public class Site
    {
        [JsonProperty("siteUrl")]
        public string SiteUrl { get; set; }

        [JsonProperty("permissionLevel")]
        public PermissionLevel PermissionLevel { get; set; }

        /// <summary>
        /// Reads the "siteEntry" array of a sites list reply; a reply without it gives an empty
        /// list.
        /// </summary>
        public static IList<Site> FromJsonCollection(string json)
        {
            var list = JsonConvert.DeserializeObject<SiteList>(json);
            return list != null && list.SiteEntry != null ? list.SiteEntry : new List<Site>();
        }

        private class SiteList
        {
            [JsonProperty("siteEntry")]
            public List<Site> SiteEntry { get; set; }
        }
    }
}
