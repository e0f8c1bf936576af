using System.Runtime.Serialization;

namespace BrameVel.BL.WebmasterApi
{
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="CountryRegionSettings", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
	public class CountryRegionSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime DateField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string TwoLetterIsoCountryCodeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BrameVel.BL.WebmasterApi.CountryRegionSettings.CountryRegionSettingsType TypeField;
		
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
		public string TwoLetterIsoCountryCode {
			get {
				return this.TwoLetterIsoCountryCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.TwoLetterIsoCountryCodeField, value) != true)) {
					this.TwoLetterIsoCountryCodeField = value;
					this.RaisePropertyChanged("TwoLetterIsoCountryCode");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public BrameVel.BL.WebmasterApi.CountryRegionSettings.CountryRegionSettingsType Type {
			get {
				return this.TypeField;
			}
			set {
				if ((this.TypeField.Equals(value) != true)) {
					this.TypeField = value;
					this.RaisePropertyChanged("Type");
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

		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
		[System.Runtime.Serialization.DataContractAttribute(Name="CountryRegionSettings.CountryRegionSettingsType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
		public enum CountryRegionSettingsType {
			
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Page = 0,
			
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Directory = 1,
			
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Domain = 2,
			
			[System.Runtime.Serialization.EnumMemberAttribute()]
			Subdomain = 3,
		}
	}
}
