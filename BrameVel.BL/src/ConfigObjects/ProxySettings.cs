/*
 * Holds the user's proxy choice and turns it into an IWebProxy for outgoing requests. Only the
 * encrypted password is serialized. The Password property encrypts on set and decrypts on get with
 * a fixed key string. Equals and GetHashCode compare settings by usage mode, address, domain and
 * encrypted password.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using BrameVel.Spider.Utils;

namespace BrameVel.BL.ConfigObjects
{
    public class ProxySettings
    {
        public enum EnumProxyUsage
        {
            SystemProxy,
            NoProxy,
            CustomProxy,

            /* other names callers use for the values above */

            AccordingIESettings = SystemProxy,
            Default = SystemProxy,
            NoProxyAtAll = NoProxy,
            None = NoProxy,
            Proxy = CustomProxy
        }

        /// <summary>
        /// Key string passed to EncryptionManager for the password; changing it leaves stored
        /// PasswordEnc values unreadable with the new key.
        /// </summary>
        private const string pwdPin = "<PROXY-PASSWORD-PIN>";

        public EnumProxyUsage ProxyUsage { get; set; }

        public string ProxyAddress { get; set; }

        public string UserName { get; set; }

        public string DomainName { get; set; }

        /// <summary>
        /// The form that XML serialization stores; the Password property reads and writes it.
        /// </summary>
        public string PasswordEnc { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                // Null and empty both read as no password, and setting an empty password clears
                // PasswordEnc to null.
                if (string.IsNullOrEmpty(PasswordEnc))
                    return null;
                else
                    return EncryptionManager.DecryptStringAES(PasswordEnc, pwdPin);
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    PasswordEnc = null;
                else
                    PasswordEnc = EncryptionManager.EncryptStringAES(value, pwdPin);
            }
        }

        /// <summary>
        /// UserName takes no part in the comparison. Address, domain and encrypted password match
        /// when both are null or when they compare equal ignoring case.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var that = obj as ProxySettings;
            if (that == null)
                return false;
            if (ReferenceEquals(that, this))
                return true;
            if (ProxyUsage != that.ProxyUsage)
            {
                return false;
            }
            // A null against a non-null value fails here, so the string comparisons below only see
            // both-null or both-set pairs.
            if ((ProxyAddress != null || that.ProxyAddress != null) &&
                (ProxyAddress == null || that.ProxyAddress == null))
            {
                return false;
            }
            if ((DomainName != null || that.DomainName != null) &&
                (DomainName == null || that.DomainName == null))
            {
                return false;
            }
            if ((PasswordEnc != null || that.PasswordEnc != null) &&
                (PasswordEnc == null || that.PasswordEnc == null))
            {
                return false;
            }
            return (ProxyAddress == null && that.ProxyAddress == null ||
                    string.Compare(ProxyAddress, that.ProxyAddress, StringComparison.InvariantCultureIgnoreCase) == 0) &&
                   (DomainName == null && that.DomainName == null ||
                    string.Compare(
                        DomainName, that.DomainName, StringComparison.InvariantCultureIgnoreCase) == 0) &&
                   (PasswordEnc == null && that.PasswordEnc == null ||
                    string.Compare(
                        PasswordEnc, that.PasswordEnc, StringComparison.InvariantCultureIgnoreCase) == 0);
        }

        public override int GetHashCode()
        {
            return ProxyUsage.GetHashCode() +
                   (ProxyAddress != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(ProxyAddress) : 0) +
                   (DomainName != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DomainName) : 0) +
                   (PasswordEnc != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(PasswordEnc) : 0);
        }


        /// <summary>
        /// SystemProxy returns the OS proxy with the logged-on user's credentials, NoProxy returns
        /// null, and CustomProxy returns a WebProxy for ProxyAddress.
        /// </summary>
        public IWebProxy GetProxy()
        {
            switch (ProxyUsage)
            {
                case EnumProxyUsage.SystemProxy:
                    IWebProxy proxy = WebRequest.GetSystemWebProxy();
                    proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    return proxy;

                case EnumProxyUsage.NoProxy:
                    return null;

                case EnumProxyUsage.CustomProxy:
                    // Custom mode with no address gives the same null result as NoProxy.
                    if (string.IsNullOrEmpty(ProxyAddress))
                        return null;
                    WebProxy prx = new WebProxy(ProxyAddress);
                    if (!string.IsNullOrEmpty(UserName))
                    {
                        // The password is decrypted here. Without a user name no credentials are
                        // attached, even if a password is stored.
                        prx.Credentials = new NetworkCredential(UserName, Password, DomainName);
                    }
                    else
                    {
                        prx.Credentials = null;
                    }
                    return prx;

                // Reached only for a value that is not one of the three members.
                default: throw new InvalidOperationException("Unknown proxy usage: " + ProxyUsage);
            }
        }
    }
}
