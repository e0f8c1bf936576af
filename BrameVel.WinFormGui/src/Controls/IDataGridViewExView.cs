/*
 * Contract between a result grid and its DataGridViewExController. The grid hands out rows,
 * columns and per-column exporters for Excel and CSV export, asks the user for GSC, BWT and Moz
 * parameters, and adds the matching unbound column groups. Each data source follows one pattern:
 * check whether its columns are already there, add them, then register them in
 * UnboundExportableColumns. The SA, GSC URL inspection and GIndexingAPI variants take the result
 * of that check as a flag when registering. IsUiDisposed and IsUiReady let callers test the UI
 * before touching it.
 */
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using BrameVel.BL;
using BrameVel.BL.GWT;
using BrameVel.BL.BWT;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Helpers;
using System.Windows.Forms;
using BrameVel.Spider.DB;
using NHibernate;
using NHibernate.Criterion;
using BrameVel.BL.XmlSitemaps;
using System.Xml.XPath;
using System.Collections;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Controls
{
    public interface IDataGridViewExView
    {
        DataGridViewExController Controller { get; }

        ICollection<T> GetRows<T>();
        IColumnSetWrapper GetColumnSet();

        /// <summary>
        /// Unbound columns get exporters built from their IUnboundColumnData, while bound columns
        /// get exporters built from their IColumnWrapper.
        /// </summary>
        List<IUnboundColumnData> UnboundExportableColumns { get; }
        IColumnExporter<T> CreateUnboundedColumnExporter<T>(IUnboundColumnData unboundColumnData);
        IColumnExporter<T> CreateBoundedColumnExporter<T>(IColumnWrapper col);

        int GetNumRows();

        Object GetOwnerView();
        Object GetOwnerParentView();

        Type GetElementType();

        IntPtr GetFormHandle();

        GscTokenHolder GetGwtAccessToken();
        /// <summary>
        /// The latest criteria are passed in alongside the service. AskBwtSearchTrafficCriteria
        /// follows the same shape, with a Bing API key in place of the service.
        /// </summary>
        SearchAnalyticsCriteria AskSearchAnalyticsCriteria(WebmasterToolsService wts, SearchAnalyticsCriteria latestSaCriteria);

        /// <summary>
        /// canStop defaults to false when the argument is omitted.
        /// </summary>
        void ShowProgressMarqueeProcess(bool canStop = false);
        void HideProgress();

        bool IsUiDisposed { get; }
        bool IsUiReady { get; }

        bool AreSearchAnalyticsColumnsAlreadyThere();
        void AddSearchAnalyticsColumns();
        void AddSaColumnsToUnboundExportableList(bool saColumnsAlreadyThere);

        string AskGSCProperty(WebmasterToolsService wts);

        bool AreGSCUrlInspectionColumnsAlreadyThere();
        void AddGSCUrlInspectionColumns();
        void AddGSCUrlInspectionColumnsToUnboundExportableList(bool gscUrlInspectionColumnsAlreadyThere);

        bool AreGIndexingAPIColumnsAlreadyThere();
        void AddGIndexingAPIColumns();
        void AddGIndexingAPIColumnsToUnboundExportableList(bool gIndexingAPIColumnsAlreadyThere);

        BrameVel.BL.Mozscape.MozCredentialsHolder GetMozCredentials();

        IList GetAllItems();
        void ShowProgressStoppableProcess();
        bool AreMozColumnsAlreadyThere();
        SplitProgressController GetProgressBar();
        void DoInvalidate();
        void DoRefresh();
        void AddMozscapeColumns();
        void AddMozColumnsToUnboundExportableList(bool mozColumnsAlreadyThere);

        SearchTrafficCriteria AskBwtSearchTrafficCriteria(string bingApiKey, SearchTrafficCriteria latestBwtCriteria);

        bool AreBwtColumnsAlreadyThere();
        void AddBwtTrafficColumns();
        void AddBwtColumnsToUnboundExportableList();

        bool EnableColumnsSelection { get; }

        void ShowFindInGridDialog();
        void ExportToExcel();
        void ExportToCsv();

        /// <summary>
        /// Only the GSC load returns a Task that callers can await; the BWT and Moz loads return
        /// void.
        /// </summary>
        System.Threading.Tasks.Task AddGSearchAnalyticsData();
        void AddBwtData();
        void AddMozscapeData();
        void FireColumnVisibilityChanged();

        List<object> MandatoryColumns { get; }

    }
}
