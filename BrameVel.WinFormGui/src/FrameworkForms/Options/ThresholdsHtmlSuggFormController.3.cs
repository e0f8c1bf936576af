/*
 * Edits six HTML limits (title length, description length, title pixel width and title word
 * count), copying them between the application state and an options view. OnLoad sets fixed lower
 * limits on the view's number inputs, then the stored values, and marks the controller loaded.
 * Before that, IsDirty returns false and UpdateState writes nothing. RestoreDefaults writes only
 * to the view, so the defaults reach the state only when UpdateState runs.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
   public class ThresholdsHtmlSuggFormController
    {
        private IThresholdsHtmlSuggFormView view;
        private bool loaded;

        public ThresholdsHtmlSuggFormController(IThresholdsHtmlSuggFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            // Lower limits are set before the values below, so each stored value is assigned
            // against its limit. No upper limits are set.
            view.NudMaxTitleLenghtMinimum = 60;
            view.NudMinTitleLenghtMinimum = 25;
            view.NudMaxDescrLenghtMinimum = 120;
            view.NudMinDescrLenghtMinimum = 40;
            view.NudMaxTitleWidthMinimum = 480;
            view.NudMaxTitleWordsMinimum = 10;

            var appState = TheApp.Instance.AppState;
            view.NudMaxTitleLenghtValue = appState.HtmlCriteriaTitleMaxChars;
            view.NudMinTitleLenghtValue = appState.HtmlCriteriaTitleMinChars;
            view.NudMaxDescrLenghtValue = appState.HtmlCriteriaDescriptionMaxChars;
            view.NudMinDescrLenghtValue = appState.HtmlCriteriaDescriptionMinChars;
            view.NudMaxTitleWidthValue = appState.HtmlCriteriaTitleMaxPixels;
            view.NudMaxTitleWordsValue = appState.HtmlCriteriaTitleMaxWords;
            
            loaded = true;
        }

        public void RestoreDefaults()
        {
            // Each default sits above the lower limit set in OnLoad, for example 70 against 60 and
            // 592 against 480.
            view.NudMaxTitleLenghtValue = 70;
            view.NudMinTitleLenghtValue = 30;
            view.NudMaxDescrLenghtValue = 150;
            view.NudMinDescrLenghtValue = 50;
            view.NudMaxTitleWidthValue = 592;
            view.NudMaxTitleWordsValue = 12;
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
                // Any of the six inputs differing from its stored value makes the form dirty; the
                // checks stop at the first difference.
                return (view.NudMaxTitleLenghtValue != appState.HtmlCriteriaTitleMaxChars) ||
                    (view.NudMinTitleLenghtValue != appState.HtmlCriteriaTitleMinChars) ||
                    (view.NudMaxDescrLenghtValue != appState.HtmlCriteriaDescriptionMaxChars) ||
                    (view.NudMinDescrLenghtValue != appState.HtmlCriteriaDescriptionMinChars) ||
                    (view.NudMaxTitleWidthValue != appState.HtmlCriteriaTitleMaxPixels) ||
                    (view.NudMaxTitleWordsValue != appState.HtmlCriteriaTitleMaxWords);
            }
        }

        public void UpdateState(AppState appState)
        {
            if (!loaded)
            {
                return;
            }

            // Writes into the given appState, casting each view value to int.
            appState.HtmlCriteriaTitleMaxChars = (int) view.NudMaxTitleLenghtValue;
            appState.HtmlCriteriaTitleMinChars = (int) view.NudMinTitleLenghtValue;
            appState.HtmlCriteriaDescriptionMaxChars = (int) view.NudMaxDescrLenghtValue;
            appState.HtmlCriteriaDescriptionMinChars = (int) view.NudMinDescrLenghtValue;
            appState.HtmlCriteriaTitleMaxPixels = (int) view.NudMaxTitleWidthValue;
            appState.HtmlCriteriaTitleMaxWords = (int)view.NudMaxTitleWordsValue;
        }
    }
}
