/*
 * Moves four URL threshold limits between the shared AppState and an options view. OnLoad sets the
 * control minimums and copies the current limits in, IsDirty compares the view with AppState, and
 * UpdateState writes the view's values back. The loaded flag makes IsDirty report false and
 * UpdateState do nothing until OnLoad has run.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
  public class ThresholdsUrlSuggFormController
  {
    IThresholdsUrlSuggFormView view;
    bool loaded;

    public ThresholdsUrlSuggFormController(IThresholdsUrlSuggFormView view)
    { this.view = view; }

    public void OnLoad()
    {
      view.NudMaxUrlLenghtMinimum = 75M;
      view.NudMaximumUrlDepthMinimum = 1M;
      view.NudMaxQsParamsNumberMinimum = 0M;
      view.NudMaximumUrlTokensMinimum = 8M;

      AppState appState = TheApp.Instance.AppState;
      
      view.NudMaxUrlLenghtValue = appState.UrlCriteriaUrlTooLongLimit;
      view.NudMaximumUrlDepthValue = appState.UrlCriteriaUrlTooDeepLimit;
      view.NudMaxQsParamsNumberValue = appState.UrlCriteriaQsTooManyParamsLimit;
      view.NudMaximumUrlTokensValue = appState.UrlCriteriaUrlTooManyTokensLimit;
      
      loaded = true;
    }

    public void RestoreDefaults()
    {
      // Only the view changes here; AppState keeps its old limits until UpdateState is called, and
      // IsDirty turns true while they differ.
      view.NudMaxUrlLenghtValue = 90;
      view.NudMaximumUrlDepthValue = 4;
      view.NudMaxQsParamsNumberValue = 2;
      view.NudMaximumUrlTokensValue = 16;
    }

    public bool IsDirty
    {
      get
      {
        if (!loaded) return false;
        AppState appState = TheApp.Instance.AppState;

        return (view.NudMaxUrlLenghtValue != appState.UrlCriteriaUrlTooLongLimit) ||
          (view.NudMaximumUrlDepthValue != appState.UrlCriteriaUrlTooDeepLimit) ||
          (view.NudMaxQsParamsNumberValue != appState.UrlCriteriaQsTooManyParamsLimit) ||
          (view.NudMaximumUrlTokensValue != appState.UrlCriteriaUrlTooManyTokensLimit);
      }
    }

    public void UpdateState(AppState appState)
    {
      if (!loaded) return;

      // The int cast drops any fraction toward zero, so 90.7 is stored as 90.
      appState.UrlCriteriaUrlTooLongLimit = (int)view.NudMaxUrlLenghtValue;
      appState.UrlCriteriaUrlTooDeepLimit = (int)view.NudMaximumUrlDepthValue;
      appState.UrlCriteriaQsTooManyParamsLimit = (int)view.NudMaxQsParamsNumberValue;
      appState.UrlCriteriaUrlTooManyTokensLimit = (int)view.NudMaximumUrlTokensValue;
    }

  }
}
