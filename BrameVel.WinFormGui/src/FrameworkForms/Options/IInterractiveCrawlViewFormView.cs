/*
 * Exposes a track bar's minimum and value, plus two write-only boxes showing that value as a
 * number and as text.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IInterractiveCrawlViewFormView
    {
        int TrackBarMinimum { set; }
        int TrackBarValue { get; set; }
        string TextBoxValueText { set; }
        string TextBoxTextualValueText { set; }
    }
}
