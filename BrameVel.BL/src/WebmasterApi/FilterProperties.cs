using System.Runtime.Serialization;

namespace BrameVel.BL.WebmasterApi
{
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="FilterProperties", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Bing.Webmaster.Api")]
	public class FilterProperties : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
		
		[System.NonSerializedAttribute()]
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BrameVel.BL.WebmasterApi.CrawlDateFilter CrawlDateFilterField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BrameVel.BL.WebmasterApi.DiscoveredDateFilter DiscoveredDateFilterField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BrameVel.BL.WebmasterApi.DocFlagsFilters DocFlagsFiltersField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BrameVel.BL.WebmasterApi.HttpCodeFilters HttpCodeFiltersField;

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
		public BrameVel.BL.WebmasterApi.CrawlDateFilter CrawlDateFilter {
			get {
				return this.CrawlDateFilterField;
			}
			set {
				if ((this.CrawlDateFilterField.Equals(value) != true)) {
					this.CrawlDateFilterField = value;
					this.RaisePropertyChanged("CrawlDateFilter");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public BrameVel.BL.WebmasterApi.DiscoveredDateFilter DiscoveredDateFilter {
			get {
				return this.DiscoveredDateFilterField;
			}
			set {
				if ((this.DiscoveredDateFilterField.Equals(value) != true)) {
					this.DiscoveredDateFilterField = value;
					this.RaisePropertyChanged("DiscoveredDateFilter");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public BrameVel.BL.WebmasterApi.DocFlagsFilters DocFlagsFilters {
			get {
				return this.DocFlagsFiltersField;
			}
			set {
				if ((this.DocFlagsFiltersField.Equals(value) != true)) {
					this.DocFlagsFiltersField = value;
					this.RaisePropertyChanged("DocFlagsFilters");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public BrameVel.BL.WebmasterApi.HttpCodeFilters HttpCodeFilters {
			get {
				return this.HttpCodeFiltersField;
			}
			set {
				if ((this.HttpCodeFiltersField.Equals(value) != true)) {
					this.HttpCodeFiltersField = value;
					this.RaisePropertyChanged("HttpCodeFilters");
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
