/*
 * Shows the sites whose ownership has been verified in a data-bound grid, with two image columns
 * that act as buttons. The pencil column starts editing of the Notes cell. The delete column asks
 * for confirmation and then removes the site from the application's collection. editedCellOldValue
 * carries the notes text from EditNotes to grid_CellEndEdit, which saves the application state
 * only if the text changed. Formatting paints expired rows red, shows a localized verification
 * method and a valid or warning icon, and tooltips explain the icon columns.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using System.Drawing;
using BrameVel.WinFormGui.Images;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls
{
    public partial class AdministeredSitesGridView : UserControl
    {
        #region images
        /// <summary>
        /// These images are shared by all instances. colValid shows one of the first two, and the
        /// last two fill the icon columns of every row.
        /// </summary>
        static readonly Image imgVerified = ImgResources._109_AllAnnotations_Complete_16x16_72;
        static readonly Image imgNotVerified = ImgResources._109_AllAnnotations_Warning_16x16_72;
        static readonly Image imgEditNotes = ImgResources.PencilTool_16x16;
        static readonly Image imgDeleteRow = ImgResources.delete_16x;
        #endregion

        public AdministeredSitesGridView()
        {
            InitializeComponent();

            colEditNotes.Image = imgEditNotes;
            colDeleteRow.Image = imgDeleteRow;
        }

        /// <summary>
        /// Holds the notes text as it was when editing started, with null stored as empty. It is
        /// reset to null when editing ends.
        /// </summary>
        string editedCellOldValue;

        internal DataGridView Grid
        {
            get { return this.grid; }
        }

        public string HelpPrefix { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Keeps only the designer's columns, which bind through DataPropertyName; otherwise
            // the grid would add a column for each other public property of the bound item.
            grid.AutoGenerateColumns = false;

            //columns help prefix
            this.colBaseUrl.Tag = HelpPrefix + "_AdministeredSites_colBaseUrl";
            // Each tag is HelpPrefix plus a fixed suffix. For example, a prefix of "Options" gives
            // "Options_AdministeredSites_colValid", so HelpPrefix must be set before the control
            // loads.
            this.colValid.Tag = HelpPrefix + "_AdministeredSites_colValid";
            this.colLastVerifiedWith.Tag = HelpPrefix + "_AdministeredSites_colLastVerifiedWith";
            this.colExpire.Tag = HelpPrefix + "_AdministeredSites_colExpire";
            this.colNotes.Tag = HelpPrefix + "_AdministeredSites_colNotes";
            this.colEditNotes.Tag = HelpPrefix + "_AdministeredSites_colEditNotes";
            this.colDeleteRow.Tag = HelpPrefix + "_AdministeredSites_colDeleteRow";
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header give a row index of -1, and clicks on the row header
            // give a column index of -1; both are ignored.
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex < 0)
                return;

            bool editNotes = e.ColumnIndex == colEditNotes.Index;
            bool deleteRow = e.ColumnIndex == colDeleteRow.Index;

            // Clicks on any other column do nothing.
            if (editNotes)
                EditNotes(e);
            else
            if (deleteRow)
                DeleteRow(e);
        }

        void EditNotes(DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = grid.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[colNotes.Index];
            string notes = (row.DataBoundItem as AdministeredSite).Notes;

            // The grid's EditMode is EditProgrammatically, so the notes cell opens for editing
            // only through this BeginEdit call, after it becomes the current cell.
            grid.CurrentCell = cell;
            grid.BeginEdit(true);

            // The old value is read from the bound item, not from the cell.
            editedCellOldValue = notes;
            if (editedCellOldValue == null)
                editedCellOldValue = string.Empty;
        }

        void DeleteRow(DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = grid.Rows[e.RowIndex];
            if (row == null)
                return;

            AdministeredSite adSite = row.DataBoundItem as AdministeredSite;
            if (adSite == null)
                return;

            string message = string.Format(Strings.ConfirmAdministeredSiteDeletion, adSite.BaseUrl);
            DialogResult dialogResult = DialogResult.None;
            // MessageBox.Show runs inside the delegate given to ShowMessageBox, and the delegate
            // writes the answer into dialogResult. If the delegate does not run, the answer stays
            // None and nothing is removed. Button2 (No) is the default, so pressing Enter keeps
            // the site.
            TheApp.Instance.ShowMessageBox(() => dialogResult = MessageBox.Show(this, message, Strings.MessageTitleWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2));
            if (dialogResult != DialogResult.Yes)
                return;

            TheApp.Instance.AdministeredSites.Remove(adSite);
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Only the Notes column leads to a save.
            if (e.ColumnIndex != colNotes.Index)
                return;

            DataGridViewRow row = grid.Rows[e.RowIndex];
            if (row == null)
                return;

            string notes = (row.DataBoundItem as AdministeredSite).Notes;

            if (notes == null)
                notes = string.Empty;

            if (string.Compare(editedCellOldValue, notes, StringComparison.Ordinal) != 0)
            {
                TheApp.Instance.AppState.Save();
            }

            editedCellOldValue = null;
        }

        private void grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // The header row gets no tooltip.
            if (e.RowIndex < 0)
            {
                e.ToolTipText = string.Empty;
                return;
            }

            if (e.ColumnIndex == colEditNotes.Index)
            {
                e.ToolTipText = Strings.ASEditNotes;
                return;
            }

            if (e.ColumnIndex == colDeleteRow.Index)
            {
                e.ToolTipText = Strings.ASDelete;
                return;
            }

            if (e.ColumnIndex == colValid.Index)
            {
                DataGridViewRow row = grid.Rows[e.RowIndex];
                AdministeredSite current = row.DataBoundItem as AdministeredSite;
                if (current != null)
                {
                    // A row with no bound site leaves the tooltip text as it was.
                    e.ToolTipText = current.NotExpired() ? Strings.ASValid : Strings.ASExpired;
                }
                return;
            }

            e.ToolTipText = string.Empty;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow row = grid.Rows[e.RowIndex];
            
            AdministeredSite current;

            //this is a workaround added for fixing the following error: 
            //Exception Text: Index was outside the bounds of the array.  at System.Windows.Forms.DataGridViewRow.get_Index() 
            //when the control load. 
            //It seems that is a bug in WinForms 2005: http://support.microsoft.com/kb/929010
            try
            {
                current = row.DataBoundItem as AdministeredSite;
            }
            catch (IndexOutOfRangeException)
            {
                return;
            }
            
            // Every cell is formatted through here, so an expired site turns the whole row red.
            if (current != null && current.IsExpired(DateTime.Now))
                e.CellStyle.ForeColor = Color.Red;

            if (e.ColumnIndex == colLastVerifiedWith.Index)
            {
                // LastVerifiedWith is bound as the enum value, and this replaces it with its
                // localized description for display.
                EnumViewModel<VerifiedWith> verifiedWith = new EnumViewModel<VerifiedWith>(current.LastVerifiedWith);
                e.Value = verifiedWith.LocalizedDescription;
            }
            else
            if (e.ColumnIndex == colValid.Index)
            {
                // colValid has no DataPropertyName, so its image comes only from here.
                e.Value = current.NotExpired() ? imgVerified : imgNotVerified;
            }
        }

        internal void SetDataSource(IAdministeredSiteCollection<AdministeredSite> datasource)
        {
            // Only an AdministeredSiteCollection instance binds. Any other implementation turns
            // into a null source, which leaves the grid empty.
            grid.DataSource = datasource as AdministeredSiteCollection;
        }
    }
}
