using System;
using System.Net;
using System.Security.Principal;
using System.Xml.Serialization;
using BrameVel.Spider.Utils;

namespace BrameVel.BL.ConfigObjects
{
    /// <summary>
    /// Representa las opciones relacionadas con el proxy utilizado
    /// </summary>
    public class ProxySettings
    {
        /// <summary>
        /// Determina si se debe utilizar el proxy del sistema o uno custom
        /// </summary>
        public EnumProxyUsage ProxyUsage { get; set; }

        /// <summary>
        /// Endpoint del proxy, con protocolo. por ej http://localhost:3681
        /// </summary>
        public string ProxyAddress { get; set; }

        /// <summary>
        /// Nombre de usuario, puede ser ""
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Nombre de dominio, puede ser ""
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Password del usuario del proxy, encriptado. puede ser "". 
        /// </summary>
        public string PasswordEnc { get; set; }

        /// <summary>
        /// Password, sin encriptar
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            // An empty stored value reads back as null, not as "".
            get
            {
                if (string.IsNullOrEmpty(this.PasswordEnc))
                    return null;
                else
                    return EncryptionManager.DecryptStringAES(this.PasswordEnc, PwdPin);
            }
            // Setting null or "" clears PasswordEnc to null, so an empty password is never
            // encrypted.
            set
            {
                if (string.IsNullOrEmpty(value))
                    this.PasswordEnc = null;
                else
                    this.PasswordEnc = EncryptionManager.EncryptStringAES(value, PwdPin);
            }
        }

        private const string PwdPin = "pwdPin9876543210";

        /// <summary>
        /// Compares usage, address, domain and encrypted password, but not UserName. Strings are
        /// compared ignoring case, and a null value only matches another null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
                return false;

            ProxySettings proxySettings = obj as ProxySettings;
            if (object.ReferenceEquals(proxySettings, null))
                return false;

            // Same instance, so the field checks can be skipped.
            if (object.ReferenceEquals(proxySettings, this))
                return true;

            if (this.ProxyUsage != proxySettings.ProxyUsage)
                return false;

            // A null value never equals a non-null one, which keeps the later case-insensitive
            // compare from treating null as equal to a string.
            if (this.ProxyAddress == null && proxySettings.ProxyAddress != null
                || this.ProxyAddress != null && proxySettings.ProxyAddress == null)
                return false;

            if (this.DomainName == null && proxySettings.DomainName != null
                || this.DomainName != null && proxySettings.DomainName == null)
                return false;

            if (this.PasswordEnc == null && proxySettings.PasswordEnc != null
                || this.PasswordEnc != null && proxySettings.PasswordEnc == null)
                return false;

            // All three fields have to match; if any one differs, execution falls through to
            // return false.
            if (this.ProxyAddress == null && proxySettings.ProxyAddress == null
                || string.Compare(this.ProxyAddress, proxySettings.ProxyAddress, StringComparison.InvariantCultureIgnoreCase) == 0)
                if (this.DomainName == null && proxySettings.DomainName == null
                    || string.Compare(this.DomainName, proxySettings.DomainName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    if (this.PasswordEnc == null && proxySettings.PasswordEnc == null
                        || string.Compare(this.PasswordEnc, proxySettings.PasswordEnc, StringComparison.InvariantCultureIgnoreCase) == 0)
                        return true;

            return false;
        }

        /// <summary>
        /// Sums the hashes of the same fields Equals uses, leaving out UserName. The string hashes
        /// ignore case, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProxyUsage.GetHashCode() +
                (this.ProxyAddress != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.ProxyAddress) : 0) +
                (this.DomainName != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.DomainName) : 0) +
                (this.PasswordEnc != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.PasswordEnc) : 0);
        }

        /// <summary>
        /// Retorna la instancia del proxy según los valores de las propiedades de la clase
        /// </summary>
        /// <returns></returns>
        public IWebProxy GetProxy()
        {
            // Returning null means the request should be sent with no proxy.
            switch (this.ProxyUsage)
            {
                case EnumProxyUsage.SystemProxy:
                    IWebProxy proxy = WebRequest.GetSystemWebProxy();
                    // The system proxy authenticates as the current Windows user.
                    proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    return proxy;

                case EnumProxyUsage.NoProxy:
                    return null;

                case EnumProxyUsage.CustomProxy:
                    // A custom proxy with no address also returns null, which means no proxy.
                    if (string.IsNullOrEmpty(this.ProxyAddress))
                        return null;

                    WebProxy customProxy = new WebProxy(this.ProxyAddress);
                    // The password and domain are sent only when a user name is set; without one
                    // the request goes through anonymously.
                    if (!string.IsNullOrEmpty(this.UserName))
                        customProxy.Credentials = new NetworkCredential(this.UserName, this.Password, this.DomainName);
                    else
                        customProxy.Credentials = null;
                    return customProxy;

                default:
                    throw new NotImplementedException();
            }
        }

        public enum EnumProxyUsage
        {
            SystemProxy,
            NoProxy,
            CustomProxy
        }
    }
}
