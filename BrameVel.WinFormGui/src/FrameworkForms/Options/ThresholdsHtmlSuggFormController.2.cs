/*
 * Moves the six HTML suggestion limits between the app's stored state and the form's pickers.
 * OnLoad narrows the picker ranges, copies the values from TheApp.Instance.AppState and then sets
 * the loaded flag. IsDirty compares the pickers with that same state, UpdateState writes them into
 * a given state, and RestoreDefaults only rewrites the pickers. The loaded flag orders these
 * calls: before OnLoad, IsDirty is false and UpdateState does nothing.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for the <see cref="ThresholdsHtmlSuggForm"/>
    /// </summary>
    public class ThresholdsHtmlSuggFormController
    {
        private IThresholdsHtmlSuggFormView view;
        /// <summary>
        /// Set only at the end of OnLoad, it keeps IsDirty and UpdateState from reading pickers
        /// that still hold the designer's zeros.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsHtmlSuggFormController"/> class.
        /// </summary>
        public ThresholdsHtmlSuggFormController(IThresholdsHtmlSuggFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Handles the Load event of the Form.
        /// </summary>
        public void OnLoad()
        {
            // The minimums are applied before the stored values are written, so each range is in
            // place when its value arrives; the maximums come from the designer.
            view.NudMaxTitleLenghtMinimum = 20m;
            view.NudMinTitleLenghtMinimum = 0m;
            view.NudMaxDescrLenghtMinimum = 40m;
            view.NudMinDescrLenghtMinimum = 0m;
            view.NudMaxTitleWidthMinimum = 100m;
            view.NudMaxTitleWordsMinimum = 5m;

            // Reads the app-wide state rather than a state passed in, so the form opens on the
            // limits currently in effect.
            AppState appState = TheApp.Instance.AppState;

            view.NudMaxTitleLenghtValue = appState.ThresholdsHtmlSuggMaxTitleLenght;
            view.NudMinTitleLenghtValue = appState.ThresholdsHtmlSuggMinTitleLenght;
            view.NudMaxDescrLenghtValue = appState.ThresholdsHtmlSuggMaxDescrLenght;
            view.NudMinDescrLenghtValue = appState.ThresholdsHtmlSuggMinDescrLenght;
            view.NudMaxTitleWidthValue = appState.ThresholdsHtmlSuggMaxTitleWidth;
            view.NudMaxTitleWordsValue = appState.ThresholdsHtmlSuggMaxTitleWords;

            loaded = true;
        }

        /// <summary>
        /// Restores the Defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            // Every default lies within the ranges set in OnLoad and by the designer; for example,
            // 65 lies between 20 and 200, and 512 between 100 and 600.
            view.NudMaxTitleLenghtValue = 65;
            view.NudMinTitleLenghtValue = 8;
            view.NudMaxDescrLenghtValue = 155;
            view.NudMinDescrLenghtValue = 80;
            view.NudMaxTitleWidthValue = 512;
            view.NudMaxTitleWordsValue = 10;
        }

        /// <summary>
        /// Returns <c>true</c> if the form fields are different than the ones
        /// in the <see cref="AppState"/>; <c>false</c> otherwise.
        /// </summary>
        public bool IsDirty
        {
            get 
            {
                // A page that was never loaded reports no change.
                if (!loaded)
                    return false;

                AppState appState = TheApp.Instance.AppState;

                // The stored int is widened to decimal for the comparison, and the first field
                // that differs returns true; for example, a picker at 70 against a stored 65
                // returns true here, and only six equal fields reach false.
                if (view.NudMaxTitleLenghtValue   != appState.ThresholdsHtmlSuggMaxTitleLenght)
                    return true;

                if (view.NudMinTitleLenghtValue != appState.ThresholdsHtmlSuggMinTitleLenght)
                    return true;

                if (view.NudMaxDescrLenghtValue != appState.ThresholdsHtmlSuggMaxDescrLenght)
                    return true;

                if (view.NudMinDescrLenghtValue   != appState.ThresholdsHtmlSuggMinDescrLenght)
                    return true;

                if (view.NudMaxTitleWidthValue != appState.ThresholdsHtmlSuggMaxTitleWidth)
                    return true;

                if (view.NudMaxTitleWordsValue  != appState.ThresholdsHtmlSuggMaxTitleWords)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Updates the <paramref name="appState"/>
        /// </summary>
        /// <param name="appState">State of the app.</param>
        public void UpdateState(AppState appState)
        {
            // Returning before load keeps a page that was never opened from overwriting the state
            // with zeros.
            if (!loaded)
                return;

            // The pickers have zero decimal places, so the cast to int keeps the whole value; for
            // example, 65.0 becomes 65.
            appState.ThresholdsHtmlSuggMaxTitleLenght    = (int)view.NudMaxTitleLenghtValue;
            appState.ThresholdsHtmlSuggMinTitleLenght  = (int)view.NudMinTitleLenghtValue;
            appState.ThresholdsHtmlSuggMaxDescrLenght    = (int)view.NudMaxDescrLenghtValue;
            appState.ThresholdsHtmlSuggMinDescrLenght  = (int)view.NudMinDescrLenghtValue;
            appState.ThresholdsHtmlSuggMaxTitleWidth  = (int)view.NudMaxTitleWidthValue;
            appState.ThresholdsHtmlSuggMaxTitleWords   = (int)view.NudMaxTitleWordsValue;
        }
    }
}
