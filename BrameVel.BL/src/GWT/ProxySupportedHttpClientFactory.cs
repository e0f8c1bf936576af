/*
 * Supplies the Google API client with HTTP message handlers that send requests through the proxy
 * given at construction. Every handler has proxy use switched on and cookies switched off, and all
 * handlers share the same proxy instance.
 */
using System.Net;
using System.Net.Http;

namespace BrameVel.BL.GWT
{
    public class ProxySupportedHttpClientFactory : Google.Apis.Http.HttpClientFactory
    {
        private IWebProxy proxy;

        public ProxySupportedHttpClientFactory(IWebProxy proxy)
        {
            this.proxy = proxy;
        }

        protected override HttpMessageHandler CreateHandler(Google.Apis.Http.CreateHttpClientArgs args)
        {
            var handler = new WebRequestHandler
            {
                UseProxy = true,
                Proxy = proxy,
                UseCookies = false
            };

            return handler;
        }
    }
}
