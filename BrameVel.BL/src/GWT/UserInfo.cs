using System;

using Newtonsoft.Json;

namespace BrameVel.BL.GWT
{
    public class UserInfo
    {
        [JsonProperty("email")]
        public string EMail { get; set; }

        [JsonProperty("family_name")]
        public string FamilyName { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        /// <summary>
        /// the URL of user's profile page
        /// </summary>
        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("name")]
        public string FullName { get; set; }

        [JsonProperty("picture")]
        public string PictureUrl { get; set; }


        /// <summary>
        /// Web Master Tools have defined attribute GivenName as NOT MANDATORY,
        /// so undefined values must be ignored. Thus we need to declare also 
        /// MissingMemberHandling = MissingMemberHandling.Ignore
        /// </summary>
        [JsonProperty("given_name")]
        public string GivenName { get; set; }

        /// <summary>
        /// Missing or bad members are ignored; errors go to the console and are swallowed, so
        /// fields may stay null.
        /// </summary>
        public static UserInfo FromJsonString(string json)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings()
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Error = ErrorHandler,
            };
            UserInfo ui = JsonConvert.DeserializeObject<UserInfo>(json, settings);
            return ui;
        }

        private static void ErrorHandler(object x, Newtonsoft.Json.Serialization.ErrorEventArgs error)
        {
            Console.WriteLine(error.ErrorContext.Error);
            // Setting Handled keeps one bad field from failing the whole profile.
            error.ErrorContext.Handled = true;
        }
    }
}
