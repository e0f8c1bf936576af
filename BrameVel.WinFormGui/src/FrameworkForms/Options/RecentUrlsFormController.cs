/*
 * Backs the recent start addresses options page. OnLoad fixes the list length range at 10 to 100,
 * with 50 as the starting value, and marks the page loaded. GetRecentUrls then fills the length
 * from the stored setting and returns the stored addresses sorted. Addresses removed from the list
 * are only queued through Add2DeletedUrls and reach AppState when UpdateState runs. IsDirty and
 * UpdateState do nothing useful until OnLoad has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for the recent urls options page
    /// </summary>
    public class RecentUrlsFormController
    {

        private IRecentUrlsFormView view;
        /// <summary>
        /// Set by OnLoad. Until then IsDirty reports false and UpdateState leaves the state
        /// untouched.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// Addresses the user removed. They are applied to AppState only by UpdateState, so nothing
        /// is lost if that is never called.
        /// </summary>
        private List<string> deletedUrls = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentUrlsFormController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public RecentUrlsFormController(IRecentUrlsFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        public void OnLoad()
        {
            view.NudListLengthMinimum = 10;
            view.NudListLengthMaximum = 100;
            view.NudListLengthValue = 50;

            loaded = true;
        }

        /// <summary>
        /// Gets the recent urls.
        /// </summary>
        /// <returns>List of recent urls (string).</returns>
        public List<string> GetRecentUrls()
        {
            AppState appState = TheApp.Instance.AppState;

            // A stored length of 0 keeps the value set in OnLoad. Any other length is raised to
            // the minimum: a stored 5 shows as 10, while a stored 60 shows as 60.
            if (appState.MaxRecentUrls != 0)
                view.NudListLengthValue = Math.Max((int)view.NudListLengthMinimum, appState.MaxRecentUrls);

            List<string> usedStartUrls = new List<string>();

            // A null array yields an empty list. Sorting works on this copy, so the order held in
            // AppState is not changed.
            string[] rl = appState.UsedStartUrls;
            if (rl != null)
                usedStartUrls.AddRange(rl);

            usedStartUrls.Sort();

            return usedStartUrls;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (!loaded)
                    return false;

                // Any queued deletion, or a length different from the stored one, counts as an
                // unsaved change.
                return (deletedUrls.Count > 0) || (view.NudListLengthValue != TheApp.Instance.AppState.MaxRecentUrls);
            }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the application.</param>
        public void UpdateState(AppState appState)
        {
            if (!loaded)
                return;

            string[] urls = appState.UsedStartUrls;
            List<string> usedStartUrls = urls != null ? urls.ToList() : new List<string>();

            // Remove drops only the first match and ignores an address that is no longer present.
            // Each queued entry therefore removes at most one occurrence.
            foreach (string deletedUrl in deletedUrls)
            {
                usedStartUrls.Remove(deletedUrl);
            }

            appState.UsedStartUrls = usedStartUrls.ToArray();
            // The decimal value is cast to int, which drops any fraction.
            appState.MaxRecentUrls = (int)view.NudListLengthValue;
        }

        /// <summary>
        /// Adds to deleted urls.
        /// </summary>
        /// <param name="url">The url.</param>
        public void Add2DeletedUrls(string url)
        {
            deletedUrls.Add(url);
        }

        /// <summary>
        /// Actions after list box recent urls changed its selected row index
        /// </summary>
        public void ListBoxRecentUrls_SelectedIndexChanged()
        {
            // The list reports -1 when nothing is selected, which disables the delete button.
            view.ButtonDeleteUrlEnabled = view.ListBoxRecentUrlsSelectedIndex > -1;
        }

    }
}
