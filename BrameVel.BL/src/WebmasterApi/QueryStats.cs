#pragma warning disable 1591

namespace BrameVel.BL.WebmasterApi {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryStats", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
    [System.SerializableAttribute()]
    public partial class QueryStats : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AvgClickPositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AvgImpressionPositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ClicksField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ImpressionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QueryField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AvgClickPosition {
            get {
                return this.AvgClickPositionField;
            }
            set {
                if ((this.AvgClickPositionField.Equals(value) != true)) {
                    this.AvgClickPositionField = value;
                    this.RaisePropertyChanged("AvgClickPosition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AvgImpressionPosition {
            get {
                return this.AvgImpressionPositionField;
            }
            set {
                if ((this.AvgImpressionPositionField.Equals(value) != true)) {
                    this.AvgImpressionPositionField = value;
                    this.RaisePropertyChanged("AvgImpressionPosition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Clicks {
            get {
                return this.ClicksField;
            }
            set {
                if ((this.ClicksField.Equals(value) != true)) {
                    this.ClicksField = value;
                    this.RaisePropertyChanged("Clicks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Impressions {
            get {
                return this.ImpressionsField;
            }
            set {
                if ((this.ImpressionsField.Equals(value) != true)) {
                    this.ImpressionsField = value;
                    this.RaisePropertyChanged("Impressions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Query {
            get {
                return this.QueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryField, value) != true)) {
                    this.QueryField = value;
                    this.RaisePropertyChanged("Query");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
