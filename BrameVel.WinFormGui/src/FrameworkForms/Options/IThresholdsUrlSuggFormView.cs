/*
 * Binds the URL thresholds: maximum length, depth, query-string parameter count and token count,
 * each with a write-only minimum and a readable value.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IThresholdsUrlSuggFormView
    {
        decimal NudMaxUrlLenghtMinimum { set; }
        decimal NudMaximumUrlDepthMinimum { set; }
        decimal NudMaxQsParamsNumberMinimum { set; }
        decimal NudMaximumUrlTokensMinimum { set; }

        decimal NudMaxUrlLenghtValue { get; set; }
        decimal NudMaximumUrlDepthValue { get; set; }
        decimal NudMaxQsParamsNumberValue { get; set; }
        decimal NudMaximumUrlTokensValue { get; set; }
    }
}
