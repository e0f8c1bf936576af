namespace BrameVel.BL.Mozscape
{
    using BrameVel.Spider.Utils;

    /// <summary>
    /// Represents the credentials used to access the Moz API.
    /// </summary>
    public class MozCredentials
    {
        /// <summary>
        /// Both encrypted values use this constant as the encryption password, so stored values
        /// decrypt only with the same constant.
        /// </summary>
        private const string mozPin = "mozPin9876543210";

        /// <summary>
        /// Gets or sets the Access ID (encrypted).
        /// </summary>
        public string AccessIDEnc { get; set; }

        /// <summary>
        /// Gets or sets the Secret Key (encrypted).
        /// </summary>
        public string SecretKeyEnc { get; set; }

        /// <summary>
        /// Sets a valid encrypted Access ID.
        /// </summary>
        /// <param name="accessID">Valid plain Access ID.</param>
        public void SetAccessID(string accessID)
        {
            if (string.IsNullOrEmpty(accessID))
            {
                // Empty input clears the stored value, so GetAccessID then returns null.
                this.AccessIDEnc = null;
            } 
            else
            {
                this.AccessIDEnc = EncryptionManager.EncryptStringAES(accessID, mozPin);
            }
        }

        /// <summary>
        /// Gets a valid decrypted Access ID.
        /// </summary>
        /// <returns>Valid plain Access ID.</returns>
        public string GetAccessID()
        {
            if (string.IsNullOrEmpty(this.AccessIDEnc))
            {
                return null;
            }

            // Values are stored encrypted and decrypted on every read.
            return EncryptionManager.DecryptStringAES(this.AccessIDEnc, mozPin);
        }

        /// <summary>
        /// Sets a valid encrypted Secret Key.
        /// </summary>
        /// <param name="secretKey">Valid plain Secret Key.</param>
        public void SetSecretKey(string secretKey)
        {
            if (string.IsNullOrEmpty(secretKey))
            {
                this.SecretKeyEnc = null;
            }
            else
            {
                this.SecretKeyEnc = EncryptionManager.EncryptStringAES(secretKey, mozPin);
            }
        }

        /// <summary>
        /// Gets a valid decrypted Secret Key.
        /// </summary>
        /// <returns>Valid plain Secret Key.</returns>
        public string GetSecretKey()
        {
            if (string.IsNullOrEmpty(this.SecretKeyEnc))
            {
                return null;
            }

            return EncryptionManager.DecryptStringAES(this.SecretKeyEnc, mozPin);
        }

        /// <summary>
        /// Gets a value indicating whether the AccessID or the Secret Key is not set.
        /// </summary>
        public bool AreEmpty
        {
            // True when either value is missing or only whitespace; the encrypted strings are
            // tested, not the plain values.
            get { return string.IsNullOrWhiteSpace(this.AccessIDEnc) || string.IsNullOrWhiteSpace(this.SecretKeyEnc); }
        }
    }
}
