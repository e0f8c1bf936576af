/*
 * Describes a panel that lists ValidationDescriptor rows. It reports the current row and which of
 * the error, warning and info toggles are checked. It takes rows one at a time or as a sortable
 * bound list, and fills a strip of counts. It can be enabled, reset or given a page size.
 */
using System.Collections.Generic;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls {
    public interface IValidationPanelView {
        ValidationDescriptor GetCurrentRowItem();

        bool IsSomethingDisposed();

        bool IsBtnErrorsStateChecked();

        bool IsBtnWarningsStateChecked();

        bool IsBtnInfosStateChecked();

        void PopulateStrip(int cnt, int cntIssues, int locCntErrors, int locCntWarnings, int locCntInfo, int locCntLocs, string pageTypeText);

        void SafeRowAdd(ValidationDescriptor valDescr);

        void SortableBind(IEnumerable<ValidationDescriptor> list);

        bool Enabled { get; }
        void EnableIt(bool enable);

        void ResetUIState();

        void SetPageSize(string pageSizeTxt);

        void ShowHideSitemapControls(bool show);
    }
}
