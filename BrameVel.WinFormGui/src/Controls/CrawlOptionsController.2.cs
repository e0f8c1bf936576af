/*
 * Keeps the crawl options for a view as a BindingList of rows. Each row pairs a property name,
 * fixed or supplied by a function, with a value, and raises changing and changed notifications
 * with names cached in static fields. Because BindingList watches items that implement
 * INotifyPropertyChanged, edits to a row's name or value reach bound controls as list changes.
 * ValueText turns values into display text: booleans become localized yes or no, HTTP
 * authentication usage becomes its localized description, and anything else uses ToString. Rows
 * compare equal by case-insensitive property name.
 */
using System;
using System.ComponentModel;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls  {
    public class CrawlOptionsController {
        private readonly ICrawlOptionsView view;
        /// <summary>
        /// One list lives as long as the controller, and CrawlOptions always hands out this same
        /// instance.
        /// </summary>
        private readonly BindingList<CrawlOptionsRow> crawlOptions = new BindingList<CrawlOptionsRow>();

        public class CrawlOptionsRow : INotifyPropertyChanging, INotifyPropertyChanged {

            /// <summary>
            /// Both names are computed once per type by calling ExtractPropertyName on a null row
            /// with a lambda naming the property, and are reused in every notification.
            /// </summary>
            private static readonly string propertyNameStr = InitPropertyName();
            private static readonly string propertyValueStr = InitPropertyValue();

            private static string InitPropertyName() {
                        CrawlOptionsRow dummy = null;
                        return dummy.ExtractPropertyName(() => dummy.PropertyName);
                    }
            private static string InitPropertyValue() {
                CrawlOptionsRow dummy = null;
                return dummy.ExtractPropertyName(() => dummy.Value);
            }

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(PropertyChangedEventArgs e) {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            #endregion

            #region INotifyPropertyChanging Members

            public event PropertyChangingEventHandler PropertyChanging;

            private void OnPropertyChanging(PropertyChangingEventArgs e) {
                if (PropertyChanging != null)
                    PropertyChanging(this, e);
            }

            #endregion

            private string propertyName;
            private Func<string> propertyNameGetter;
            private object value;

            /// <summary>
            /// A name function set through SetPropertyNameFunction takes precedence, so once it is
            /// set an assigned name is stored and announced but not returned.
            /// </summary>
            public string PropertyName {
                get {
                    if(propertyNameGetter == null) {
                        return propertyName;
                    } 
                    return propertyNameGetter();
                }
                set {
                    OnPropertyChanging(new PropertyChangingEventArgs(propertyNameStr));
                    propertyName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(propertyNameStr));
                }
            }
            /// <summary>
            /// Replacing the getter raises no change notifications, so bound controls show the new
            /// name only when they next read it.
            /// </summary>
            public void SetPropertyNameFunction(Func<string> getter) {
                propertyNameGetter = getter;
            }


            [Browsable(false)]
            public object Value {
                get {
                    return value;
                }
                set {
                    var valueStr = propertyValueStr;
                    OnPropertyChanging(new PropertyChangingEventArgs(valueStr));
                    this.value = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(valueStr));
                }
            }

            [Browsable(false)]
            public string FormattingString { get; set; }
            /// <summary>
            /// Types are matched exactly, so only boxed bool and HttpAuthenticationUsage values get
            /// special text; for example true yields Resources.Strings.Yes, and null yields null.
            /// </summary>
            public string ValueText {
                get {
                    if (value == null) {
                        return null;
                    }
                    var valueType = value.GetType();
                    if (valueType == typeof(bool)) {
                        if ((bool)value == false) {
                            return Resources.Strings.No;
                        } else {
                            return Resources.Strings.Yes;
                        }
                    } else if (valueType == typeof(HttpAuthenticationUsage)) {
                        var authUsage = (HttpAuthenticationUsage)value;
                        return GetTextualHttpAuthenticationUsage(authUsage);
                    }
                    return value.ToString();
                }                
            }

            /// <summary>
            /// Null or a non-row object compares unequal; the comparison reads PropertyName, so a
            /// name function set on either row takes part.
            /// </summary>
            public override bool Equals(object obj) {
                var other = obj as CrawlOptionsRow;
                if (ReferenceEquals(null, other)) {
                    return false;
                }
                // Rows compare equal by property name ignoring case, and GetHashCode uses the
                // matching case-insensitive hash, so equal rows hash alike.
                return String.Compare(this.PropertyName, other.PropertyName, StringComparison.InvariantCultureIgnoreCase) == 0;                
            }

            public override int GetHashCode() {
                if (PropertyName != null) {
                    return StringComparer.InvariantCultureIgnoreCase.GetHashCode(PropertyName);
                } else {
                    // Rows without a name share one hash, as Equals treats two unnamed rows
                    // as equal.
                    return 0;
                }
            }

            /// <summary>
            /// Values outside the three named members fall back to ToString, which for an undefined
            /// enum value gives its number.
            /// </summary>
            public static string GetTextualHttpAuthenticationUsage(HttpAuthenticationUsage authUsage) {
                switch (authUsage) {
                    case HttpAuthenticationUsage.None:
                        return Resources.Strings.HttpAuthenticationUsageNone;
                    case HttpAuthenticationUsage.CurrentUser:
                        return Resources.Strings.HttpAuthenticationUsageCurrentUser;
                    case HttpAuthenticationUsage.Specify:
                        return Resources.Strings.HttpAuthenticationUsageSpecify;
                    default:
                        return authUsage.ToString();
                }
            }
        }

        /// <summary>
        /// The view is only stored here.
        /// </summary>
        public CrawlOptionsController(ICrawlOptionsView view) {
            this.view = view;
        }        

        // BindingList as data source
        public BindingList<CrawlOptionsRow> CrawlOptions {
            get { return crawlOptions; }
        }        
    }
}
