/*
 * Contract that every tab-hosted form offers its host: the synchronization context of its UI
 * thread, the title and a localized text refresh, cursor and splitter control, abort, and the
 * state of its split progress panel. The IsSplitProgress flags let the host check that the panel
 * exists and is not disposed before using it.
 */
using System.Threading;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface ITabFormView
    {
        SynchronizationContext UIContext { get;}
        string TabTitle { get; set; }
        void OnTabFormLoad(); // loads the default page and binds data to grid
        void RefreshLocalizedContent();

        ISplitProgressView GetTextProgressBarView();
        bool IsFormHandleCreated { get; }

        void SetSplitterVisible(bool visible);

        bool IsSplitProgressCreated { get; }

        bool IsSplitProgressDisposed { get; }

        bool IsSplitProgressPanel2Collapsed { set; }

        void SetWaitCursor();
        void SetDefaultCursor();

        void Abort();
        /// <summary>
        /// This method is being called in preview form and others
        /// </summary>
        bool ShouldIBeActivated(object parameter);

        /// <summary>
        /// Read-only; the form itself reports whether it stays open across a project change.
        /// </summary>
        bool CanSurvivePrjChange { get;  }

        bool AutoHideRightPanes { get; }
        bool AutoHideBottomPanes { get; }
        void ProgressBarGone();
    }
}
