/*
 * Carries fourteen page performance thresholds between the application state and an options view.
 * OnLoad copies each stored value into the view and marks the controller loaded. Before that,
 * IsDirty reports false and UpdateState writes nothing. IsDirty compares the same fourteen pairs,
 * and UpdateState writes them back into the appState it is given, while RestoreDefaults changes
 * only the view. A new threshold has to be added to all four methods with the same pairing.
 * Otherwise it will load without being saved, or save without being seen as changed.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class ThresholdsPerfSuggFormController
    {
        private IThresholdsPerfSuggFormView view;
        /// <summary>
        /// Guards IsDirty and UpdateState until OnLoad has filled the view.
        /// </summary>
        private bool loaded;

        public ThresholdsPerfSuggFormController(IThresholdsPerfSuggFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            // Unlike the HTML thresholds form, no input limits are set here.
            var appState = TheApp.Instance.AppState;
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

            // Set last, so the dirty check and write-back only run once every input holds its
            // stored value.
            loaded = true;
        }

        public void RestoreDefaults()
        {
          
            // Fourteen fixed defaults, one per input, four of which are 0. They stay in the view
            // until UpdateState copies them to the state. IsDirty turns true as soon as any of
            // them differs from the stored value.
            view.NudMaxPageSizeValue = 50;
            view.NudMaxDownloadTimeValue = 1000;
            view.NudMaxTtfbValue = 200;
            view.NudMaxViewStateSizeValue = 1;
            view.NudImgNrLimitValue = 5;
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

        public bool IsDirty
        {
            get
            {
                if (!loaded)
                {
                    return false;
                }

                var appState = TheApp.Instance.AppState;
                // Each term compares one input with the state field that OnLoad read it from. The
                // chain stops at the first mismatch, so one changed threshold is enough.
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

        public void UpdateState(AppState appState)
        {
            if (!loaded)
            {
                return;
            }

            // Values are cast to int as they go into the given appState. The instance that IsDirty
            // reads is updated only if the caller passes TheApp.Instance.AppState.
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
