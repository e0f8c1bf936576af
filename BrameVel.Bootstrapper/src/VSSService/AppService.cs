namespace BrameVel.Bootstrapper.VSSService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AppServiceSoap", Namespace="http://appservice.example/")]
    public class AppService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetLatestUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitCrashInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendSetupTelemetryOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public AppService() {
            this.Url = global::BrameVel.Bootstrapper.Properties.Settings.Default.BrameVel_BA_VSSService_AppService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GetLatestUpdateCompletedEventHandler GetLatestUpdateCompleted;

        /// <remarks/>
        public event SubmitCrashInfoCompletedEventHandler SubmitCrashInfoCompleted;

        /// <remarks/>
        public event SendMessageCompletedEventHandler SendMessageCompleted;

        /// <remarks/>
        public event SendSetupTelemetryCompletedEventHandler SendSetupTelemetryCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://appservice.example/GetLatestUpdate", RequestNamespace="http://appservice.example/", ResponseNamespace="http://appservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProductReleaseDownloadable GetLatestUpdate(string productCode, string installedRelease, AnonymizedStatsItem anonymizedStatsItem) {
            object[] results = this.Invoke("GetLatestUpdate", new object[] {
                        productCode,
                        installedRelease,
                        anonymizedStatsItem});
            return ((ProductReleaseDownloadable)(results[0]));
        }

        /// <remarks/>
        public void GetLatestUpdateAsync(string productCode, string installedRelease, AnonymizedStatsItem anonymizedStatsItem) {
            this.GetLatestUpdateAsync(productCode, installedRelease, anonymizedStatsItem, null);
        }

        /// <remarks/>
        public void GetLatestUpdateAsync(string productCode, string installedRelease, AnonymizedStatsItem anonymizedStatsItem, object userState) {
            if ((this.GetLatestUpdateOperationCompleted == null)) {
                this.GetLatestUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestUpdateOperationCompleted);
            }
            this.InvokeAsync("GetLatestUpdate", new object[] {
                        productCode,
                        installedRelease,
                        anonymizedStatsItem}, this.GetLatestUpdateOperationCompleted, userState);
        }

        private void OnGetLatestUpdateOperationCompleted(object arg) {
            if ((this.GetLatestUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestUpdateCompleted(this, new GetLatestUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://appservice.example/SubmitCrashInfo", RequestNamespace="http://appservice.example/", ResponseNamespace="http://appservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitCrashInfo(CrashInfo crashInfo) {
            this.Invoke("SubmitCrashInfo", new object[] {
                        crashInfo});
        }

        /// <remarks/>
        public void SubmitCrashInfoAsync(CrashInfo crashInfo) {
            this.SubmitCrashInfoAsync(crashInfo, null);
        }

        /// <remarks/>
        public void SubmitCrashInfoAsync(CrashInfo crashInfo, object userState) {
            if ((this.SubmitCrashInfoOperationCompleted == null)) {
                this.SubmitCrashInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitCrashInfoOperationCompleted);
            }
            this.InvokeAsync("SubmitCrashInfo", new object[] {
                        crashInfo}, this.SubmitCrashInfoOperationCompleted, userState);
        }

        private void OnSubmitCrashInfoOperationCompleted(object arg) {
            if ((this.SubmitCrashInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitCrashInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://appservice.example/SendMessage", RequestNamespace="http://appservice.example/", ResponseNamespace="http://appservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendMessage(string hwSignature, string msg, string replyTo) {
            this.Invoke("SendMessage", new object[] {
                        hwSignature,
                        msg,
                        replyTo});
        }

        /// <remarks/>
        public void SendMessageAsync(string hwSignature, string msg, string replyTo) {
            this.SendMessageAsync(hwSignature, msg, replyTo, null);
        }

        /// <remarks/>
        public void SendMessageAsync(string hwSignature, string msg, string replyTo, object userState) {
            if ((this.SendMessageOperationCompleted == null)) {
                this.SendMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendMessageOperationCompleted);
            }
            this.InvokeAsync("SendMessage", new object[] {
                        hwSignature,
                        msg,
                        replyTo}, this.SendMessageOperationCompleted, userState);
        }

        private void OnSendMessageOperationCompleted(object arg) {
            if ((this.SendMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://appservice.example/SendSetupTelemetry", RequestNamespace="http://appservice.example/", ResponseNamespace="http://appservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendSetupTelemetry(SetupTelemetryInfo setupTelemetryInfo) {
            this.Invoke("SendSetupTelemetry", new object[] {
                        setupTelemetryInfo});
        }

        /// <remarks/>
        public void SendSetupTelemetryAsync(SetupTelemetryInfo setupTelemetryInfo) {
            this.SendSetupTelemetryAsync(setupTelemetryInfo, null);
        }

        /// <remarks/>
        public void SendSetupTelemetryAsync(SetupTelemetryInfo setupTelemetryInfo, object userState) {
            if ((this.SendSetupTelemetryOperationCompleted == null)) {
                this.SendSetupTelemetryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendSetupTelemetryOperationCompleted);
            }
            this.InvokeAsync("SendSetupTelemetry", new object[] {
                        setupTelemetryInfo}, this.SendSetupTelemetryOperationCompleted, userState);
        }

        private void OnSendSetupTelemetryOperationCompleted(object arg) {
            if ((this.SendSetupTelemetryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendSetupTelemetryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
