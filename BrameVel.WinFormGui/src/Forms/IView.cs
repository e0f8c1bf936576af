/*
 * Lets a view hold, and be handed, the controller that drives it.
 */
namespace BrameVel.WinFormGui.Forms
{
    public interface IView
    {
        IController Controller { get; set; }
    }
}
