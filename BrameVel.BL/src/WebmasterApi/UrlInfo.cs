using System.Runtime.Serialization;

namespace BrameVel.BL.WebmasterApi
{
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="UrlInfo", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
	public class UrlInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private long AnchorCountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime DiscoveryDateField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private uint DocumentSizeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private ushort HttpStatusField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool IsPageField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime LastCrawledDateField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private uint TotalChildUrlCountField;
		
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
		public long AnchorCount {
			get {
				return this.AnchorCountField;
			}
			set {
				if ((this.AnchorCountField.Equals(value) != true)) {
					this.AnchorCountField = value;
					this.RaisePropertyChanged("AnchorCount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime DiscoveryDate {
			get {
				return this.DiscoveryDateField;
			}
			set {
				if ((this.DiscoveryDateField.Equals(value) != true)) {
					this.DiscoveryDateField = value;
					this.RaisePropertyChanged("DiscoveryDate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public uint DocumentSize {
			get {
				return this.DocumentSizeField;
			}
			set {
				if ((this.DocumentSizeField.Equals(value) != true)) {
					this.DocumentSizeField = value;
					this.RaisePropertyChanged("DocumentSize");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public ushort HttpStatus {
			get {
				return this.HttpStatusField;
			}
			set {
				if ((this.HttpStatusField.Equals(value) != true)) {
					this.HttpStatusField = value;
					this.RaisePropertyChanged("HttpStatus");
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
		public System.DateTime LastCrawledDate {
			get {
				return this.LastCrawledDateField;
			}
			set {
				if ((this.LastCrawledDateField.Equals(value) != true)) {
					this.LastCrawledDateField = value;
					this.RaisePropertyChanged("LastCrawledDate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public uint TotalChildUrlCount {
			get {
				return this.TotalChildUrlCountField;
			}
			set {
				if ((this.TotalChildUrlCountField.Equals(value) != true)) {
					this.TotalChildUrlCountField = value;
					this.RaisePropertyChanged("TotalChildUrlCount");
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
