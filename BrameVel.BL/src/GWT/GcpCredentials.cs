/*
 * Holds API credentials and keeps them only in encrypted form. Each Set method encrypts its input
 * with AES under one fixed pin, and the matching Get method decrypts with the same pin. Null or
 * empty input is stored as null, and a null or empty stored value reads back as null without
 * attempting decryption. A request rate with a default of 60 and an emptiness check sit alongside
 * the credentials. GcpCredentialsHolder wraps one instance that is created in its constructor.
 */
using Google.Apis.Auth.OAuth2;
using System.Linq;
using BrameVel.Spider.Utils;

namespace BrameVel.BL.GWT
{
    /// <summary>
    /// Settings from Google Cloud Platform (gcp)
    /// You have to make an app and get OAuth 2.0 Client IDs there
    /// https://developers.google.com/webmaster-tools/v1/configuration
    /// </summary>
    public class GcpCredentials
    {
        /// <summary>
        /// Every encrypt and decrypt call uses this value. Changing it means stored encrypted text
        /// no longer decrypts back to the original.
        /// </summary>
        private const string gpcPin = "<gcp-encryption-pin>";

        /// <summary>
        /// OAuth 2.0 Client ID, in encrypted view
        /// </summary>
        public string ClientIDEnc { get; set; }
        /// <summary>
        /// Null or empty clears the stored value, so GetAccessID then returns null.
        /// </summary>
        public void SetAccessID(string clientID)
        {
            if (string.IsNullOrEmpty(clientID))
                ClientIDEnc = null;
            else
                ClientIDEnc = EncryptionManager.EncryptStringAES(clientID, gpcPin);
        }
        /// <summary>
        /// If ClientIDEnc is assigned directly, it must hold text produced by EncryptStringAES with
        /// this pin, or decryption will not recover the ID.
        /// </summary>
        public string GetAccessID()
        {
            if (string.IsNullOrEmpty(ClientIDEnc))
                return null;
            else
                return EncryptionManager.DecryptStringAES(ClientIDEnc, gpcPin);
        }

        /// <summary>
        /// Client Secret, in encrypted view
        /// </summary>
        public string ClientSecretEnc { get; set; }
        /// <summary>
        /// Follows the same rules as SetAccessID, but for the client secret.
        /// </summary>
        public void SetSecretKey(string clientSecret)
        {
            if (string.IsNullOrEmpty(clientSecret))
                ClientSecretEnc = null;
            else
                ClientSecretEnc = EncryptionManager.EncryptStringAES(clientSecret, gpcPin);
        }
        public string GetSecretKey()
        {
            if (string.IsNullOrEmpty(ClientSecretEnc))
                return null;
            else
                return EncryptionManager.DecryptStringAES(ClientSecretEnc, gpcPin);
        }

        /// <summary>
        /// {"type": "service_account", ...
        /// Content of json file with credentials of service account, in encrypted view
        /// </summary>
        public string JsonServiceAccountEnc { get; set; }
        /// <summary>
        /// The whole JSON file content is encrypted as a single string.
        /// </summary>
        public void SetJsonServiceAccount(string jsonServiceAccount)
        {
            if (string.IsNullOrEmpty(jsonServiceAccount))
                JsonServiceAccountEnc = null;
            else
                JsonServiceAccountEnc = EncryptionManager.EncryptStringAES(jsonServiceAccount, gpcPin);
        }
        public string GetJsonServiceAccount()
        {
            if (string.IsNullOrEmpty(JsonServiceAccountEnc))
                return null;
            else
                return EncryptionManager.DecryptStringAES(JsonServiceAccountEnc, gpcPin);
        }

        /// <summary>
        /// Zero means no rate has been set, and the getter replaces it with the default.
        /// </summary>
        private int indexingAPIRequestsPerMin;
        /// <summary>
        /// Note: default max rate is 60 api requests per min
        /// </summary>
        public int IndexingAPIRequestsPerMin
        {
            get
            {
                // If 0 is stored, this reads 60. Any other value, including a negative one, is
                // returned unchanged, so setting 120 reads 120.
                return indexingAPIRequestsPerMin == 0 ? 60 : indexingAPIRequestsPerMin;
            }
            set { indexingAPIRequestsPerMin = value; }
        }

        public bool AreEmpty
        {
            get
            {
                // The check looks at the encrypted text only and never decrypts it. It is true if
                // either the client ID or the secret is missing. JsonServiceAccountEnc is not
                // checked, so credentials holding only service-account JSON still count as empty.
                return string.IsNullOrWhiteSpace(ClientIDEnc) ||
                       string.IsNullOrWhiteSpace(ClientSecretEnc);
            }
        }
    }

    public class GcpCredentialsHolder
    {
        /// <summary>
        /// Credentials starts non-null, although the public setter can later assign null.
        /// </summary>
        public GcpCredentialsHolder()
        {
            Credentials = new GcpCredentials();
        }

        public GcpCredentials Credentials { get; set; }
    }
}
