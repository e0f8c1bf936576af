namespace BrameVel.WinFormGui.AppServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventCategory", Namespace="http://appservice.example/")]
    public enum EventCategory : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppLifeCycle = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAction = 2,
    }
}
