using System.Runtime.Serialization;

namespace BrameVel.BL.WebmasterApi
{
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="UrlTrafficInfo", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
	public class UrlTrafficInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private long ClicksField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private long ImpressionsField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool IsPageField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string UrlField;

		private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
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
		public bool IsPage {
			get {
				return this.IsPageField;
			}
			set {
				if ((this.IsPageField.Equals(value) != true)) {
					this.IsPageField = value;
					this.RaisePropertyChanged("IsPage");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Url {
			get {
				return this.UrlField;
			}
			set {
				if ((object.ReferenceEquals(this.UrlField, value) != true)) {
					this.UrlField = value;
					this.RaisePropertyChanged("Url");
				}
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
			add {
				System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
				System.ComponentModel.PropertyChangedEventHandler handler2;
				do
				{
					handler2 = handler;
					System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(handler2, value);
					handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.PropertyChangedField, value2, handler2);
				}
				while ((object)handler != handler2);
			}
			remove {
				System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
				System.ComponentModel.PropertyChangedEventHandler handler2;
				do
				{
					handler2 = handler;
					System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(handler2, value);
					handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.PropertyChangedField, value2, handler2);
				}
				while ((object)handler != handler2);
			}
		}

		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
