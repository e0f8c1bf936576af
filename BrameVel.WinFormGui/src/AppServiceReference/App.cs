using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using BrameVel.WinFormGui.AppServiceReference;


namespace BrameVel.WinFormGui.AppServiceReference
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="Edition", Namespace="http://licensing.example/")]
  public enum Edition : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Community = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Professional = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProTrial = 2,
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="EventAction", Namespace="http://licensing.example/")]
  public enum EventAction : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ApplicationStart = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ApplicationEnd = 2,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ButtonClick = 3,
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="EventCategory", Namespace="http://licensing.example/")]
  public enum EventCategory : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    AppLifeCycle = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UserAction = 2,
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="HitType", Namespace="http://licensing.example/")]
  public enum HitType : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PageView = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ScreenView = 2,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Event = 3,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Exception = 4,
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="ProTrialSubscriptionResult", Namespace="http://licensing.example/")]
  public enum ProTrialSubscriptionResult : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OK = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NullRequestReceived = 2,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UserAlreadyHasProPaid = 3,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UserAlreadyHadProPaid = 4,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UserAlreadyHadProBeta = 5,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UserAlreadyHasProTrial = 6,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProTrialExpired = 7,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProTrialNotValid = 8,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ServerError = 9,
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="SetupOperation", Namespace="http://licensing.example/")]
  public enum SetupOperation : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Unknown = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Install = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Uninstall = 2,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Update = 3,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Repair = 4,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Modify = 5,
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionCheck", Namespace="http://licensing.example/")]
  public enum SubscriptionCheck : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OK = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NullRequestReceived = 2,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NoSubscriptionsFound = 3,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    EmptyRequestReceived = 4,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NullSubscriptionReceived = 5,
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionStatus", Namespace="http://licensing.example/")]
  public enum SubscriptionStatus : int
  {
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Unknown = 0,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    CheckCodeToBeChecked = 1,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    InvalidSerialNumberFormat = 2,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    SerialNumberNotFound = 3,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Expired = 4,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Invalidated = 5,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    BoundToAnotherHWSignature = 6,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NoUserBound = 7,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    BoundUserNotFound = 8,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProWithNoOrder = 9,
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProNotYetPaid = 10,
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="http://licensing.example/", ConfigurationName="AppServiceReference.AppServiceSoap")]
  public interface AppServiceSoap
  {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/TrackProTrialActivationCodeUse", ReplyAction="*")]
    TrackProTrialActivationCodeUseResponse TrackProTrialActivationCodeUse(BrameVel.WinFormGui.AppServiceReference.TrackProTrialActivationCodeUseRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetLatestUpdate", ReplyAction="*")]
    GetLatestUpdateResponse GetLatestUpdate(BrameVel.WinFormGui.AppServiceReference.GetLatestUpdateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/SubmitCrashInfo", ReplyAction="*")]
    SubmitCrashInfoResponse SubmitCrashInfo(BrameVel.WinFormGui.AppServiceReference.SubmitCrashInfoRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/SendMessage", ReplyAction="*")]
    SendMessageResponse SendMessage(BrameVel.WinFormGui.AppServiceReference.SendMessageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/SetMaintenanceState", ReplyAction="*")]
    SetMaintenanceStateResponse SetMaintenanceState(BrameVel.WinFormGui.AppServiceReference.SetMaintenanceStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/SendSetupTelemetry", ReplyAction="*")]
    SendSetupTelemetryResponse SendSetupTelemetry(BrameVel.WinFormGui.AppServiceReference.SendSetupTelemetryRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetActivationCode", ReplyAction="*")]
    GetActivationCodeResponse GetActivationCode(BrameVel.WinFormGui.AppServiceReference.GetActivationCodeRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetProTrialSubscription", ReplyAction="*")]
    GetProTrialSubscriptionResponse GetProTrialSubscription(BrameVel.WinFormGui.AppServiceReference.GetProTrialSubscriptionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/CheckSubscription", ReplyAction="*")]
    CheckSubscriptionResponse CheckSubscription(BrameVel.WinFormGui.AppServiceReference.CheckSubscriptionRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetSubscription", ReplyAction="*")]
    GetSubscriptionResponse GetSubscription(BrameVel.WinFormGui.AppServiceReference.GetSubscriptionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetSubscription2", ReplyAction="*")]
    GetSubscription2Response GetSubscription2(BrameVel.WinFormGui.AppServiceReference.GetSubscription2Request request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/SendAppTelemetry", ReplyAction="*")]
    SendAppTelemetryResponse SendAppTelemetry(BrameVel.WinFormGui.AppServiceReference.SendAppTelemetryRequest request);

  }
}
