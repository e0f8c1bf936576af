namespace BrameVel.BL.Mozscape
{
    using System;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.Util;

    /// <summary>
    /// Helper for Mozscape API authentication. HMAC-SHA1 signature request
    /// headers to all Mozscape API calls to authenticate calls with Mozscape
    /// </summary>
    public class MozAuthenticator
    {
        /// <summary>
        /// Gets the epoch of January 1st, 1970.
        /// </summary>
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        /// <summary>
        /// Gets or sets the credentials of the request.
        /// </summary>
        public MozCredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets the expires of the authenticator.
        /// </summary>
        public long ExpiresInterval { get; set; }

        /// <summary>
        /// Takes the AccessID and SecretKey and returns a string to use to authenticate API calls.
        /// </summary>
        public string CalculateSignatureAuthenticationString()
        {
            if (this.Credentials == null)
            {
                throw new InvalidOperationException("Set credentials first");
            }

            string AccessID = this.Credentials.GetAccessID();
            string SecretKey = this.Credentials.GetSecretKey();

            // Make a Unix time stamp for the expiration date.
            long ttlTime = (long)((DateTime.UtcNow.Subtract(Epoch)).TotalSeconds + this.ExpiresInterval);

            // Construct the string to sign.
            StringBuilder toSign = new StringBuilder(2048);
            // The signed text is the access id, a newline, then the expiry, and must match what
            // the query string sends.
            toSign.Append(AccessID).Append('\n').Append(ttlTime);

            // Convert the string to sign and the key to byte arrays for hashing.
            string encoded = null;
            string stringtoSign = toSign.ToString();

            // Compute the hash          
            using (var hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(SecretKey), true))
            {
                // The digest is Base64 encoded and then URL encoded, since Base64 may contain '+',
                // '/' and '='.
                var encryptedBytes = hmacsha1.ComputeHash(Encoding.ASCII.GetBytes(stringtoSign));
                var Base64EncString = Convert.ToBase64String(encryptedBytes);
                // Encoded by the default rules, leaving the process-wide HttpEncoder.Current as it is.
                encoded = DefaultEncoder.UrlEncode(Base64EncString);
            }

            // Concatenate the various name/value pairs into the query string.
            return string.Format(
                CultureInfo.InvariantCulture,
                "AccessID={0}&Expires={1}&Signature={2}",
                AccessID,
                ttlTime,
                encoded);
        }

        /// <summary>
        /// URL-encodes by the rules of HttpEncoder.Default without assigning the process-wide
        /// HttpEncoder.Current, so an encoder set elsewhere in the AppDomain stays in place.
        /// </summary>
        private sealed class DefaultEncoder : HttpEncoder
        {
            internal static string UrlEncode(string value)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(value);
                return Encoding.ASCII.GetString(new DefaultEncoder().UrlEncode(bytes, 0, bytes.Length));
            }
        }
    }
}
