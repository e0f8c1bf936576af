namespace BrameVel.BL.Mozscape
{
    using System.IO;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Represents the metadata request.
    /// </summary>
    public class MetadataRequest : MozRequest<MetadataResponse>
    {
        /// <summary>
        /// Access Metadata information 
        /// </summary>
        protected override string ApiUrlToken
        {
            get { return "metadata"; }
        }

        /// <summary>
        /// Returns the last update time of the Mozscape API. 
        /// All future updates will contain results crawled after this date.
        /// </summary>
        /// <returns>Returns response with results.</returns>
        public MetadataResponse GetLastUpdate()
        {
            var result = new MetadataResponse();
            this.GetRequest(result, MetadataCall.last_update);
            return result;
        }

        /// <summary>
        /// Returns the next update time of the Mozscape API, the amount of time until the next update, and the rough date of the following update, after the next update.
        /// </summary>
        public MetadataResponse GetNextUpdate()
        {
            var result = new MetadataResponse();
            this.GetRequest(result, MetadataCall.next_update);
            return result;
        }

        /// <summary>
        /// Initiates a metadata request and sends result to response.
        /// </summary>
        /// <param name="response">Object to handle the result of the request.</param>
        /// <param name="metadataCall">Response by this metadata call.</param>
        protected void GetRequest(MetadataResponse response, MetadataCall metadataCall)
        {
            // The URL has the form ApiUrl + "metadata/" + call name + "?" + signed authentication
            // query.
            var sb = new StringBuilder(ApiUrl);
            sb.Append(this.ApiUrlToken).Append("/").Append(metadataCall.ToString()).Append("?").Append(this.Authenticator.CalculateSignatureAuthenticationString());
            var req = WebRequest.Create(sb.ToString()) as HttpWebRequest;
            if (this.proxy != null)
            {
                req.Proxy = this.proxy;
            }

            string result = null;
            // Runs synchronously on the calling thread; a non-success status raises WebException,
            // which the credential validator relies on.
            using (var resp = req.GetResponse() as HttpWebResponse)
            {
                using (var stream = resp.GetResponseStream())
                {
                    using (var reader = new StreamReader(stream))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }

            // Init clears both dates first, so only the date for this call is set after parsing.
            response.Init(metadataCall);
            response.FromJson(result);
        }

        /// <summary>
        /// Sets the proxy to the current request.
        /// </summary>
        /// <param name="proxy">Proxy to set.</param>
        /// <returns>Returns itself passed via current MetadataRequest class.</returns>
        public new MetadataRequest UseProxy(IWebProxy proxy)
        {
            // The cast returns this object typed as MetadataRequest so chaining keeps the derived
            // type.
            return base.UseProxy(proxy) as MetadataRequest;
        }

        /// <summary>
        /// Sets the Moz crendentials (AccessID- SecretKey) to the corresponding authenticator.
        /// </summary>
        /// <param name="credentials">Moz credentials to set.</param>
        /// <returns>Returns itself passed via current MetadataRequest class.</returns>
        public new MetadataRequest SetCredentials(MozCredentials credentials)
        {
            return base.SetCredentials(credentials) as MetadataRequest;
        }

        /// <summary>
        /// Entry-point for the worker thread.
        /// </summary>
        /// <param name="state">State object.</param>
        protected override void Worker(object state)
        {
        }
    }
}
