/*
 * Moves fourteen performance thresholds between AppState and the view: page size, download time,
 * time to first byte, view state size, and limits on images, nested tables, DOM depth and element
 * count, scripts and styles. OnLoad copies the stored values into the inputs and marks the page
 * loaded. RestoreDefaults overwrites only the inputs, so defaults reach AppState only when
 * UpdateState runs. Each of the four members lists the fields by hand, so adding a threshold means
 * changing all four.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for performance suggestions thresholds options page
    /// </summary>
    public class ThresholdsPerfSuggFormController
    {
        private IThresholdsPerfSuggFormView view;
        /// <summary>
        /// Guards IsDirty and UpdateState. A page that was never shown neither reports changes nor
        /// copies whatever its inputs hold into AppState.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsPerfSuggFormController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public ThresholdsPerfSuggFormController(IThresholdsPerfSuggFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        public void OnLoad()
        {
            // Unlike the HTML thresholds page, no input bounds are set here; the stored values go
            // straight into the inputs.
            AppState appState = TheApp.Instance.AppState;

            view.NudMaxPageSizeValue = appState.PerfCriteriaMaxPageSize;
            view.NudMaxDownloadTimeValue = appState.PerfCriteriaMaxDownloadTime;
            view.NudMaxTtfbValue = appState.PerfCriteriaMaxTtfb;
            view.NudMaxViewStateSizeValue = appState.PerfCriteriaMaxViewStateSize;
            view.NudImgNrLimitValue = appState.PerfCriteriaImgNrLimit;
            view.NudNestedTablesLimitValue = appState.PerfCriteriaNestedTablesLimit;
            view.NudDomDepthLimitValue = appState.PerfCriteriaDomDepthLimit;
            view.NudDomElementLimitValue = appState.PerfCriteriaDomElementLimit;
            view.NudScriptsMoreThanLimitValue = appState.PerfCriteriaScriptsMoreThanLimit;
            view.NudBlockingScriptsLimitValue = appState.PerfCriteriaBlockingScriptsLimit;
            view.NudDuplicateScriptsLimitValue = appState.PerfCriteriaDuplicateScriptsLimit;
            view.NudStylesMoreThanLimitValue = appState.PerfCriteriaStylesMoreThanLimit;
            view.NudBlockingStylesLimitValue = appState.PerfCriteriaBlockingStylesLimit;
            view.NudDuplicateStylesLimitValue = appState.PerfCriteriaDuplicateStylesLimit;

            loaded = true;
        }

        /// <summary>
        /// Restores the defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            // Fixed defaults are written to the view only. AppState still holds the old values, so
            // IsDirty reports a change until UpdateState saves the defaults, unless they already
            // match what was stored.
            view.NudMaxPageSizeValue = 50;
            view.NudMaxDownloadTimeValue = 1000;
            view.NudMaxTtfbValue = 200;
            view.NudMaxViewStateSizeValue = 1;
            view.NudImgNrLimitValue = 5;
            // Four limits default to 0: nested tables, duplicate scripts, blocking styles and
            // duplicate styles.
            view.NudNestedTablesLimitValue = 0;
            view.NudDomDepthLimitValue = 20;
            view.NudDomElementLimitValue = 500;
            view.NudScriptsMoreThanLimitValue = 4;
            view.NudBlockingScriptsLimitValue = 1;
            view.NudDuplicateScriptsLimitValue = 0;
            view.NudStylesMoreThanLimitValue = 4;
            view.NudBlockingStylesLimitValue = 0;
            view.NudDuplicateStylesLimitValue = 0;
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

                // AppState is read once per call. Each stored int is widened to decimal for
                // comparison with its input.
                AppState appState = TheApp.Instance.AppState;

                // The ORs short-circuit, so the first differing input settles the result. For
                // example, a page size of 60 against a stored 50 returns true without reading the
                // other thirteen inputs.
                return (view.NudMaxPageSizeValue != appState.PerfCriteriaMaxPageSize) ||
                    (view.NudMaxDownloadTimeValue != appState.PerfCriteriaMaxDownloadTime) ||
                    (view.NudMaxTtfbValue != appState.PerfCriteriaMaxTtfb) ||
                    (view.NudMaxViewStateSizeValue != appState.PerfCriteriaMaxViewStateSize) ||
                    (view.NudImgNrLimitValue != appState.PerfCriteriaImgNrLimit) ||
                    (view.NudNestedTablesLimitValue != appState.PerfCriteriaNestedTablesLimit) ||
                    (view.NudDomDepthLimitValue != appState.PerfCriteriaDomDepthLimit) ||
                    (view.NudDomElementLimitValue != appState.PerfCriteriaDomElementLimit) ||
                    (view.NudScriptsMoreThanLimitValue != appState.PerfCriteriaScriptsMoreThanLimit) ||
                    (view.NudBlockingScriptsLimitValue != appState.PerfCriteriaBlockingScriptsLimit) ||
                    (view.NudDuplicateScriptsLimitValue != appState.PerfCriteriaDuplicateScriptsLimit) ||
                    (view.NudStylesMoreThanLimitValue != appState.PerfCriteriaStylesMoreThanLimit) ||
                    (view.NudBlockingStylesLimitValue != appState.PerfCriteriaBlockingStylesLimit) ||
                    (view.NudDuplicateStylesLimitValue != appState.PerfCriteriaDuplicateStylesLimit);
            }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the application.</param>
        public void UpdateState(AppState appState)
        {
            // A page that was never loaded returns here and leaves AppState as it was.
            if (!loaded)
                return;

            // Each decimal input is cast to int, which drops any fraction.
            appState.PerfCriteriaMaxPageSize = (int)view.NudMaxPageSizeValue;
            appState.PerfCriteriaMaxDownloadTime = (int)view.NudMaxDownloadTimeValue;
            appState.PerfCriteriaMaxTtfb = (int)view.NudMaxTtfbValue;
            appState.PerfCriteriaMaxViewStateSize = (int)view.NudMaxViewStateSizeValue;
            appState.PerfCriteriaImgNrLimit = (int)view.NudImgNrLimitValue;
            appState.PerfCriteriaNestedTablesLimit = (int)view.NudNestedTablesLimitValue;
            appState.PerfCriteriaDomDepthLimit = (int)view.NudDomDepthLimitValue;
            appState.PerfCriteriaDomElementLimit = (int)view.NudDomElementLimitValue;
            appState.PerfCriteriaScriptsMoreThanLimit = (int)view.NudScriptsMoreThanLimitValue;
            appState.PerfCriteriaBlockingScriptsLimit = (int)view.NudBlockingScriptsLimitValue;
            appState.PerfCriteriaDuplicateScriptsLimit = (int)view.NudDuplicateScriptsLimitValue;
            appState.PerfCriteriaStylesMoreThanLimit = (int)view.NudStylesMoreThanLimitValue;
            appState.PerfCriteriaBlockingStylesLimit = (int)view.NudBlockingStylesLimitValue;
            appState.PerfCriteriaDuplicateStylesLimit = (int)view.NudDuplicateStylesLimitValue;
        }
    }
}
