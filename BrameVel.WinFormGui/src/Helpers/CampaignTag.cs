/*
 * Five places in the interface, used as tag values, from the main menu to integrated help.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    public enum CampaignTag
    {
        MainMenu, StartPage, AboutBox, CheckForUpdates, IntegratedHelp
    }
}
