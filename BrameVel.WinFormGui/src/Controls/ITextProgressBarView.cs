/*
 * Progress bar with a write-only Maximum, a value that is set and read through methods, action
 * text, a read-only percentage-only flag and a disposed check.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public interface ITextProgressBarView
    {
        TextProgressBarController Controller { get; set; }

        int Maximum { set; }
        void SetValue(int fetched);
        int GetValue();

        Boolean ShowPercentageOnly { get; }

        String ActionText { get; set; }

        bool IsFormDisposed { get; }
    }
}
