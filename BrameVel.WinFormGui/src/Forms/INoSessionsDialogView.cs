/*
 * The dialog shown when a command needs a crawl session and the project has none.
 */
namespace BrameVel.WinFormGui.Forms
{
    public interface INoSessionsDialogView
    {
    }
}
