/*
 * A window that takes screenshots of pages. ScreenshotTakerTrait applies the edition's screenshot
 * rules to it.
 */

namespace BrameVel.WinFormGui.GuiInterfaces
{
    /// <summary>
    /// Marks a window that takes page screenshots.
    /// </summary>
    public interface IScreenshotTaker
    {
    }
}
