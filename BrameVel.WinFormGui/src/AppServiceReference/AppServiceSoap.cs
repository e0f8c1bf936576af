namespace BrameVel.WinFormGui.AppServiceReference {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://appservice.example/", ConfigurationName="AppServiceReference.AppServiceSoap")]
    public interface AppServiceSoap {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/TrackProTrialActivationCodeUse", ReplyAction="*")]
        TrackProTrialActivationCodeUseResponse TrackProTrialActivationCodeUse(TrackProTrialActivationCodeUseRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/GetLatestUpdate", ReplyAction="*")]
        GetLatestUpdateResponse GetLatestUpdate(GetLatestUpdateRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/SubmitCrashInfo", ReplyAction="*")]
        SubmitCrashInfoResponse SubmitCrashInfo(SubmitCrashInfoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/SendMessage", ReplyAction="*")]
        SendMessageResponse SendMessage(SendMessageRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/SetMaintenanceState", ReplyAction="*")]
        SetMaintenanceStateResponse SetMaintenanceState(SetMaintenanceStateRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/SendSetupTelemetry", ReplyAction="*")]
        SendSetupTelemetryResponse SendSetupTelemetry(SendSetupTelemetryRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/GetActivationCode", ReplyAction="*")]
        GetActivationCodeResponse GetActivationCode(GetActivationCodeRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/GetProTrialSubscription", ReplyAction="*")]
        GetProTrialSubscriptionResponse GetProTrialSubscription(GetProTrialSubscriptionRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/CheckSubscription", ReplyAction="*")]
        CheckSubscriptionResponse CheckSubscription(CheckSubscriptionRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/GetSubscription", ReplyAction="*")]
        GetSubscriptionResponse GetSubscription(GetSubscriptionRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/GetSubscription2", ReplyAction="*")]
        GetSubscription2Response GetSubscription2(GetSubscription2Request request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://appservice.example/SendAppTelemetry", ReplyAction="*")]
        SendAppTelemetryResponse SendAppTelemetry(SendAppTelemetryRequest request);
    }
}
