/*
 * Carries the name passed to ResourceManagerService.ChangeCurrentUICulture, and is raised only
 * after the dispatcher thread's UI culture was actually switched.
 */
using System;

namespace BrameVel.Bootstrapper
{
    /// <summary>
    /// Carries the name of the culture that has just become the current UI culture
    /// </summary>
    public class CurrentUICultureChangedEventArgs : EventArgs
    {
        public string NewCultureName
        {
            get;
            set;
        }
    }
}
