/*
 * The view of the Moz options page; its controller only keeps it, the page's credentials panel
 * does the work.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IMozscapeOptionsFormView
    {
    }
}
