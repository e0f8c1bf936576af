#pragma warning disable 1591

namespace BrameVel.BL.WebmasterApi {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PagePreviewAction", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
    public enum PagePreviewAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Add = 0,
    }
}
