/*
 * Describes a tab form to its controller: its UI SynchronizationContext, tab title, load and
 * localization hooks, access to the progress bar view and the split panel that hosts it, cursor
 * switching and an abort call. The split-progress flags let a caller check that the panel exists
 * and is not disposed before changing it.
 */
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms {
    public interface ITabFormView {
        #region state management
        SynchronizationContext UIContext { get;}

        string TabTitle { get; set; }

        void OnTabFormLoad();

        void RefreshLocalizedContent();
    
        #endregion //state management

        #region link to progress bar
        
        ITextProgressBarView GetTextProgressBarView();
        bool IsFormHandleCreated { get; }
        void SetSplitterVisible(bool visible);
        bool IsSplitProgressCreated { get; }
        bool IsSplitProgressDisposed { get; }
        bool IsSplitProgressPanel2Collapsed { set; }
        #endregion //link to progress bar

        void SetWaitCursor();
        void SetDefaultCursor();
        void Abort();
    }
}
