/*
 * Fills three URL-parameter lists in the view and saves the user-entered part of each back to
 * AppState. Session IDs and URL tags each merge built-in defaults from QueryStringCollection with
 * the user's saved values, while the plain parameter list holds user values only. One working list
 * is reused for all three and is cleared between them. UpdateState writes back only rows flagged
 * IsUserParameter, so defaults are never persisted, and then resets the dirty flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrameVel.Spider;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class IgnoreParametersFormController
    {
        private IIgnoreParametersFormView view;
        private bool isDirty = false;

        public IgnoreParametersFormController(IIgnoreParametersFormView view)
        {
            this.view = view;
        }


        /// <summary>
        /// Each section builds descriptors, sorts them and sends them to its own view method.
        /// BindData is called once at the end, after all three lists are filled.
        /// </summary>
        public void OnLoad()
        {
            AppState appState = TheApp.Instance.AppState;

            #region session IDs
            IEnumerable<string> defaultSessions = QueryStringCollection.DefaultSessionIds;
            var builtInDescriptors = new List<UrlParameterDescriptor>();
            foreach (var session in defaultSessions)
                builtInDescriptors.Add(new UrlParameterDescriptor(session, false));

            IEnumerable<string> userSessionIds = LoadUserSessionIDs(appState);
            foreach (var session in userSessionIds)
                builtInDescriptors.Add(new UrlParameterDescriptor(session, true));

            // Sorting is case-insensitive by Name, so defaults and user entries are mixed
            // alphabetically. A user value that equals a default is kept as a separate row.
            builtInDescriptors.Sort();
            foreach (var item in builtInDescriptors)
            {
                view.AddSessionID(item);
            }
            #endregion

            // Clearing before each section stops session IDs from leaking into the URL tag list,
            // since the same list object is refilled.
            builtInDescriptors.Clear();
            #region urlTags
            IEnumerable<string> defaultUrlTags = QueryStringCollection.DefaultUrlTags;
            foreach (var session in defaultUrlTags)
                builtInDescriptors.Add(new UrlParameterDescriptor(session, false));

            IEnumerable<string> userParams = LoadUserUrlTags(appState);
            foreach (var session in userParams)
                builtInDescriptors.Add(new UrlParameterDescriptor(session, true));

            builtInDescriptors.Sort();
            foreach (var item in builtInDescriptors)
            {
                view.AddUrlTag(item);
            }
            #endregion

            builtInDescriptors.Clear();
            #region parameters
            // No defaults exist for this list, so every row is a user row and all of them are
            // saved again by UpdateState.
            IEnumerable<string> parameters = LoadUserParameters(appState);
            foreach (var session in parameters)
                builtInDescriptors.Add(new UrlParameterDescriptor(session, true));

            builtInDescriptors.Sort();
            foreach (var item in builtInDescriptors)
            {
                view.AddUserParameter(item);
            }
            #endregion
            view.BindData();
        }

        /// <summary>
        /// The three loaders share one rule: a null or empty list yields a new empty list, and any
        /// other list is copied, so AppState is not changed before saving.
        /// </summary>
        private IEnumerable<string> LoadUserParameters(AppState appState)
        {
            return (appState.UserParameters != null && appState.UserParameters.Count > 0) ? new List<string>(appState.UserParameters) : new List<string>();
        }

        private IEnumerable<string> LoadUserSessionIDs(AppState appState)
        {
            return (appState.SessionIDs != null && appState.SessionIDs.Count > 0) ? new List<string>(appState.SessionIDs) : new List<string>();
        }

        private IEnumerable<string> LoadUserUrlTags(AppState appState)
        {
            return (appState.UrlTags != null && appState.UrlTags.Count > 0) ? new List<string>(appState.UrlTags) : new List<string>();
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Each of the three AppState lists is created if null or else cleared, then refilled from
        /// the matching view list. The view's row order is kept, so a saved list comes out sorted
        /// only if the view still holds it sorted.
        /// </summary>
        public void UpdateState(AppState appState)
        {
            // urlTags
            #region urlTags
            if (appState.UrlTags == null)
                appState.UrlTags = new List<string>();
            else
                appState.UrlTags.Clear();

            // The count is read again on every pass, so it follows the view's current row total.
            for (int i = 0; i < view.CountUrlTags(); i++)
            {
                UrlParameterDescriptor desc = view.GetUrlTag(i);
                if (desc.IsUserParameter)
                {
                    appState.UrlTags.Add(desc.Name);
                }
            }
            #endregion
            #region session IDs
            if (appState.SessionIDs == null)
                appState.SessionIDs = new List<string>();
            else
                appState.SessionIDs.Clear();

            for (int i = 0; i < view.CountSessionIDs(); i++)
            {
                UrlParameterDescriptor desc = view.GetSessionID(i);
                if (desc.IsUserParameter)
                {
                    appState.SessionIDs.Add(desc.Name);
                }
            }
            #endregion
            #region parameters
            if (appState.UserParameters == null)
                appState.UserParameters = new List<string>();
            else
                appState.UserParameters.Clear();

            for (int i = 0; i < view.CountUserParameters(); i++)
            {
                UrlParameterDescriptor desc = view.GetUserParameter(i);
                if (desc.IsUserParameter)
                {
                    appState.UserParameters.Add(desc.Name);
                }
            }
            #endregion
            // Only this controller resets its own flag after saving; the setter is the only other
            // way to change it.
            isDirty = false;
        }



        /// <summary>
        /// One row in any of the three lists. Equality and ordering use Name only, compared
        /// case-insensitively under the invariant culture, and Browsable(false) hides
        /// IsUserParameter from property-driven UI.
        /// </summary>
        public class UrlParameterDescriptor : IComparable
        {
            public UrlParameterDescriptor(string name, bool isUserParameter = false)
            {
                this.Name = name;
                this.IsUserParameter = isUserParameter;
            }
            public string Name { get; private set; }

            [Browsable(false)]
            public bool IsUserParameter { get; private set; }

            #region IComparable Members

            public override bool Equals(object obj)
            {
                UrlParameterDescriptor descriptor = obj as UrlParameterDescriptor;
                if (descriptor != null) // not null == right type by typesafety
                {
                    return this.CompareTo(descriptor) == 0;
                }
                return false; // Wrong type.
            }

            public override int GetHashCode()
            {
                return Name != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name) : 0;
            }

            /// <summary>
            /// Comparing with null or with another type throws, so a mixed list cannot be sorted.
            /// </summary>
            public int CompareTo(object obj)
            {
                UrlParameterDescriptor descriptor = obj as UrlParameterDescriptor;
                if (descriptor == null)
                {
                    throw new InvalidOperationException("Cannot compare different types");
                }
                return String.Compare(this.Name, descriptor.Name, StringComparison.InvariantCultureIgnoreCase);
            }

            #endregion
        }
    }
}
