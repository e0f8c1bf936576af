/*
 * Binds the performance thresholds as decimal values: page size, download time, time to first byte
 * and view state size; image, nested table and DOM limits; and counts of scripts and styles,
 * blocking ones and duplicates. Unlike the other threshold panels, no minimums are set through it.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IThresholdsPerfSuggFormView
    {
        decimal NudMaxPageSizeValue { get; set; }
        decimal NudMaxDownloadTimeValue { get; set; }
        decimal NudMaxTtfbValue { get; set; }
        decimal NudMaxViewStateSizeValue { get; set; }
        decimal NudImgNrLimitValue { get; set; } 
        decimal NudNestedTablesLimitValue { get; set; } 
        decimal NudDomDepthLimitValue { get; set; } 
        decimal NudDomElementLimitValue { get; set; } 
        decimal NudScriptsMoreThanLimitValue { get; set; } 
        decimal NudBlockingScriptsLimitValue { get; set; } 
        decimal NudDuplicateScriptsLimitValue { get; set; } 
        decimal NudStylesMoreThanLimitValue { get; set; }
        decimal NudBlockingStylesLimitValue { get; set; }
        decimal NudDuplicateStylesLimitValue { get; set; }
    }
}
