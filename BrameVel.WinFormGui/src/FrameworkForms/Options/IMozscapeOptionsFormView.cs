/*
 * The options page that holds the Moz credentials panel.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IMozscapeOptionsFormView
    {
    }
}
