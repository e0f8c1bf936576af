namespace BrameVel.BL.Mozscape
{
    using System;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Validates Moz API credentials.
    /// </summary>
    public class MozCredentialValidator : MetadataRequest
    {
        private MozCredentialsValidationResult validationResult;

        /// <summary>
        /// Creates a new instance of <see cref="MozCredentialValidator"/> class.
        /// </summary>
        /// <param name="initialResult">Initial result of credential validation.</param>
        public MozCredentialValidator(MozCredentialsValidationResult initialResult)
        {
            // Setting the field directly keeps the initial value from raising
            // ValidationResultChanged.
            this.validationResult = initialResult;
        }

        /// <summary>
        /// Resets validation results.
        /// </summary>
        public void ResetResults()
        {
            // Resetting goes through the setter, so a change raises ValidationResultChanged.
            this.ValidationResult = MozCredentialsValidationResult.NotValidated;
            this.ValidationException = null;
        }

        /// <summary>
        /// Validates entered credential by sending a metadata request.
        /// </summary>
        private void ValidateCredential()
        {
            // The result becomes NotValidated first, so a later repeat of the same outcome still
            // raises a change.
            this.ResetResults();
            try
            {
                var response = new MetadataResponse();
                this.GetRequest(response, MetadataCall.last_update);
                // Reaching here means the metadata call succeeded, which is treated as a paid
                // account.
                this.ValidationResult = MozCredentialsValidationResult.Paid;
            }
            catch (WebException ex)
            {
                this.ValidationException = ex;
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    using (var resp = ex.Response as HttpWebResponse)
                    if (resp != null)
                    {
                        switch (resp.StatusCode)
                        {
                            // A 401 means the id or key was rejected.
                            case HttpStatusCode.Unauthorized:
                                this.ValidationResult = MozCredentialsValidationResult.InvalidCredentials;
                                return;
                            // A 403 is read as valid credentials on a free account.
                            case HttpStatusCode.Forbidden:
                                this.ValidationResult = MozCredentialsValidationResult.Free;
                                return;
                        }
                    }
                }

                // Any other web failure, including non-HTTP errors, counts as a validation error.
                this.ValidationResult = MozCredentialsValidationResult.ErrorOnValidation;
            }
            catch (Exception ex)
            {
                this.ValidationException = ex;
                this.ValidationResult = MozCredentialsValidationResult.ErrorOnValidation;
            }
        }

        /// <summary>
        /// Gets the validation exception.
        /// </summary>
        public Exception ValidationException { get; private set; }

        /// <summary>
        /// Gets the validated result.
        /// </summary>
        public MozCredentialsValidationResult ValidationResult
        {
            get
            {
                return this.validationResult;
            }

            private set
            {
                // The event fires only on an actual change, and on the worker thread, not through
                // the synchronization context.
                if (this.validationResult == value) return;
                this.validationResult = value;
                this.OnValidationResultChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occures when the validation result has been changed.
        /// </summary>
        public event EventHandler ValidationResultChanged;

        /// <summary>
        /// Fires ValidationResultChanged event.
        /// </summary>
        /// <param name="e">Of type empty event arguments.</param>
        private void OnValidationResultChanged(EventArgs e)
        {
            var eh = this.ValidationResultChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Sets the proxy to the current request.
        /// </summary>
        /// <param name="proxy">Proxy to set.</param>
        /// <returns>Returns itself passed via current MetadataValidator class.</returns>
        public new MozCredentialValidator UseProxy(IWebProxy proxy)
        {
            return base.UseProxy(proxy) as MozCredentialValidator;
        }

        /// <summary>
        /// Sets the Moz crendentials (AccessID- SecretKey) to the corresponding authenticator.
        /// </summary>
        /// <param name="credentials">Moz credentials to set.</param>
        /// <returns>Returns itself passed via current MetadataValidator class.</returns>
        public new MozCredentialValidator SetCredentials(MozCredentials credentials)
        {
            return base.SetCredentials(credentials) as MozCredentialValidator;
        }

        /// <summary>
        /// Registers an action to execute once the request has successfully executed.
        /// </summary>
        /// <param name="onSuccess">Callback action.</param>
        /// <returns>Returns itself passed via currrent metadataValidator class.</returns>
        public new MozCredentialValidator OnSuccess(Action<MetadataResponse> onSuccess)
        {
            return base.OnSuccess(onSuccess) as MozCredentialValidator;
        }

        /// <summary>
        /// Registers an action to execute once the request hits an error.
        /// </summary>
        /// <param name="onError">Callback action</param>
        /// <returns>Returns itself passed via current MetadataValidator class.</returns>
        public new MozCredentialValidator OnError(Action<Exception> onError)
        {
            return base.OnError(onError) as MozCredentialValidator;
        }

        /// <summary>
        /// Executes and Validates the metadata request.
        /// </summary>
        public void Execute()
        {
            // The worker copies the caller's cultures so formatting and messages match the
            // starting thread.
            var thd = new Thread(() => this.Worker(null))
            {
                IsBackground = true,  // insures shutdown in case of early exit
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };

            thd.Start();
        }

        /// <summary>
        /// Entry-point for the worker thread.
        /// </summary>
        /// <param name="state">State object.</param>
        protected override void Worker(object state)
        {
            try
            {
                this.ValidateCredential();
                // Both Free and Paid count as success; the success callback receives null rather
                // than a metadata response.
                if (this.ValidationResult == MozCredentialsValidationResult.Free ||
                    this.ValidationResult == MozCredentialsValidationResult.Paid)
                {
                    MetadataResponse response = null;
                    this.OnSuccess(response);
                }
                else
                {
                    // The stored exception is passed on, so the error callback gets the web or
                    // other failure that caused the result.
                    this.OnError(this.ValidationException);
                }
            }
            catch (Exception err)
            {
                this.OnError(err);
            }
        }
    }
}
