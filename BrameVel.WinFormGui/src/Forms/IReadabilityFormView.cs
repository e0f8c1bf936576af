/*
 * Contract between the readability controller and its window. The controller reads the content
 * selection (XPathText, PathFilterText and SelectedSyntaxType), the skip options and the text
 * language. It binds ReadabilityItem rows to the grid and reports back through LabelMessage or
 * ShowErrorMessageBox. LabelMessage, GridGwtPreferredSiteProperty and LinkOptionsText are
 * write-only, so the controller cannot read back what it set there.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Histogram;
using BrameVel.BL.Readability;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IReadabilityFormView : GuiInterfaces.ICloseView
    {
        bool Aborted { get; }
        string XPathText { get; set; }
        string PathFilterText { get; set; }
        /// <summary>
        /// Takes only the message text; the caller supplies the error found in the path filter.
        /// </summary>
        void ShowErrorMessageBox(string pathFilterErrorMessage);
        void EnableDisableComputeButton(bool enabled);

        void SortableBind(List<ReadabilityItem> overallView, ExportContext context);
        string LabelMessage { set; }
        PathFilterSyntaxType SelectedSyntaxType { get; set; }
        /// <summary>
        /// Read-only here, so through this interface the state can be changed only by calling
        /// SwitchOptionsVisibility.
        /// </summary>
        bool PanelMiddleVisible { get; }
        void SwitchOptionsVisibility();
        void PathFilterFocus();
        ReadabilityItem GetSelectedItem();
        /// <summary>
        /// Returns the CrawledPage histogram buckets for one grid column index; GetColumnName takes
        /// the same index.
        /// </summary>
        HistoBucketCollection<CrawledPage> GetSelectedColumnHistoBucket(int colIdx);
        /// <summary>
        ///  SkipNonCanonicalChecked property getter and setter
        /// </summary>
        bool SkipNonCanonicalChecked { get; set; }
        /// <summary>
        ///  SkipNoIndexChecked property getter and setter
        /// </summary>
        bool SkipNoIndexChecked { get; set; }
        /// <summary>
        ///  SkipEmptyElementsChecked property getter and setter
        /// </summary>
        bool SkipEmptyElementsChecked { get; set; }
        /// <summary>
        ///  SkipLessWordsThanChecked property getter and setter
        /// </summary>
        bool SkipLessWordsThanChecked { get; set; }
        /// <summary>
        ///  SkipLessSentencesThanChecked property getter and setter
        /// </summary>
        bool SkipLessSentencesThanChecked { get; set; }
        /// <summary>
        ///  SkipLessWordsThan property getter and setter
        /// </summary>
        int SkipLessWordsThan { get; set; }
        /// <summary>
        ///  SkipLessSentencesThan property getter and setter
        /// </summary>
        int SkipLessSentencesThan { get; set; }

        
        string GridGwtPreferredSiteProperty { set; }
        string SelectedTextLanguage { get; set; }
        void CopyToClipboard(String text);

        IDataGridViewExView GetDataGridViewExView();
        /// <summary>
        /// Basic and full readability options are reached as two separate sub-views.
        /// </summary>
        IReadabilityBasicOptionsView GetReadabilityBasicOptions();
        IReadabilityOptionsView GetReadabilityOptions();
        string LinkOptionsText { set; }
        string GetColumnName(int colIdx);
    }
}
