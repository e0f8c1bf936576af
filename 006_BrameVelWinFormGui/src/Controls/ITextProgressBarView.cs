/*
 * Exposes a progress bar's maximum, current value, action text and controller, and whether its
 * form is disposed.
 */
namespace BrameVel.WinFormGui.Controls {
    public interface ITextProgressBarView {
        TextProgressBarController Controller { get; set; }

        void SetMaximum(int top);
        int GetMaximum();

        void SetValue(int fetched);
        int GetValue();

        bool IsFormDisposed { get; }
        string ActionText { set; }
    }
}
