/*
 * Links a controller to its view through one read-only property.
 */
namespace BrameVel.WinFormGui.Forms
{
    public interface IController
    {
        IView View { get; }
    }
}
