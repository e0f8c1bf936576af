/*
 * Builds a WCF SOAP client for the webmaster service, with the API key carried in the endpoint
 * query string and a 10 MB message limit. GetApi first sets up the binding and lets SetProxy apply
 * the proxy mode. It then resets the security mode and credential types from the endpoint scheme.
 * For a custom proxy it finally adjusts the binding again and copies the proxy user and password
 * into the client's credentials. The later steps overwrite what SetProxy set, so their order
 * decides the final binding. The caller owns the returned client.
 */
using System.ServiceModel;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.WebmasterApi;

namespace BrameVel.BL.BWT
{
    public static class ApiHelper
    {
        /// <summary>Build a WCF client. You must call .Close() after using it</summary>
        public static WebmasterApiClient GetApi(string bingApiKey, ProxySettings proxySettings)
        {
            // 10 * 1024 * 1024 = 10,485,760 bytes, used for both the buffer and received-message
            // limits; with buffered transfer a larger response fails.
            int MaxMsgSize = 10 * 1024 * 1024; // Size in bytes
            // The key is appended as given, without URL escaping.
            string endpointAddress = (System.Configuration.ConfigurationManager.AppSettings["BingWebmasterApiUrl"] ?? "https://ssl.bing.com/webmaster/api.svc/soap") + "?apikey=" + bingApiKey;
            
            var binding = new BasicHttpBinding
            {
                MaxBufferSize = MaxMsgSize, 
                MaxReceivedMessageSize = MaxMsgSize,
                AllowCookies = false,
                BypassProxyOnLocal = false,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MaxBufferPoolSize = 0x80000,
                MessageEncoding = WSMessageEncoding.Text,
                TransferMode = TransferMode.Buffered,
                UseDefaultWebProxy = true
            };
            binding.Security.Mode = BasicHttpSecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            // SetProxy runs while the security settings above are in place; the security values it
            // sets for a custom proxy are replaced by the next lines.
            SetProxy(binding, proxySettings);

            // The mode is recomputed from the scheme; with this https address it ends as
            // Transport, whatever SetProxy chose.
            binding.Security.Mode = BasicHttpSecurityMode.None;
            if (endpointAddress.StartsWith("https://",
                                           System.StringComparison.InvariantCultureIgnoreCase))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            // These reset the proxy credential type to None, undoing the Basic value SetProxy set
            // for a custom proxy.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            var epa = new EndpointAddress(endpointAddress);
            var client = new WebmasterApiClient(binding, epa);
            // For a custom proxy the binding is changed again after the client was created. The
            // http-only branch is not taken with the https address built above, so the mode stays
            // Transport.
            if (proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.CustomProxy)
            {
                binding.UseDefaultWebProxy = false;
                if (endpointAddress.StartsWith("http://",
                                               System.StringComparison.InvariantCultureIgnoreCase))
                {
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                }
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                if (client.ClientCredentials != null)
                {
                    string userName = proxySettings.UserName;
                    if (!string.IsNullOrEmpty(proxySettings.DomainName))
                    {
                        userName = proxySettings.DomainName + "\\" + proxySettings.UserName;
                    }
                    client.ClientCredentials.UserName.UserName = userName;
                    client.ClientCredentials.UserName.Password = proxySettings.Password;
                    client.ClientCredentials.Windows.ClientCredential.Domain = proxySettings.DomainName;
                    client.ClientCredentials.Windows.ClientCredential.UserName = proxySettings.UserName;
                    client.ClientCredentials.Windows.ClientCredential.Password = proxySettings.Password;
                    client.ClientCredentials.HttpDigest.ClientCredential.Domain = proxySettings.DomainName;
                    client.ClientCredentials.HttpDigest.ClientCredential.UserName = proxySettings.UserName;
                    client.ClientCredentials.HttpDigest.ClientCredential.Password = proxySettings.Password;
                }
            }
            return client;
        }


        /// <summary>
        /// Decides whether the binding uses the system default proxy. For a custom proxy it also
        /// sets the proxy address and Basic proxy authentication.
        /// </summary>
        private static void SetProxy(BasicHttpBinding binding, ProxySettings proxySettings)
        {
            binding.UseDefaultWebProxy = proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.SystemProxy;
            switch (proxySettings.ProxyUsage)
            {
                case ProxySettings.EnumProxyUsage.SystemProxy:
                    // This replaces the process-wide WebRequest.DefaultWebProxy, so it affects
                    // other WebRequest traffic in the process, not only this client.
                    System.Net.WebRequest.DefaultWebProxy = System.Net.WebRequest.GetSystemWebProxy();
                    System.Net.WebRequest.DefaultWebProxy.Credentials =
                        System.Net.CredentialCache.DefaultNetworkCredentials;
                    break;

                case ProxySettings.EnumProxyUsage.NoProxy:
                    break;

                case ProxySettings.EnumProxyUsage.CustomProxy:
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                    binding.UseDefaultWebProxy = false;
                    // Without an address no proxy address is set, although UseDefaultWebProxy is
                    // already off.
                    if (!string.IsNullOrEmpty(proxySettings.ProxyAddress))
                    {
                        binding.ProxyAddress = new System.Uri(proxySettings.ProxyAddress);
                    }
                    break;

                // Throws for a value outside the three members before any client is built.
                default: throw new System.InvalidOperationException("Unknown proxy usage: " + proxySettings.ProxyUsage);
            }
        }
    }
}
