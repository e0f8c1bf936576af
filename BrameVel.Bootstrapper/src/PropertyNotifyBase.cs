/*
 * Base class for view models that raise change notifications. Derived classes call
 * OnPropertyChanged with a property name, and subscribers get it through PropertyChanged.
 * VerifyPropertyName exists only in DEBUG builds.
 */
using System.Diagnostics;
using System.ComponentModel;

namespace BrameVel.Bootstrapper
{
    public abstract class PropertyNotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected PropertyNotifyBase()
        {
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method from non-DEBUG builds, so it
        /// must not have needed side effects.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Looks up the property name among the public instance properties of this object.
            _ = TypeDescriptor.GetProperties(this)[propertyName];
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means the null check and the call use the same
            // delegate, even if the last subscriber detaches in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
    }
}
