namespace BrameVel.BL.Mozscape
{
    using System;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Represents the base logic for Moz requests. Constructors, stamps tie the MozAuthenticator
    /// to the subclasses, process requests or parameters, and store the worker thread.
    /// </summary>
    /// <typeparam name="TResponse">Result of the response.</typeparam>
    public abstract class MozRequest<TResponse>
    {
        /// <summary>
        /// Base URL for all Moz API requests: the MozApiUrl application setting, else Moz's own.
        /// </summary>
        protected static string ApiUrl => System.Configuration.ConfigurationManager.AppSettings["MozApiUrl"] ?? "https://lsapi.seomoz.com/linkscape/";

        /// <summary>
        /// Parameter to request specific data cols returned in the response.
        /// </summary>
        protected const string colsToken = "Cols=";

        /// <summary>
        /// <see cref="IWebProxy"/> to use in the request, null if no proxy is needed
        /// </summary>
        protected IWebProxy proxy;

        /// <summary>
        /// Gets the Uniform Resource Identifier for the Moz API Request.
        /// </summary>
        protected abstract string ApiUrlToken { get; }

        /// <summary>
        /// Entry-point for the worker thread.
        /// </summary>
        /// <param name="state">State object.</param>
        protected abstract void Worker(object state);

        /// <summary>
        /// Gets the authenticator for the requst.
        /// </summary>
        protected MozAuthenticator Authenticator
        {
            get { return this.authenticator; }
        }

        /// <summary>
        /// Every request gets its own authenticator with a 300 second signature lifetime.
        /// </summary>
        protected MozRequest()
        {
            this.authenticator.ExpiresInterval = this.expiresInterval;
            // Callbacks are later posted to the context captured here, so the request should be
            // constructed on the thread that must receive them; with no current context the
            // callbacks run on a thread-pool thread.
            syncCtx = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        /// <summary>
        /// When the request has successfully executed, raises this event.
        /// </summary>
        protected void OnSuccess(TResponse response)
        {
            if (onSuccess != null)
            {
                // The response is delivered asynchronously through the captured context, not on
                // the worker thread.
                syncCtx.Post(o => onSuccess(response), null);
            }
        }

        /// <summary>
        /// When the requst has incured in an error, raises this event.
        /// </summary>
        protected void OnError(Exception exc)
        {
            if (onError != null)
            {
                syncCtx.Post(o => onError(exc), null);
            }
        }

        /// <summary>
        /// Registers an action to execute once the request has successfully executed.
        /// </summary>
        /// <param name="onSuccess">Callback action.</param>
        /// <returns>Returns itself passed via current MozRequest class.</returns>
        public MozRequest<TResponse> OnSuccess(Action<TResponse> onSuccess)
        {
            // Only one handler is kept; registering again replaces the earlier one.
            this.onSuccess = onSuccess;
            return this;
        }

        /// <summary>
        /// Registers an action to execute once the request hits an error.
        /// </summary>
        /// <param name="onError">Callback action</param>
        /// <returns>Returns itself passed via current MozRequest class.</returns>
        public MozRequest<TResponse> OnError(Action<Exception> onError)
        {
            this.onError = onError;
            return this;
        }

        /// <summary>
        /// Sets the proxy to the current request.
        /// </summary>
        /// <param name="proxy">Proxy to set.</param>
        /// <returns>Returns itself passed via current MozRequest class.</returns>
        public MozRequest<TResponse> UseProxy(IWebProxy proxy)
        {
            this.proxy = proxy;
            return this;
        }

        /// <summary>
        /// Sets the Moz crendentials (AccessID- SecretKey) to the corresponding authenticator.
        /// </summary>
        /// <param name="credentials">Moz credentials to set.</param>
        /// <returns>Returns itself passed via current MozRequest class.</returns>
        public virtual MozRequest<TResponse> SetCredentials(MozCredentials credentials)
        {
            // The credentials object is stored by reference, so later changes to it affect the
            // next signature.
            this.Authenticator.Credentials = credentials;
            return this;
        }

        /// <summary>
        /// Gets the requested data for the URL and data columns entered.
        /// </summary>
        public void GetResponse()
        {
            // The call returns at once; results arrive only through the OnSuccess and OnError
            // callbacks.
            var thd = new Thread(() => Worker(null))
            {
                IsBackground = true,  // insures shutdown in case of early exit
            };

            thd.Start();
        }

        private MozAuthenticator authenticator = new MozAuthenticator();
        private int expiresInterval = 300;
        private Action<TResponse> onSuccess;
        private Action<Exception> onError;
        private SynchronizationContext syncCtx;
    }
}
