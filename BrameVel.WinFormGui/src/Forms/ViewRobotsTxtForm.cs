/*
 * The tab that lists the robots.txt files stored for a crawl session, one row per host, and shows
 * the file of the current row with its host, fetch date and status. ViewRobotsTxtFormController
 * loads the list and fills the fields when a row is entered; clicking a field asks for its help
 * topic.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ViewRobotsTxtForm : TabFormView, IViewRobotsTxtFormView, ICloseView
    {
        private readonly ViewRobotsTxtFormController controller;
        private List<IRobotsTxt> robotsTxtList;

        public ViewRobotsTxtForm()
        {
            InitializeComponent();
            grid.AutoGenerateColumns = false;
            // The controller hands itself to the base Controller property.
            controller = new ViewRobotsTxtFormController(this);
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            controller.OnFormClosed();
        }

        private void grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            controller.DataGrid_RowEnter(e.RowIndex);
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The status is shown as the text box shows it: a failed fetch's negative code has no
            // enum name to convert to.
            if (e.ColumnIndex == colStatusCode.Index && e.Value != null)
            {
                e.Value = StatusCodeGuiHelper.GetStatusCodeTextEx((HttpStatusCode)e.Value);
                e.FormattingApplied = true;
            }
        }

        private void txtAuthority_Click(object sender, EventArgs e) { controller.RaiseVSSHelpEvent_Authority(); }
        private void txtFetchDate_Click(object sender, EventArgs e) { controller.RaiseVSSHelpEvent_FetchDate(); }
        private void txtStatusCode_Click(object sender, EventArgs e) { controller.RaiseVSSHelpEvent_StatusCode(); }
        private void textEditor_Click(object sender, EventArgs e) { controller.RaiseVSSHelpEvent_Editor(); }

        #region IViewRobotsTxtFormView Members

        public void BindData(List<IRobotsTxt> botList)
        {
            robotsTxtList = botList ?? new List<IRobotsTxt>();
            grid.DataSource = robotsTxtList;
        }

        public IRobotsTxt GetItemAt(int rowIndex)
        {
            if (robotsTxtList == null || rowIndex < 0 || rowIndex >= robotsTxtList.Count)
                return null;
            return robotsTxtList[rowIndex];
        }

        public string TextEditorText
        {
            set
            {
                textEditor.Text = value;
                textEditor.Refresh();
            }
        }

        public string TextEditorSetHighlighting
        {
            set { textEditor.SetHighlighting(value); }
        }

        public string TextBoxAuthorityText
        {
            set { txtAuthority.Text = value; }
        }

        public string TextBoxFetchDateText
        {
            set { txtFetchDate.Text = value; }
        }

        public string TextBoxStatusCodeText
        {
            set { txtStatusCode.Text = value; }
        }

        #endregion

        #region ICloseView Members

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get { return IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return grid.IsDisposed || textEditor.IsDisposed;
        }

        #endregion
    }
}
