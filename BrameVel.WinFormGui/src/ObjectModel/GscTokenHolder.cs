/*
 * One Google Search Console account the user has authorised: its e-mail and display name, whether
 * it is the selected account, and its OAuth tokens. The tokens are kept encrypted in the saved
 * application state; Store takes a new token answer and notes when the access token expires.
 */
using System;
using System.Xml.Serialization;
using BrameVel.BL.GWT;
using BrameVel.Spider.Utils;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class GscTokenHolder
    {
        /// <summary>
        /// Every saved token is encrypted with this same key.
        /// </summary>
        const string tokenPin = "GSC_TOKEN_PIN";

        public string EMail { get; set; }

        public string DisplayName { get; set; }

        public bool Selected { get; set; }

        public string AccessTokenEnc { get; set; }

        public string RefreshTokenEnc { get; set; }

        /// <summary>
        /// When the access token stops being valid (UTC).
        /// </summary>
        public DateTime AccessTokenExpiry { get; set; }

        [XmlIgnore]
        public bool TokenExpired
        {
            get { return DateTime.UtcNow >= AccessTokenExpiry; }
        }

        /// <summary>
        /// Keeps the tokens of an answer of the authorisation server. An answer without a refresh
        /// token, as to a refresh, keeps the refresh token held so far.
        /// </summary>
        public void Store(TokenDescriptor tokenDescriptor)
        {
            AccessTokenEnc = Encrypt(tokenDescriptor.AccessToken);
            if (!string.IsNullOrEmpty(tokenDescriptor.RefreshToken))
                RefreshTokenEnc = Encrypt(tokenDescriptor.RefreshToken);
            // A minute early, so a token is not used in its last seconds.
            AccessTokenExpiry = DateTime.UtcNow.AddSeconds(tokenDescriptor.ExpiresIn - 60);
        }

        public string GetAccessToken()
        {
            return Decrypt(AccessTokenEnc);
        }

        public string GetRefreshToken()
        {
            return Decrypt(RefreshTokenEnc);
        }

        private static string Encrypt(string value)
        {
            return string.IsNullOrEmpty(value) ? null : EncryptionManager.EncryptStringAES(value, tokenPin);
        }

        private static string Decrypt(string value)
        {
            return string.IsNullOrEmpty(value) ? null : EncryptionManager.DecryptStringAES(value, tokenPin);
        }
    }
}
