namespace BrameVel.WinFormGui.AppServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TrackProTrialActivationCodeUseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TrackProTrialActivationCodeUse", Namespace="http://seo-tool.example/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.TrackProTrialActivationCodeUseRequestBody Body;

        public TrackProTrialActivationCodeUseRequest() {
        }
        
        public TrackProTrialActivationCodeUseRequest(BrameVel.WinFormGui.AppServiceReference.TrackProTrialActivationCodeUseRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://seo-tool.example/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class TrackProTrialActivationCodeUseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string installedRelease;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public BrameVel.WinFormGui.AppServiceReference.AnonymizedStatsItem anonymizedStatsItem;

        public TrackProTrialActivationCodeUseRequestBody() {
        }
        
        public TrackProTrialActivationCodeUseRequestBody(string installedRelease, BrameVel.WinFormGui.AppServiceReference.AnonymizedStatsItem anonymizedStatsItem) {
            this.installedRelease = installedRelease;
            this.anonymizedStatsItem = anonymizedStatsItem;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TrackProTrialActivationCodeUseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TrackProTrialActivationCodeUseResponse", Namespace="http://seo-tool.example/", Order=0)]
        public BrameVel.WinFormGui.AppServiceReference.TrackProTrialActivationCodeUseResponseBody Body;

        public TrackProTrialActivationCodeUseResponse() {
        }
        
        public TrackProTrialActivationCodeUseResponse(BrameVel.WinFormGui.AppServiceReference.TrackProTrialActivationCodeUseResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class TrackProTrialActivationCodeUseResponseBody {
        
        public TrackProTrialActivationCodeUseResponseBody() {
        }
    }
}
