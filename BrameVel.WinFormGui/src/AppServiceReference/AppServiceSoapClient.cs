namespace BrameVel.WinFormGui.AppServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckSubscriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckSubscription", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequestBody Body;
        
        public CheckSubscriptionRequest() {
        }
        
        public CheckSubscriptionRequest(BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public class CheckSubscriptionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SubscriptionCheckRequest subscriptionCheckRequest;
        
        public CheckSubscriptionRequestBody() {
        }
        
        public CheckSubscriptionRequestBody(BrameVel.WinFormGui.AppServiceReference.SubscriptionCheckRequest subscriptionCheckRequest) {
            this.subscriptionCheckRequest = subscriptionCheckRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class CheckSubscriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckSubscriptionResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionResponseBody Body;
        
        public CheckSubscriptionResponse() {
        }
        
        public CheckSubscriptionResponse(BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public partial class CheckSubscriptionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SubscriptionCheckResult CheckSubscriptionResult;
        
        public CheckSubscriptionResponseBody() {
        }
        
        public CheckSubscriptionResponseBody(BrameVel.WinFormGui.AppServiceReference.SubscriptionCheckResult CheckSubscriptionResult) {
            this.CheckSubscriptionResult = CheckSubscriptionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetActivationCodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetActivationCode", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequestBody Body;
        
        public GetActivationCodeRequest() {
        }
        
        public GetActivationCodeRequest(BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetActivationCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetActivationCodeResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetActivationCodeResponseBody Body;
        
        public GetActivationCodeResponse() {
        }
        
        public GetActivationCodeResponse(BrameVel.WinFormGui.AppServiceReference.GetActivationCodeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public class GetActivationCodeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.Subscription GetActivationCodeResult;
        
        public GetActivationCodeResponseBody() {
        }
        
        public GetActivationCodeResponseBody(BrameVel.WinFormGui.AppServiceReference.Subscription GetActivationCodeResult) {
            this.GetActivationCodeResult = GetActivationCodeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetLatestUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLatestUpdate", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequestBody Body;
        
        public GetLatestUpdateRequest() {
        }
        
        public GetLatestUpdateRequest(BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public partial class GetLatestUpdateRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string productCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string installedRelease;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public BrameVel.WinFormGui.AppServiceReference.AnonymizedStatsItem anonymizedStatsItem;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public BrameVel.WinFormGui.AppServiceReference.ProPaidSubscription subscription;
        
        public GetLatestUpdateRequestBody() {
        }
        
        public GetLatestUpdateRequestBody(string productCode, string installedRelease, BrameVel.WinFormGui.AppServiceReference.AnonymizedStatsItem anonymizedStatsItem, BrameVel.WinFormGui.AppServiceReference.ProPaidSubscription subscription) {
            this.productCode = productCode;
            this.installedRelease = installedRelease;
            this.anonymizedStatsItem = anonymizedStatsItem;
            this.subscription = subscription;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetLatestUpdateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLatestUpdateResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateResponseBody Body;
        
        public GetLatestUpdateResponse() {
        }
        
        public GetLatestUpdateResponse(BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public partial class GetLatestUpdateResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.ProductReleaseDownloadable GetLatestUpdateResult;
        
        public GetLatestUpdateResponseBody() {
        }
        
        public GetLatestUpdateResponseBody(BrameVel.WinFormGui.AppServiceReference.ProductReleaseDownloadable GetLatestUpdateResult) {
            this.GetLatestUpdateResult = GetLatestUpdateResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetProTrialSubscriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProTrialSubscription", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequestBody Body;
        
        public GetProTrialSubscriptionRequest() {
        }
        
        public GetProTrialSubscriptionRequest(BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetProTrialSubscriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProTrialSubscriptionResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionResponseBody Body;
        
        public GetProTrialSubscriptionResponse() {
        }
        
        public GetProTrialSubscriptionResponse(BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetSubscriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSubscription", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequestBody Body;
        
        public GetSubscriptionRequest() {
        }
        
        public GetSubscriptionRequest(BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetSubscriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSubscriptionResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.GetSubscriptionResponseBody Body;
        
        public GetSubscriptionResponse() {
        }
        
        public GetSubscriptionResponse(BrameVel.WinFormGui.AppServiceReference.GetSubscriptionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SendAppTelemetryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendAppTelemetry", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequestBody Body;
        
        public SendAppTelemetryRequest() {
        }
        
        public SendAppTelemetryRequest(BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public class SendAppTelemetryRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.AppTelemetryInfo appTelemetryInfo;
        
        public SendAppTelemetryRequestBody() {
        }
        
        public SendAppTelemetryRequestBody(BrameVel.WinFormGui.AppServiceReference.AppTelemetryInfo appTelemetryInfo) {
            this.appTelemetryInfo = appTelemetryInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SendAppTelemetryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendAppTelemetryResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryResponseBody Body;
        
        public SendAppTelemetryResponse() {
        }
        
        public SendAppTelemetryResponse(BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SendMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendMessage", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SendMessageRequestBody Body;
        
        public SendMessageRequest() {
        }
        
        public SendMessageRequest(BrameVel.WinFormGui.AppServiceReference.SendMessageRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SendMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendMessageResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SendMessageResponseBody Body;
        
        public SendMessageResponse() {
        }
        
        public SendMessageResponse(BrameVel.WinFormGui.AppServiceReference.SendMessageResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SendSetupTelemetryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendSetupTelemetry", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequestBody Body;
        
        public SendSetupTelemetryRequest() {
        }
        
        public SendSetupTelemetryRequest(BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SendSetupTelemetryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendSetupTelemetryResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryResponseBody Body;
        
        public SendSetupTelemetryResponse() {
        }
        
        public SendSetupTelemetryResponse(BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SetMaintenanceStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetMaintenanceState", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequestBody Body;
        
        public SetMaintenanceStateRequest() {
        }
        
        public SetMaintenanceStateRequest(BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://bramevel.com/")]
    public class SetMaintenanceStateRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string pass;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool maintenance;
        
        public SetMaintenanceStateRequestBody() {
        }
        
        public SetMaintenanceStateRequestBody(string pass, bool maintenance) {
            this.pass = pass;
            this.maintenance = maintenance;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SetMaintenanceStateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetMaintenanceStateResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateResponseBody Body;
        
        public SetMaintenanceStateResponse() {
        }
        
        public SetMaintenanceStateResponse(BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SubmitCrashInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SubmitCrashInfo", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequestBody Body;
        
        public SubmitCrashInfoRequest() {
        }
        
        public SubmitCrashInfoRequest(BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SubmitCrashInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SubmitCrashInfoResponse", Namespace="http://bramevel.com/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoResponseBody Body;
        
        public SubmitCrashInfoResponse() {
        }
        
        public SubmitCrashInfoResponse(BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AppServiceSoapClient : System.ServiceModel.ClientBase<BrameVel.WinFormGui.AppServiceReference.AppServiceSoap>, BrameVel.WinFormGui.AppServiceReference.AppServiceSoap {
        
        public AppServiceSoapClient() {
        }
        
        public AppServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AppServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AppServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AppServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.GetLatestUpdate(BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequest request) {
            return base.Channel.GetLatestUpdate(request);
        }
        
        public BrameVel.WinFormGui.AppServiceReference.ProductReleaseDownloadable GetLatestUpdate(string productCode, string installedRelease, BrameVel.WinFormGui.AppServiceReference.AnonymizedStatsItem anonymizedStatsItem, BrameVel.WinFormGui.AppServiceReference.ProPaidSubscription subscription) {
            BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequest inValue = new BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequestBody();
            inValue.Body.productCode = productCode;
            inValue.Body.installedRelease = installedRelease;
            inValue.Body.anonymizedStatsItem = anonymizedStatsItem;
            inValue.Body.subscription = subscription;
            BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).GetLatestUpdate(inValue);
            return retVal.Body.GetLatestUpdateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.SubmitCrashInfo(BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequest request) {
            return base.Channel.SubmitCrashInfo(request);
        }
        
        public void SubmitCrashInfo(BrameVel.WinFormGui.AppServiceReference.CrashInfo crashInfo) {
            BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequest inValue = new BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequestBody();
            inValue.Body.crashInfo = crashInfo;
            BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).SubmitCrashInfo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.SendMessageResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.SendMessage(BrameVel.WinFormGui.AppServiceReference.SendMessageRequest request) {
            return base.Channel.SendMessage(request);
        }
        
        public void SendMessage(string hwSignature, string msg, string replyTo) {
            BrameVel.WinFormGui.AppServiceReference.SendMessageRequest inValue = new BrameVel.WinFormGui.AppServiceReference.SendMessageRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.SendMessageRequestBody();
            inValue.Body.hwSignature = hwSignature;
            inValue.Body.msg = msg;
            inValue.Body.replyTo = replyTo;
            BrameVel.WinFormGui.AppServiceReference.SendMessageResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).SendMessage(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.SetMaintenanceState(BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequest request) {
            return base.Channel.SetMaintenanceState(request);
        }
        
        public bool SetMaintenanceState(string pass, bool maintenance) {
            BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequest inValue = new BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequestBody();
            inValue.Body.pass = pass;
            inValue.Body.maintenance = maintenance;
            BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).SetMaintenanceState(inValue);
            return retVal.Body.SetMaintenanceStateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.SendSetupTelemetry(BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequest request) {
            return base.Channel.SendSetupTelemetry(request);
        }
        
        public void SendSetupTelemetry(BrameVel.WinFormGui.AppServiceReference.SetupTelemetryInfo setupTelemetryInfo) {
            BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequest inValue = new BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequestBody();
            inValue.Body.setupTelemetryInfo = setupTelemetryInfo;
            BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).SendSetupTelemetry(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.GetActivationCodeResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.GetActivationCode(BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequest request) {
            return base.Channel.GetActivationCode(request);
        }
        
        public BrameVel.WinFormGui.AppServiceReference.Subscription GetActivationCode(BrameVel.WinFormGui.AppServiceReference.ActivationCodeRequest activationCodeRequest) {
            BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequest inValue = new BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequestBody();
            inValue.Body.activationCodeRequest = activationCodeRequest;
            BrameVel.WinFormGui.AppServiceReference.GetActivationCodeResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).GetActivationCode(inValue);
            return retVal.Body.GetActivationCodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.GetProTrialSubscription(BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequest request) {
            return base.Channel.GetProTrialSubscription(request);
        }
        
        public BrameVel.WinFormGui.AppServiceReference.ProTrialSubscription GetProTrialSubscription(BrameVel.WinFormGui.AppServiceReference.ActivationCodeRequest activationCodeRequest) {
            BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequest inValue = new BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequestBody();
            inValue.Body.activationCodeRequest = activationCodeRequest;
            BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).GetProTrialSubscription(inValue);
            return retVal.Body.GetProTrialSubscriptionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.CheckSubscription(BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequest request) {
            return base.Channel.CheckSubscription(request);
        }
        
        public BrameVel.WinFormGui.AppServiceReference.SubscriptionCheckResult CheckSubscription(BrameVel.WinFormGui.AppServiceReference.SubscriptionCheckRequest subscriptionCheckRequest) {
            BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequest inValue = new BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequestBody();
            inValue.Body.subscriptionCheckRequest = subscriptionCheckRequest;
            BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).CheckSubscription(inValue);
            return retVal.Body.CheckSubscriptionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.GetSubscriptionResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.GetSubscription(BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequest request) {
            return base.Channel.GetSubscription(request);
        }
        
        public BrameVel.WinFormGui.AppServiceReference.ProPaidSubscription GetSubscription(BrameVel.WinFormGui.AppServiceReference.SubscriptionRequest subscriptionRequest) {
            BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequest inValue = new BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequestBody();
            inValue.Body.subscriptionRequest = subscriptionRequest;
            BrameVel.WinFormGui.AppServiceReference.GetSubscriptionResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).GetSubscription(inValue);
            return retVal.Body.GetSubscriptionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryResponse BrameVel.WinFormGui.AppServiceReference.AppServiceSoap.SendAppTelemetry(BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequest request) {
            return base.Channel.SendAppTelemetry(request);
        }
        
        public void SendAppTelemetry(BrameVel.WinFormGui.AppServiceReference.AppTelemetryInfo appTelemetryInfo) {
            BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequest inValue = new BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequest();
            inValue.Body = new BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequestBody();
            inValue.Body.appTelemetryInfo = appTelemetryInfo;
            BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryResponse retVal = ((BrameVel.WinFormGui.AppServiceReference.AppServiceSoap)(this)).SendAppTelemetry(inValue);
        }
    }
}
