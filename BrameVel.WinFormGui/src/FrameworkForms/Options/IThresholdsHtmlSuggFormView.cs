/*
 * Binds the HTML suggestion thresholds: title and description length bounds, title width and title
 * word count.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IThresholdsHtmlSuggFormView
    {
        /// <summary>
        /// Only minimums are set here; maximums are not part of this contract, and values can be
        /// read back.
        /// </summary>
        decimal NudMaxTitleLenghtMinimum { set; }
        decimal NudMinTitleLenghtMinimum { set; }
        decimal NudMaxDescrLenghtMinimum { set; }
        decimal NudMinDescrLenghtMinimum { set; }
        decimal NudMaxTitleWidthMinimum { set; }
        decimal NudMaxTitleWordsMinimum { set; }

        decimal NudMaxTitleLenghtValue { get; set; }
        decimal NudMinTitleLenghtValue { get; set; }
        decimal NudMaxDescrLenghtValue { get; set; }
        decimal NudMinDescrLenghtValue { get; set; }
        decimal NudMaxTitleWidthValue { get; set; }
        decimal NudMaxTitleWordsValue { get; set; }
    }
}
