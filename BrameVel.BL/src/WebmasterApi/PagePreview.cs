using System.Runtime.Serialization;

namespace BrameVel.BL.WebmasterApi
{
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="PagePreview", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Shared.DataContracts")]
	public class PagePreview : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BrameVel.BL.WebmasterApi.PagePreviewAction ActionField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ReasonField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string SiteUrlField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime SubmitDateField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string UrlField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string UserIdField;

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
		public BrameVel.BL.WebmasterApi.PagePreviewAction Action {
			get {
				return this.ActionField;
			}
			set {
				if ((this.ActionField.Equals(value) != true)) {
					this.ActionField = value;
					this.RaisePropertyChanged("Action");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Reason {
			get {
				return this.ReasonField;
			}
			set {
				if ((object.ReferenceEquals(this.ReasonField, value) != true)) {
					this.ReasonField = value;
					this.RaisePropertyChanged("Reason");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string SiteUrl {
			get {
				return this.SiteUrlField;
			}
			set {
				if ((object.ReferenceEquals(this.SiteUrlField, value) != true)) {
					this.SiteUrlField = value;
					this.RaisePropertyChanged("SiteUrl");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime SubmitDate {
			get {
				return this.SubmitDateField;
			}
			set {
				if ((this.SubmitDateField.Equals(value) != true)) {
					this.SubmitDateField = value;
					this.RaisePropertyChanged("SubmitDate");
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
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string UserId {
			get {
				return this.UserIdField;
			}
			set {
				if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
					this.UserIdField = value;
					this.RaisePropertyChanged("UserId");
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
