/*
 * Holds the help panel's show-help flag and selected help theme.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IHelpPreferencesFormView
    {
        bool CheckbShowHelpDataChecked { get; set; }
        string HelpTheme { get; set; }
    }
}
