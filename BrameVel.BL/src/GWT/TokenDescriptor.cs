/*
 * The answer of Google's OAuth token endpoint to a code exchange or a refresh: the access token,
 * the refresh token (given only on the first exchange) and the access token's lifetime in seconds.
 */
using Newtonsoft.Json;

namespace BrameVel.BL.GWT
{
    public class TokenDescriptor
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        public static TokenDescriptor FromJsonString(string json)
        {
            return JsonConvert.DeserializeObject<TokenDescriptor>(json);
        }
    }
}
