/*
 * Declares a progress view driven by SplitProgressController. It holds its style, a value against
 * a maximum or a percentage, whether the process can be stopped, and a nested text progress bar
 * view.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface ISplitProgressView
    {
        SplitProgressController Controller { get; set; }
        void SetProgressStyle(SplitProgressController.ProgressStyle progressStyle);
        bool CanStopProcessing { get; set; }
        double Percentage { get; set; }
        bool ShowPercentageOnly { get; set; }
        void SetMaximum(int total);
        void SetValue(int current);
        void Hide();
        bool IsFormDisposed { get; }
        ITextProgressBarView GetTextProgerssBarView();
    }
    #endregion
}
