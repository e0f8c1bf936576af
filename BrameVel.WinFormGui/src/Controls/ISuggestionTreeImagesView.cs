/*
 * Image suggestion tree whose grouping key has type T. The controller builds a model, tracks load
 * progress, and hands over a DistributionBreakdown of ImgDescriptor by T that GraphPieChart draws.
 * The breakdown comes with a function turning a string into T, matching GetSelectedKey, which
 * returns the selection key as a string. Context menus and node picks use float mouse coordinates.
 * GetRows2Export, GetColumns and CreateDataBoundColumnExporter supply the rows and column
 * exporters for ISuggNodeImage export.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using System.Resources;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.Images;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggestionTreeImagesView<T>
    {
        SuggestionTreeImagesController<T> ItsController { get; }

        void SuggestionTree_DataIsReady();
        void DoCreateHandle();

        void SetTxtGroupsText(String text);
        void SetTxtImagesFoundText(String text);


        bool IsDesignMode { get; }

        void SetWaitCursor();

        void BuildModel();

        void SetProgressBarToMaxValue();

        void CreateNewModel();

        void StopBuilder();

        void SetLoadProgressPosition();

        void ElapsedOneLastTime();

        void CopyToClipboard(string text);

        CrawledPage GetSelectedPage(Boolean alsoInList);

        ImgDescriptor GetSelectedImage();

        void StopPartialProgressIfAny();

        void SetDistributionBreakdown(DistributionBreakdown<T, ImgDescriptor> breakDown, Func<String, T> fromStringtoTFunc);

        void GraphPieChart();

        ImgDescriptor GetAndSelectImageNodeAt(float mouseX, float mouseY);

        /// <summary>
        /// Menu items are wrapped in MenuItemExch over the controller's ContextMenuItem for the
        /// same T.
        /// </summary>
        void SetMenuItemsVisibility(List<MenuItemExch<SuggestionTreeImagesController<T>.ContextMenuItem>> menuItemList);

        void ShowContextMenu(float mouseX, float mouseY);

        void SelectCurrentSource();

        void ShowImageOptimizeDialog(ImageResource imgResource);

        string GetSelectedKey();

        bool IsFirstLevelNode(float mouseX, float mouseY);

        ICollection<ISuggNodeImage> GetRows2Export();

        IEnumerable<IColumnWrapper> GetColumns();

        IColumnExporter<ISuggNodeImage> CreateDataBoundColumnExporter(IColumnWrapper col);

        IntPtr GetFormHandle();

        Object GetOwnerView();

        Object GetOwnerParentView();

        void SetDupValueName(Func<string> dupValueNameFunc);

        void SetGroupLabelText(String grpLabelText);
    }
}
