/*
 * Keeps the process-wide localization state. A lazily created single instance holds named
 * ResourceManager objects and switches the UI culture of BrameVelBA's dispatcher thread. Callers
 * register managers by name and then look strings up by manager name and key. LocalizationHelper
 * instances subscribe to CurrentUICultureChanged, so bound text is read again after
 * ChangeCurrentUICulture succeeds. Only the dispatcher thread's culture changes, so lookups made
 * on that thread pick up the new language.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Threading;

namespace BrameVel.Bootstrapper
{
    public class ResourceManagerService
    {
        #region singleton
        private static ResourceManagerService theInstance;

        public static ResourceManagerService TheInstance
        {
            get
            {
                // The instance is created on the first access and reused afterwards, so every
                // caller shares one cache and one event.
                if (theInstance == null)
                {
                    theInstance = new ResourceManagerService();
                }
                return theInstance;
            }

        }
        #endregion

        #region events

        /// <summary>
        /// An event that clients can use to be notified whenever the culture is changed
        /// </summary>
        public event EventHandler<CurrentUICultureChangedEventArgs> CurrentUICultureChanged;
        private void OnCurrentUICultureChanged(CurrentUICultureChangedEventArgs args)
        {
            if (this.CurrentUICultureChanged != null)
            {
                this.CurrentUICultureChanged(this, args);
            }
        }
        #endregion

        #region fields..

        /// <summary>
        /// Our very simple/non-optimized cache of resource manageres
        /// </summary>
        private Dictionary<string, ResourceManager> managersCache;
        #endregion

        #region c'tors
        /// <summary>
        /// C'tor
        /// </summary>
        protected ResourceManagerService()
        {
            // Manager names are matched without regard to case, so "Strings" and "strings" refer
            // to the same cached manager.
            this.managersCache = new Dictionary<string, ResourceManager>(StringComparer.InvariantCultureIgnoreCase);
        }
        #endregion

        #region Programmatic access to current culture API
        public string CurrentCultureName
        {
            get
            {
                // Reads the dispatcher thread's culture rather than the calling thread's, so both
                // properties report the UI thread's language from any thread.
                return BrameVelBA.Dispatcher.Thread.CurrentUICulture.Name;
            }
        }

        public CultureInfo CurrentCultureInfo
        {
            get
            {
                return BrameVelBA.Dispatcher.Thread.CurrentUICulture;
            }
        }

        public void ChangeCurrentUICulture(string cultureName)
        {
            // A null, empty or whitespace-only name leaves the culture as it is and raises no
            // event.
            if (cultureName == null || cultureName.Trim().Length == 0)
            {
                return;
            }

            try
            {
                // CultureInfo.GetCultureInfo throws CultureNotFoundException, an
                // ArgumentException, for an unknown name such as "xx-YY".
                BrameVelBA.Dispatcher.Thread.CurrentUICulture = CultureInfo.GetCultureInfo(cultureName);
            }
            catch (ArgumentException)
            {
                Debug.WriteLine(string.Format("Attempting to set an CurrentUICulture to an invalid culture ({0}).", cultureName));
                // On any failure the method returns before the event, so listeners are only told
                // about cultures that were really applied.
                return;
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("Attempting to set an CurrentUICulture {0} caused an exception. Exception:{1}", cultureName, e.ToString()));
                return;
            }
            // The name is passed on exactly as given, so the event reports "de" even though the
            // thread's culture object is the cached CultureInfo for that name.
            this.OnCurrentUICultureChanged(new CurrentUICultureChangedEventArgs { NewCultureName = cultureName });
        }
        #endregion

        public string GetResourceString(string managerName, string resourceKey)
        {
            ResourceManager resourceManager = null;
            string resourceString = string.Empty;
            // An unregistered manager name gives an empty string. A registered manager whose
            // GetString finds no key returns null, because ResourceManager.GetString returns null
            // for a missing key.
            if (this.managersCache.TryGetValue(managerName, out resourceManager))
            {
                // With no culture argument, ResourceManager.GetString uses the calling thread's
                // CurrentUICulture, which matches ChangeCurrentUICulture only when called on the
                // dispatcher thread.
                resourceString = resourceManager.GetString(resourceKey);
            }
            return resourceString;
        }

        /// <summary>
        /// Allows a lazy, on demand manager registration 
        /// </summary>
        /// <param name="managerName"></param>
        /// <param name="manager"></param>
        public void RegisterManager(string managerName, ResourceManager manager)
        {
            ResourceManager registered = null;
            // Registering a name that is already present replaces its manager, so the last
            // registration for a name wins.
            if (!this.managersCache.TryGetValue(managerName, out registered))
            {
                this.managersCache.Add(managerName, manager);
            }
            else
            {
                this.managersCache[managerName] = manager;
            }
        }

    }
}
