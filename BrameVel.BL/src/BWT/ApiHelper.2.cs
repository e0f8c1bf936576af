/*
 * Builds a WCF client for the Bing Webmaster SOAP endpoint, with the API key passed in the query
 * string. GetApi first sets up a BasicHttpBinding for large buffered text messages. It then calls
 * SetProxy to apply the chosen proxy mode and works the security mode out again from the URL
 * scheme. For a custom proxy it finally puts the proxy account on the client's credentials.
 * SetProxy can replace the process-wide WebRequest.DefaultWebProxy, so that choice is state shared
 * with every other caller in the process.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.WebmasterApi;

namespace BrameVel.BL.BWT
{
	public static class ApiHelper
    {
        /// <summary>
        /// Returns a new client on each call; proxySettings must not be null, because its
        /// ProxyUsage is read both in SetProxy and again further down.
        /// </summary>
        public static WebmasterApiClient GetApi(string bingApiKey, ProxySettings proxySettings)
        {
            // 1024*1024*10 = 10,485,760 bytes, used both as the buffer size and as the largest
            // message allowed; in Buffered transfer mode WCF requires these two values to be
            // equal.
            int bufferSize = 1024*1024*10; // 10 Mb

            string url = "https://ssl.bing.com/webmaster/api.svc/soap?apikey=" + bingApiKey;

#region Binding and Security Settings

            var binding = new BasicHttpBinding();

            binding.MaxBufferSize = bufferSize;
            binding.MaxReceivedMessageSize = bufferSize;

            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            binding.MaxBufferPoolSize = 524288;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.TransferMode = TransferMode.Buffered;

            binding.UseDefaultWebProxy = true;

            // These security values only hold for now: SetProxy may change the mode and the proxy
            // credential type, and the next region resets them.
            binding.Security.Mode = BasicHttpSecurityMode.Transport;

            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            // Must run after the defaults above, because it overwrites UseDefaultWebProxy and, for
            // a custom proxy, the security mode and the proxy credential type.
            SetProxy(binding, proxySettings);
#endregion

#region Security Mode

            // Works the mode out again from the scheme and throws away what SetProxy set; for this
            // https URL the result is Transport even when a custom proxy is used.
            binding.Security.Mode = BasicHttpSecurityMode.None;
            if (url.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            // This also sets ProxyCredentialType back to None, so the Basic value from SetProxy
            // comes back only through the custom-proxy block below.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
#endregion

#region Api

            var endpointAddress = new EndpointAddress(url);

            var api = new WebmasterApiClient(binding, endpointAddress);

            if (proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.CustomProxy)
            {
                binding.UseDefaultWebProxy = false; // Use of Custom Proxy Settings prevails over the Default Settings

                if (url.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase))
                {
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                }
                
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;

                if (api.ClientCredentials != null)
                {
                    string userName = proxySettings.UserName; //Set the user name for authentication

                    if (!string.IsNullOrEmpty(proxySettings.DomainName))
                    {
                        userName = proxySettings.DomainName + "\\" + proxySettings.UserName;
                    }

                    api.ClientCredentials.UserName.UserName = userName;
                    api.ClientCredentials.UserName.Password = proxySettings.Password;

                    // The same account is also given as Windows and Digest credentials, with
                    // domain and user kept in separate fields rather than joined.
                    api.ClientCredentials.Windows.ClientCredential.Domain = proxySettings.DomainName;
                    api.ClientCredentials.Windows.ClientCredential.UserName = proxySettings.UserName;
                    api.ClientCredentials.Windows.ClientCredential.Password = proxySettings.Password;

                    api.ClientCredentials.HttpDigest.ClientCredential.Domain = proxySettings.DomainName;
                    api.ClientCredentials.HttpDigest.ClientCredential.UserName = proxySettings.UserName;
                    api.ClientCredentials.HttpDigest.ClientCredential.Password = proxySettings.Password;
                    
                }
            }
#endregion

            return api;
        }

        /// <summary>
        /// Applies ProxyUsage to the binding: SystemProxy uses the machine proxy through the
        /// default web proxy, CustomProxy sets an explicit proxy with Basic authentication, NoProxy
        /// leaves the binding alone, and any other value throws NotImplementedException.
        /// </summary>
        static void SetProxy(BasicHttpBinding binding, ProxySettings proxySettings)
        {
            // Global Proxy Settings opion
            binding.UseDefaultWebProxy = proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.SystemProxy;

            //Local binding Proxy Settings are overridden by Global Proxy Settings if exist
            switch (proxySettings.ProxyUsage)
            {
                case ProxySettings.EnumProxyUsage.SystemProxy:
                    //Changes made on the Global Proxy Settings are detected immediately,
                    //no need to change the binding, just update the static object 
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                    // This changes the process-wide default proxy, so every later WebRequest, and
                    // every binding with UseDefaultWebProxy set, uses it with the logged-on user's
                    // network credentials.
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    break;

                case ProxySettings.EnumProxyUsage.CustomProxy:

                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;

                    // auth type Basics only at the moment.
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;

                    // Default Settings may be overridden by binding settings
                    binding.UseDefaultWebProxy = false;

                    // An empty ProxyAddress leaves binding.ProxyAddress unset; a non-empty one
                    // must be an absolute URI, or the Uri constructor throws UriFormatException.
                    if (!string.IsNullOrEmpty(proxySettings.ProxyAddress))
                    {
                        binding.ProxyAddress = new Uri(proxySettings.ProxyAddress);
                    }
                    break;

                case ProxySettings.EnumProxyUsage.NoProxy:
                    //Nothing to do here, default settings will do the job
                    break;

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
