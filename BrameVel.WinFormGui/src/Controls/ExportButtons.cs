/*
 * Provides three buttons that act on whichever DataGridViewEx is assigned to Grid: open its bound
 * rows in a tabular view, or ask the grid to export itself to Excel or CSV. The host must set
 * Grid, CrawlSession and TotPages before a click, and each handler returns at once while Grid is
 * null. The class calls TheApp directly rather than going through a controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public partial class ExportButtons : UserControl
    {
        public ExportButtons()
        {
            InitializeComponent();

            toolTip.SetToolTip(btnTabularView, Strings.OpenInTabularView);
            toolTip.SetToolTip(btnExportToExcel, Strings.ExportToExcel);
            toolTip.SetToolTip(btnExportToCvs, Strings.ExportToCSV);
        }

        public DataGridViewEx Grid { get; set; }
        public CrawlingSession CrawlSession { get; set; }
        public int TotPages { get; set; }

        #region event handlers

        private void btnTabularView_Click(object sender, EventArgs e)
        {
            if (Grid == null)
                return;

            // The grid must be bound to an IList of either CrawledPage or CrawledPageCounter
            // items.
            var pages = (System.Collections.IList)Grid.DataSource;
            if (pages == null || pages.Count == 0)
            {
                TheApp.Instance.ShowMessageBox(
                    () =>
                    MessageBox.Show(
                        this,
                        Strings.MessageNoMuchToExport,
                        Strings.OpenInTabularView,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand));
            }
            else
            {
                List<CrawledPage> pagesLs = new List<CrawledPage>(pages.Count);
                // Only the first item decides the element type. The foreach then casts every item,
                // so all items must share that type.
                if (pages[0] is CrawledPage)
                {
                    foreach (CrawledPage page in pages)
                        pagesLs.Add(page);
                }
                else
                {
                    foreach (CrawledPageCounter cnt in pages)
                    {
                        CrawledPage page = cnt.Page;
                        pagesLs.Add(page);
                    }
                }

                 // The tabular view receives the session, this control's Text as its title, the
                 // gathered pages and TotPages; the null arguments are unused options.
                 TheApp.Instance.Commands.Invoke(
                    CommandType.ViewTabular,
                    CrawlSession,
                    (CrawledPage)null,
                    StartProjectFormController.StartMode.LoadProject,
                    (string)null,
                    this.Text,
                    pagesLs,
                    TotPages,
                    (CustomFilter)null);
            }
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            if (Grid == null)
                return;

            Grid.ExportToExcel();
        }

        private void btnExportToCvs_Click(object sender, EventArgs e)
        {
            if (Grid == null)
                return;

            Grid.ExportToCsv();
        }

        #endregion
    }
}
