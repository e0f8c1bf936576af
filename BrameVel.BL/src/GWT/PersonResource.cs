/*
 * Reads a person record from JSON and picks out its account e-mail address. FromJsonString ignores
 * members the class does not declare. Its ErrorHandler writes each deserialization error to the
 * console and marks it handled, so reading goes on instead of throwing. GetAccountEMailAddress
 * returns the Value of the first entry whose Type equals "account" exactly, case included. It
 * returns null when the list is missing or holds no such entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BrameVel.BL.GWT
{
    [Obsolete("based on Google API deprecated since March 7, 2019; we use UserInfo instead")]
    public class PersonResource
    {
        [JsonProperty("id")]
        public string GoogleID { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("emails")]
        public List<EMailResource> EMails { get; set; }


        public string GetAccountEMailAddress()
        {
            if (EMails == null)
                return null;

            EMailResource account = EMails.FirstOrDefault(x => x.Type == "account");
            if (account == null)
                return null;

            return account.Value;
        }

        public static PersonResource FromJsonString(string json)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings()
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Error = ErrorHandler,
            };
            PersonResource person = JsonConvert.DeserializeObject<PersonResource>(json, settings);
            return person;
        }

        private static void ErrorHandler(object x, Newtonsoft.Json.Serialization.ErrorEventArgs error)
        {
            Console.WriteLine(error.ErrorContext.Error);
            error.ErrorContext.Handled = true;
        }
    }
}
