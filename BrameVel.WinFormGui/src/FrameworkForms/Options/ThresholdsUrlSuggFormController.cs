/*
 * Moves four URL limits between the app state and the ThresholdsUrlSuggForm pickers, using the
 * same load, compare, save and restore pattern as the HTML thresholds controller. The length
 * picker maps to UrlCriteriaUrlTooLongLimit, depth to UrlCriteriaUrlTooDeepLimit, parameters to
 * UrlCriteriaQsTooManyParamsLimit and tokens to UrlCriteriaUrlTooManyTokensLimit. OnLoad must run
 * first: until it sets loaded, IsDirty is false and UpdateState does nothing.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for the <see cref="ThresholdsUrlSuggForm"/>
    /// </summary>
    public class ThresholdsUrlSuggFormController
    {
        private IThresholdsUrlSuggFormView view;
        /// <summary>
        /// Set at the end of OnLoad; without it, a page that was never opened would compare and
        /// save the designer's zeros.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsUrlSuggFormController"/> class.
        /// </summary>
        public ThresholdsUrlSuggFormController(IThresholdsUrlSuggFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Handles the Load event of the Form.
        /// </summary>
        public void OnLoad()
        {
            // The minimums go in before the values, so each range is in place when its stored
            // limit is written.
            view.NudMaxUrlLenghtMinimum = 75m;
            view.NudMaximumUrlDepthMinimum = 1m;
            view.NudMaxQsParamsNumberMinimum = 0m;
            view.NudMaximumUrlTokensMinimum = 8m;

            // Always read from the app-wide state, which is also what IsDirty compares against.
            AppState appState = TheApp.Instance.AppState;

            view.NudMaxUrlLenghtValue = appState.UrlCriteriaUrlTooLongLimit;
            view.NudMaximumUrlDepthValue = appState.UrlCriteriaUrlTooDeepLimit;
            view.NudMaxQsParamsNumberValue = appState.UrlCriteriaQsTooManyParamsLimit;
            view.NudMaximumUrlTokensValue = appState.UrlCriteriaUrlTooManyTokensLimit;
            
            loaded = true;
        }

        /// <summary>
        /// Restores the Defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            // Each default lies in its range: 90 in 75 to 512, 4 in 1 to 320, 2 in 0 to 320, and
            // 16 in 8 to 100.
            view.NudMaxUrlLenghtValue = 90;
            view.NudMaximumUrlDepthValue = 4;
            view.NudMaxQsParamsNumberValue = 2;
            view.NudMaximumUrlTokensValue = 16;
        }

        /// <summary>
        /// Returns <c>true</c> if the form fields are different than the ones
        /// in the <see cref="AppState"/>; <c>false</c> otherwise.
        /// </summary>
        public bool IsDirty
        {
            get 
            {
                if (!loaded)
                    return false;

                AppState appState = TheApp.Instance.AppState;

                // Compares the decimal picker value with the stored int and stops at the first
                // difference; for example, a picker at 100 against a stored 90 returns true.
                if (view.NudMaxUrlLenghtValue   != appState.UrlCriteriaUrlTooLongLimit)
                    return true;

                if (view.NudMaximumUrlDepthValue != appState.UrlCriteriaUrlTooDeepLimit)
                    return true;

                if (view.NudMaxQsParamsNumberValue != appState.UrlCriteriaQsTooManyParamsLimit)
                    return true;

                if (view.NudMaximumUrlTokensValue   != appState.UrlCriteriaUrlTooManyTokensLimit)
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
            if (!loaded)
                return;

            // The pickers have no decimal places, so the int cast keeps the exact value.
            appState.UrlCriteriaUrlTooLongLimit  = (int)view.NudMaxUrlLenghtValue;
            appState.UrlCriteriaUrlTooDeepLimit  = (int)view.NudMaximumUrlDepthValue;
            appState.UrlCriteriaQsTooManyParamsLimit  = (int)view.NudMaxQsParamsNumberValue;
            appState.UrlCriteriaUrlTooManyTokensLimit  = (int)view.NudMaximumUrlTokensValue;
        }
    }
}
