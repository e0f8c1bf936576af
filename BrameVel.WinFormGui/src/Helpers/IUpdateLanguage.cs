/*
 * One call for a component to refresh its text for the current language.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public interface IUpdateLanguage
    {
        void UpdateLanguage();
    }
}
