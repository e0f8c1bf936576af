/*
 * Lets WPF bindings fetch localized strings through a string indexer whose key is a registered
 * manager name and a resource key joined by a dot. Each lookup goes to the shared
 * ResourceManagerService instance. When that service reports a culture change, the helper raises
 * PropertyChanged with an empty name, which WPF treats as "all properties changed", so every bound
 * indexer value is read again in the new language.
 */
using System;
using System.ComponentModel;

namespace BrameVel.Bootstrapper
{
    public class LocalizationHelper : INotifyPropertyChanged
    {
        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region c'tors
        public LocalizationHelper()
        {
            // An empty property name is how WPF is told that every indexer entry is stale, since
            // no single key names what changed.
            ResourceManagerService.TheInstance.CurrentUICultureChanged += (s, e) => OnPropertyChanged(string.Empty);
        }
        #endregion

        #region properties
        public string this[string Key]
        {
            get
            {
                // A null key, or one with no dot, is rejected here before any lookup reaches the
                // service.
                if (!this.IsKeyValid(Key))
                {
                    throw new ArgumentException("Key is not in the valid [ManagerName].[ResourceKey] format");
                }

                return ResourceManagerService.TheInstance.GetResourceString(this.GetManagerKey(Key), this.GetResourceKey(Key));
            }
        }

        #endregion

        private bool IsKeyValid(string key)
        {
            return key != null && key.Contains(".");
        }

        private string GetManagerKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // For "Strings.Title" the split gives ["Strings", "Title"], and part 0 is the manager
            // name.
            string[] parts = key.Split('.');
            return parts[0];

        }

        private string GetResourceKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            string[] parts = key.Split('.');
            // Only the second part is used, so "A.B.C" resolves to manager A and key B, while "A."
            // gives an empty resource key.
            return parts[1];

        }
    }
}
