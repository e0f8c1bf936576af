/*
 * Holds one e-mail entry read from JSON: the address text and its kind.
 */
using System;

using Newtonsoft.Json;

namespace BrameVel.BL.GWT
{
    public class EMailResource
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
