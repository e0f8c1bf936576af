/*
 * Moves six page-title and description limits between AppState and the view. OnLoad sets lower
 * bounds on the inputs, copies in the stored values and marks the page loaded. RestoreDefaults
 * writes fixed values to the view only, so they reach AppState only when UpdateState runs. IsDirty
 * compares every input with its stored value, and both IsDirty and UpdateState do nothing useful
 * before OnLoad.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for html and SEO suggestions thresholds options page
    /// </summary>
    public class ThresholdsHtmlSuggFormController
    {
        private IThresholdsHtmlSuggFormView view;
        private bool loaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsHtmlSuggFormController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public ThresholdsHtmlSuggFormController(IThresholdsHtmlSuggFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        public void OnLoad()
        {
            // Lower bounds are set before the stored values, so each value is placed against the
            // final range.
            view.NudMaxTitleLenghtMinimum = 60;
            view.NudMinTitleLenghtMinimum = 25;
            view.NudMaxDescrLenghtMinimum = 120;
            view.NudMinDescrLenghtMinimum = 40;
            view.NudMaxTitleWidthMinimum = 480;
            view.NudMaxTitleWordsMinimum = 10;

            AppState appState = TheApp.Instance.AppState;

            view.NudMaxTitleLenghtValue = appState.HtmlCriteriaTitleMaxChars;
            view.NudMinTitleLenghtValue = appState.HtmlCriteriaTitleMinChars;
            view.NudMaxDescrLenghtValue = appState.HtmlCriteriaDescriptionMaxChars;
            view.NudMinDescrLenghtValue = appState.HtmlCriteriaDescriptionMinChars;
            view.NudMaxTitleWidthValue = appState.HtmlCriteriaTitleMaxPixels;
            view.NudMaxTitleWordsValue = appState.HtmlCriteriaTitleMaxWords;

            loaded = true;
        }

        /// <summary>
        /// Restores the defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            // These defaults must stay at or above the minimums set in OnLoad. Title length 70 and
            // 30 sit against 60 and 25, description length 150 and 50 against 120 and 40, title
            // width 592 against 480, and title words 12 against 10.
            view.NudMaxTitleLenghtValue = 70;
            view.NudMinTitleLenghtValue = 30;
            view.NudMaxDescrLenghtValue = 150;
            view.NudMinDescrLenghtValue = 50;
            view.NudMaxTitleWidthValue = 592;
            view.NudMaxTitleWordsValue = 12;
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

                AppState appState = TheApp.Instance.AppState;

                // Each int from AppState is widened to decimal for the comparison. One differing
                // input is enough to report a change.
                return (view.NudMaxTitleLenghtValue != appState.HtmlCriteriaTitleMaxChars) ||
                    (view.NudMinTitleLenghtValue != appState.HtmlCriteriaTitleMinChars) ||
                    (view.NudMaxDescrLenghtValue != appState.HtmlCriteriaDescriptionMaxChars) ||
                    (view.NudMinDescrLenghtValue != appState.HtmlCriteriaDescriptionMinChars) ||
                    (view.NudMaxTitleWidthValue != appState.HtmlCriteriaTitleMaxPixels) ||
                    (view.NudMaxTitleWordsValue != appState.HtmlCriteriaTitleMaxWords);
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

            // The casts drop any fraction of the decimal inputs.
            appState.HtmlCriteriaTitleMaxChars = (int)view.NudMaxTitleLenghtValue;
            appState.HtmlCriteriaTitleMinChars = (int)view.NudMinTitleLenghtValue;
            appState.HtmlCriteriaDescriptionMaxChars = (int)view.NudMaxDescrLenghtValue;
            appState.HtmlCriteriaDescriptionMinChars = (int)view.NudMinDescrLenghtValue;
            appState.HtmlCriteriaTitleMaxPixels = (int)view.NudMaxTitleWidthValue;
            appState.HtmlCriteriaTitleMaxWords = (int)view.NudMaxTitleWordsValue;
        }
    }
}
