/*
 * Builds the list of file extensions the crawler skips and writes the user's part of it back to
 * AppState. OnLoad merges the built-in defaults from SiteDataGatherer with the user's own
 * extensions from AppState, sorts them together and hands every row to the view before binding.
 * UpdateState later reads the view's rows and keeps only those flagged as user extensions, so the
 * built-in defaults are never saved. The dirty flag is only changed from outside, through the
 * IsDirty setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrameVel.Spider;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class IgnoreExtensionsFormController
    {
        private IIgnoreExtensionsFormView view;
        private bool isDirty = false;

        public IgnoreExtensionsFormController(IIgnoreExtensionsFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            IEnumerable<string> defaultExtensions = SiteDataGatherer.DefaultSkipExtensions;
            var builtInDescriptors = new List<ExtensionDescriptor>();
            foreach (var extension in defaultExtensions)
                builtInDescriptors.Add(new ExtensionDescriptor(extension, false));

            IEnumerable<string> extensions = LoadUserExtensions(TheApp.Instance.AppState);
            foreach (var extension in extensions)
                builtInDescriptors.Add(new ExtensionDescriptor(extension, true));

            // Sorting uses ExtensionDescriptor.CompareTo, so defaults and user entries interleave
            // alphabetically regardless of case, e.g. "jpg", "PDF", "zip". A user extension that
            // matches a default is not merged and appears as a second row.
            builtInDescriptors.Sort();
            foreach (var item in builtInDescriptors)
            {
                view.AddExtensionDescriptor(item);
            }
            view.BindData();
        }

        private IEnumerable<string> LoadUserExtensions(AppState appState)
        {
            // Returns a copy, so rows edited in the view do not alter AppState until UpdateState
            // runs. A null or empty list gives a new empty list.
            return (appState.UserExtensions != null && appState.UserExtensions.Count > 0) ? new List<string>(appState.UserExtensions) : new List<string>();
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// The list is created or cleared first, then refilled from the view in view order. A view
        /// with no user rows leaves an empty list, not null.
        /// </summary>
        public void UpdateState(AppState appState)
        {
            if (appState.UserExtensions == null)
            {
                appState.UserExtensions = new List<string>();
            }
            else
            {
                appState.UserExtensions.Clear();
            }

            for (int i = 0; i < view.CountExtensionDescriptors(); i++)
            {
                ExtensionDescriptor desc = view.GetExtensionDescriptor(i);
                if (desc.IsUserExtension)
                {
                    appState.UserExtensions.Add(desc.Extension);
                }
            }
        }
        /// <summary>
        /// One grid row. Ordering and equality use only Extension, compared case-insensitively
        /// under the invariant culture. Browsable(false) hides IsUserExtension from property-driven
        /// UI.
        /// </summary>
        public class ExtensionDescriptor : IComparable
        {
            public ExtensionDescriptor(string extension, bool isUserExtension = false)
            {
                this.Extension = extension;
                this.IsUserExtension = isUserExtension;
            }
            public string Extension { get; private set; }

            [Browsable(false)]
            public bool IsUserExtension { get; private set; }

            #region IComparable Members

            public override bool Equals(object obj)
            {
                ExtensionDescriptor descriptor = obj as ExtensionDescriptor;
                if (descriptor != null) // not null == right type by typesafety
                {
                    return this.CompareTo(descriptor) == 0;
                }
                return false; // Wrong type.
            }

            public override int GetHashCode()
            {
                return Extension != null ? Extension.GetHashCode() : base.GetHashCode();
            }

            public int CompareTo(object obj)
            {
                ExtensionDescriptor descriptor = obj as ExtensionDescriptor;
                if (descriptor == null)
                {
                    // Sorting a list that holds anything other than ExtensionDescriptor therefore
                    // fails instead of placing that item somewhere.
                    throw new InvalidOperationException("Cannot compare different types");
                }
                return String.Compare(this.Extension, descriptor.Extension, StringComparison.InvariantCultureIgnoreCase);
            }

            #endregion
        }
    }
}
