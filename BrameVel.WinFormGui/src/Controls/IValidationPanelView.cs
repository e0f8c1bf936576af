/*
 * Validation panel contract for ValidationPanelController. The panel reads the current row's
 * ValidationDescriptor and the error, warning and info toggle states, fills the strip with counts,
 * and adds rows one at a time or binds a whole list. It also toggles enabling, the page size text
 * and the sitemap controls, and IsSomethingDisposed reports disposal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls
{
    public interface IValidationPanelView
    {
        ValidationPanelController Controller { get; }

        ValidationDescriptor GetCurrentRowItem();

        bool IsSomethingDisposed();

        bool IsBtnErrorsStateChecked();
        bool IsBtnWarningsStateChecked();
        bool IsBtnInfosStateChecked();

        void PopulateStrip(int cnt, int cntIssues, int locCntErrors, int locCntWarnings, int locCntInfo, int locCntLocs, String pageTypeText);

        void SafeRowAdd(ValidationDescriptor valDescr);

        void SortableBind(IEnumerable<ValidationDescriptor> list);

        bool IsEnabled { get; }
        void EnableIt(bool enable);

        void ResetUIState();

        void SetPageSize(String pageSizeTxt);

        void ShowHideSitemapControls(bool show);
    }
}
