/*
 * Holds the BindingList of CrawlOptionsRow objects that serves as the model for the crawl options
 * view. Each row has a name and an object value, and raises PropertyChanging before and
 * PropertyChanged after each assignment. Its value is rendered as text, with localized words for
 * booleans and HTTP authentication usage. Rows count as equal when their names match ignoring
 * case.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using BrameVel.Spider;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
	/// <summary>
	/// Controller for the crawl options view; holds the rows of the crawl options table.
	/// </summary>
	public class CrawlOptionsController
	{
		private ICrawlOptionsView view;

		/// <summary>
		/// Created once and never replaced, so anything bound to CrawlOptions keeps seeing the same
		/// list that rows are added to.
		/// </summary>
		BindingList<CrawlOptionsRow> crawlOptions = new BindingList<CrawlOptionsRow>();


		/// <summary>
		/// default constructor. Takes as parameter corresponding view.
		/// </summary>
		/// <param name="view">view</param>
		public CrawlOptionsController(ICrawlOptionsView view)
		{
			this.view = view;
		}

		/// <summary>
		/// This is basically the model of the CrawlOptions GUI live view
		/// </summary>
		public BindingList<CrawlOptionsRow> CrawlOptions
		{
			get { return crawlOptions; }
		}



		#region CrawlOptionsRow
		/// <summary>
		/// Model of a row of the table with crawl options.
		/// </summary>
		public class CrawlOptionsRow : INotifyPropertyChanging, INotifyPropertyChanged
		{
			#region properties
			/// <summary>
			/// Directly assigned name of the property; used when no function was provided by SetPropertyNameFunction.
			/// </summary>
			private string propertyName;
			/// <summary>
			/// Function determining the property name dynamically (e.g. in order to localize the representation).
			/// </summary>
			private Func<string> propertyNameGetter; 

			private object value;



			#endregion



			#region property nameing
			/// <summary>
			/// If a function was set by <see cref="SetPropertyNameFunction"/>, its value is returned, otherwise the value assigned by the setter.
			/// </summary>
			public string PropertyName
			{
				// When a getter function is set it always wins; assigning PropertyName still
				// stores the value and raises events, but reads keep returning the function's
				// result.
				get { return propertyNameGetter == null ? propertyName : propertyNameGetter(); }
				set
				{
					// The event's property name comes from propertyNameStr, which is computed once
					// from a lambda over PropertyName.
					OnPropertyChanging(new PropertyChangingEventArgs(propertyNameStr));
					propertyName = value;
					OnPropertyChanged(new PropertyChangedEventArgs(propertyNameStr));
				}
			}
			/// <summary>
			/// For discussion of PropertyName and this function see above.
			/// </summary>
			/// <param name="getter">this funciton gets called if the propertyName's getter gets called.</param>
			public void SetPropertyNameFunction(Func<string> getter)
			{
				propertyNameGetter = getter;
			}
			#endregion


			#region property value
			/// <summary>
			/// A value of a property. It needs to be an object, not only a string.
			/// </summary>
			[Browsable(false)]
			public object Value
			{
				get { return value; }
				set
				{
					// Both events carry the same name, computed once from a lambda over Value.
					string valuePropertyName = propertyValueStr;
					OnPropertyChanging(new PropertyChangingEventArgs(valuePropertyName));
					this.value = value;
					OnPropertyChanged(new PropertyChangedEventArgs(valuePropertyName));
				}
			}
			#endregion

			[Browsable(false)]
			public string FormattingString
			{
				get;
				set;
			}

			#region property valueProperty
			/// <summary>
			/// Textual representation of <see cref="Value"/>.
			/// </summary>
			public string ValueText
			{
				get
				{
					// A null value yields null, not an empty string.
					if(value == null) return null;
					Type t = value.GetType();
					// Types are matched exactly. Booleans become the localized Yes or No,
					// HttpAuthenticationUsage values go through the mapping below, and any other
					// value uses its own ToString.
					if(t == typeof(bool)) {
						return (bool)value ?Strings.Yes:Strings.No;
					}
					else if(t == typeof(HttpAuthenticationUsage)) {
						HttpAuthenticationUsage authUsage = (HttpAuthenticationUsage)value;
						return GetTextualHttpAuthenticationUsage(authUsage);
					}
					else {
						return value.ToString();
					}
				}
			}
			#endregion
			#region event invocants
			public event PropertyChangedEventHandler PropertyChanged;
			private void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				if(PropertyChanged != null) {
					PropertyChanged(this, e);
				}
			}
			public event PropertyChangingEventHandler PropertyChanging;
			private void OnPropertyChanging(PropertyChangingEventArgs e)
			{
				if(PropertyChanging != null) {
					PropertyChanging(this, e);
				}
			}
			#endregion

			#region init and equality members
			/// <summary>
			/// Static fields are set once, when the type is initialised, and shared by all rows.
			/// </summary>
			private static readonly string propertyNameStr = InitPropertyName();
			private static string InitPropertyName()
			{
				CrawlOptionsRow dummy = null;
				return ObjectTrait.ExtractPropertyName<string>(dummy, () => dummy.PropertyName);
			}

			private static readonly string propertyValueStr = InitPropertyValue();
			private static string InitPropertyValue()
			{
				CrawlOptionsRow dummy = null;
				return ObjectTrait.ExtractPropertyName<object>(dummy, () => dummy.Value);
			}

			/// <summary>
			/// The comparison uses the names as currently returned, which may come from a getter
			/// function. Two rows whose names are both null compare equal, because
			/// string.Compare(null, null) is 0.
			/// </summary>
			public override bool Equals(object obj)
			{
				CrawlOptionsRow cor = obj as CrawlOptionsRow;
				if(cor == null) {
					return false;
				}
				return string.Compare(PropertyName, cor.PropertyName, StringComparison.InvariantCultureIgnoreCase) == 0;
			}

			public override int GetHashCode()
			{
				if(PropertyName != null) {
					return StringComparer.InvariantCultureIgnoreCase.GetHashCode(PropertyName);
				}
				return 0;
			}
			#endregion

			/// <summary>
			/// The three known values map to localized strings; any other value, such as an
			/// undefined number cast to the enum, falls back to its ToString.
			/// </summary>
			public static string GetTextualHttpAuthenticationUsage(HttpAuthenticationUsage authUsage)
			{
				switch(authUsage) {
					case HttpAuthenticationUsage.None:
						return Strings.HttpAuthenticationUsageNone;
					case HttpAuthenticationUsage.CurrentUser:
						return Strings.HttpAuthenticationUsageCurrentUser;
					case HttpAuthenticationUsage.Specify:
						return Strings.HttpAuthenticationUsageSpecify;
					default:
						return authUsage.ToString();
				}
			}
		}
		#endregion
	}
}
