/*
 * The view of the credentials options page; its controller keeps no state and asks nothing of it.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface ICredentialsFormView
    {
    }
}
