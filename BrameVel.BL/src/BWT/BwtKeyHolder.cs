/*
 * Keeps the webmaster API key encrypted for storage. Only ApiKeyEnc is serialized, and ApiKey
 * encrypts on set and decrypts on get with a fixed key string.
 */
using System.Xml.Serialization;
using BrameVel.Spider.Utils;

namespace BrameVel.BL.BWT
{
    /// <summary>Serialize / deserialize the encrypted API key in order to store it in the database</summary>
    public class BwtKeyHolder
    {
        private const string dbaPin = "<BWT-KEY-PIN>";

        [XmlIgnore]
        public string ApiKey
        {
            get
            {
                // A null or empty ApiKeyEnc reads as null, and assigning an empty key clears
                // ApiKeyEnc to null.
                if (string.IsNullOrEmpty(ApiKeyEnc))
                    return null;
                else
                    return EncryptionManager.DecryptStringAES(ApiKeyEnc, dbaPin);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    ApiKeyEnc = null;
                else
                    ApiKeyEnc = EncryptionManager.EncryptStringAES(value, dbaPin);
            }
        }

        public string ApiKeyEnc { get; set; }
    }
}
