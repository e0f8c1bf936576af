/*
 * Binds the screenshot thumbnail width's range and value and the selected colour, with a refresh
 * for the colour combo.
 */
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IScreenshotOptionsFormView
    {
        decimal NudMaxMiniatureWidthMinimum { get; set; }
        decimal NudMaxMiniatureWidthMaximum { set; }
        decimal NudMaxMiniatureWidthValue { get; set; }
        VssColor ColorComboSelectedColor { get; set; }
        void ColorComboRefresh();
    }
}
