/*
 * The options page that holds the credentials of the outside services.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface ICredentialsFormView
    {
    }
}
