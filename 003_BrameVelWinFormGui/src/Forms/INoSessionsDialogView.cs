/*
 * The view of the dialog shown when a command needs a crawl session and the project has none; its
 * controller asks nothing of it, the answer is the dialog result.
 */
namespace BrameVel.WinFormGui.Forms
{
    public interface INoSessionsDialogView
    {
    }
}
