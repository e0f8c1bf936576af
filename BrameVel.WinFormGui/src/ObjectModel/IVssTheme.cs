/*
 * Read-only theme colours for two action button shades, the launch pad background, panes, title
 * start and end colours, title font and link states, tab pages, and custom titles.
 */
using System.Drawing;

namespace BrameVel.WinFormGui.ObjectModel
{
    public interface IVssTheme
    {
        Color ActionButton { get; }
        Color ActionButton2 { get; }

        Color LaunchPad_BackColor { get; }
        Color LaunchPad_PaneBackColor { get; }
        Color LaunchPad_PaneTitleStartColor { get; }
        Color LaunchPad_PaneTitleEndColor { get; }
        Color LaunchPad_TitleFontColour { get; }
        Color LaunchPad_LinkDefault { get; }
        Color LaunchPad_LinkActive { get; }
        Color TabPage_BackColor { get; }
        Color CustomTitle_BackColor { get; }
        Color CustomTitle_FontColor { get; }
    }
}
