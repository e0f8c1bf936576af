/*
 * Declares what DataGridViewExController needs from an extended data grid. That covers reading its
 * rows and items, message boxes, the column set, and column exporters for Excel and CSV. It also
 * covers progress display and adding extra columns and data from GWT search analytics, BWT search
 * traffic and Mozscape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.BWT;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.Mozscape;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.SearchStuff;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface IDataGridViewExView
    {
        #region Properties

        DataGridViewExController Controller { get;}
        bool IsUiDisposed { get; }
        bool IsUiReady { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Rows come back typed as T, while GetAllItems returns the untyped list.
        /// </summary>
        ICollection<T> GetRows<T>();
        int GetNumRows();
        IList GetAllItems();
        void DoInvalidate();
        void DoRefresh();

        void ShowInformationMessageBox(string title, string message);
        void ShowWarningMessageBox(string title, string message);
        void ShowHandMessageBox(string title, string message);
        void ShowErrorMessageBox(string title, string message);
        bool ShowYesNoMessageBox(string title, string message);

        

        DataGridViewExStuff.IColumnSetWrapper GetColumnSet();
        
        List<Controls.DataGridViewExStuff.IUnboundColumnData> UnboundExportableColumns { get; }
        /// <summary>
        /// Exporters come in two kinds: unbound columns are described by IUnboundColumnData, bound
        /// ones by their IColumnWrapper, both generic on the exported type T.
        /// </summary>
        DataGridViewExStuff.IColumnExporter<T> CreateUnboundedColumnExporter<T>(DataGridViewExStuff.IUnboundColumnData unboundColumnData);
        DataGridViewExStuff.IColumnExporter<T> CreateBoundedColumnExporter<T>(DataGridViewExStuff.IColumnWrapper col);
        List<object> MandatoryColumns { get; }

        string OpenSaveDialog(DataGridViewExStuff.ExportParams exportParams);
        /// <summary>
        /// Progress is shown either as a marquee for work that cannot be stopped or as a stoppable
        /// process, through the SplitProgressController from GetProgressBar.
        /// </summary>
        SplitProgressController GetProgressBar();
        void ShowProgressMarqueeNonStoppableProcess();
        void ShowProgressStoppableProcess();

        Type GetElementType();
        IntPtr GetFormHandle();

        GscTokenHolder GetGwtAccessToken();
        void AddGSearchAnalyticsData();

        /// <summary>
        /// Each extra data source has a matching set of members: asking for criteria or
        /// credentials, checking whether its columns exist, adding the columns, registering them in
        /// the unbound exportable list, and adding the data.
        /// </summary>
        SearchAnalyticsCriteria AskSearchAnalyticsCriteria(WebmasterToolsService wts, SearchAnalyticsCriteria latestSaCriteria);
        bool AreSearchAnalyticsColumnsAlreadyThere();
        void AddSearchAnalyticsColumns();
        void AddSaColumnsToUnboundExportableList(bool saColumnsAlreadyThere);

        SearchTrafficCriteria AskBwtSearchTrafficCriteria(string bingApiKey, SearchTrafficCriteria latestBwtCriteria);
        bool AreBwtColumnsAlreadyThere();
        void AddBwtTrafficColumns();
        void AddBwtColumnsToUnboundExportableList();
        void AddBwtData();

        MozCredentialsHolder GetMozCredentials();
        bool AreMozColumnsAlreadyThere();
        void AddMozscapeColumns();
        void AddMozColumnsToUnboundExportableList(bool mozColumnsAlreadyThere);
        void AddMozscapeData();
        bool EnableColumnsSelection { get; }
        void ShowFindInGridDialog();
        void ExportToExcel();
        void ExportToCsv();
        void FireColumnVisibilityChanged();

        #endregion
    }

    #endregion
}
