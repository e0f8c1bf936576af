/*
 * The view of the Google sign-in window: its controller reads the title of the page shown, where
 * Google puts the approval code, and then stops the browser and closes the window.
 */
namespace BrameVel.WinFormGui.Forms
{
    public interface IGwtOAuthFormView : IView
    {
        string DocumentTitle { get; }
        void Stop();
        void CloseForm();
    }
}
