/*
 * Stands in for the data classes of the Google Indexing API v3 client, which no package registry
 * serves: the JSON bodies BL sends and reads, each property under its wire name.
 */
using Google.Apis.Requests;
using Newtonsoft.Json;

namespace Google.Apis.Indexing.v3.Data
{
    public abstract class IndexingData : IDirectResponseSchema
    {
        [JsonIgnore]
        public virtual string ETag { get; set; }
    }

    public class UrlNotification : IndexingData
    {
        [JsonProperty("url")] public virtual string Url { get; set; }
        [JsonProperty("type")] public virtual string Type { get; set; }
        [JsonProperty("notifyTime")] public virtual object NotifyTime { get; set; }
    }

    public class UrlNotificationMetadata : IndexingData
    {
        [JsonProperty("url")] public virtual string Url { get; set; }
        [JsonProperty("latestUpdate")] public virtual UrlNotification LatestUpdate { get; set; }
        [JsonProperty("latestRemove")] public virtual UrlNotification LatestRemove { get; set; }
    }

    public class PublishUrlNotificationResponse : IndexingData
    {
        [JsonProperty("urlNotificationMetadata")] public virtual UrlNotificationMetadata UrlNotificationMetadata { get; set; }
    }
}
