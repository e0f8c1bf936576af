/*
 * Progress display for SplitProgressController. The controller picks a style, sets a maximum and
 * value or a percentage, sets the stop option and a write-only message, and hides the display;
 * IsFormDisposed reports whether the form is gone.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISplitProgressView
    {
        SplitProgressController Controller { get; set; }

        void SetProgressStyle(SplitProgressController.ProgressStyle progressStyle);

        Boolean CanStopProcessing { get; set; }

        double Percentage { get; set; }

        Boolean ShowPercentageOnly { get; set; }

        void SetMaximum(int total);

        void SetValue(int current);

        void Hide();

        bool ShowMessage { set; }

        string Message { set; }

        bool IsFormDisposed { get; }

        ITextProgressBarView GetTextProgerssBarView();
    }
}
