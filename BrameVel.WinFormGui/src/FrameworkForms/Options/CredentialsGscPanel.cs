/*
 * Shows the linked accounts in a grid bound through bindingSource to the token list in the
 * application settings. Clicks on the edit and delete image columns become an in-place rename or a
 * confirmed removal. CellFormatting paints the Selected column as a tick or a blank image instead
 * of the bound value. A rename passes through CellBeginEdit, CellValidating and CellEndEdit, which
 * share editedCell and the old display name, and it saves only when the name actually changed. The
 * right-click menu defers to the controller, and the add link defers to the sign-in helper.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class CredentialsGscPanel : UserControl, ICredentialsGscPanelView
    {
        /// <summary>
        /// Created in the constructor with this panel as its view; OnLoad asks it to bind the data.
        /// </summary>
        CredentialsGscPanelController controller;
        /// <summary>
        /// Display name captured when an edit starts, with null stored as empty, so CellEndEdit can
        /// tell whether anything changed; reset to null after each edit ends.
        /// </summary>
        private string editedCellGscDisplayNameOldValue;
        /// <summary>
        /// Tooltips read from the designer's column settings in the constructor, so
        /// CellToolTipTextNeeded can hand them out per cell.
        /// </summary>
        private string colActiveTooltip;
        private string colEditTooltip;
        private string colDeleteTooltip;

        private static readonly Image imgEdit = ImgResources.PencilTool_16x16;
        private static readonly Image imgDelete = ImgResources.delete_16x;

        public CredentialsGscPanel()
        {
            InitializeComponent();
            controller = new CredentialsGscPanelController(this);
            colActiveTooltip = colGscSelected.ToolTipText;
            colEditTooltip = colGscEdit.ToolTipText;
            colDeleteTooltip = colGscDelete.ToolTipText;
            // Without auto-generation the grid keeps only the five designer columns, three of
            // which bind to EMail, Selected and DisplayName; other token properties get no column.
            gridGsc.AutoGenerateColumns = false;

            colGscEdit.Image = imgEdit;
            colGscDelete.Image = imgDelete;

        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // In the designer there is no application state to read, so the controller is not
            // called.
            if (DesignMode) return;
            controller.OnLoad();
        }

        /// <summary>
        /// Called by the controller only when both the key holder and its token list are non-null.
        /// The layout suspension keeps the grid from laying out repeatedly while the rows are
        /// filled.
        /// </summary>
        public void BindData(ApiKeyHolder apiKeys)
        {
            bindingSource.DataSource = apiKeys.GscTokens;

            this.SuspendLayout();
            gridGsc.SuspendLayout();
            gridGsc.DataSource = bindingSource;
            gridGsc.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// While true, CellFormatting leaves every cell untouched; DeleteRow sets it only for the
        /// duration of the list removal.
        /// </summary>
        bool hackSkipFormatting = false;
        /// <summary>
        /// Shared blank 16x16 image shown in the Selected column for accounts that are not active.
        /// </summary>
        private static Image emptyImage = new Bitmap(16, 16);
        private static Image iconOK = ImgResources._109_AllAnnotations_Default_16x16_72;
        /// <summary>
        /// Replaces the Selected column's bound value with iconOK when the token is selected and
        /// emptyImage otherwise; header cells and rows not bound to a GscTokenHolder are left
        /// alone. Example: with two tokens where only the second is selected, the column shows
        /// blank, then the tick.
        /// </summary>
        private void gridGsc_CellFormatting(object sender,
        DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (hackSkipFormatting) return; // required for resolving image caching problems
            DataGridViewRow row = gridGsc.Rows[e.RowIndex];
            GscTokenHolder token = row.DataBoundItem as GscTokenHolder;
            if (token == null) return;
            if (e.ColumnIndex == colGscSelected.Index)
            {
                e.Value = token.Selected ? iconOK : emptyImage;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Clicks on the header row or row headers are ignored; only the edit and delete columns
        /// act, and other cells just select the row.
        /// </summary>
        private void gridGsc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex < 0)
            {
                return;
            }
            var isEditDisplayName = e.ColumnIndex == colGscEdit.Index;
            var isDelete = e.ColumnIndex == colGscDelete.Index;
            if (isEditDisplayName)
            {
                EditDisplayName(e);
            }
            else if (isDelete)
            {
                DeleteRow(e);
            }
        }

        /// <summary>
        /// Makes the clicked row's display-name cell current and starts an edit there, since the
        /// grid only edits programmatically. BeginEdit raises CellBeginEdit, which records
        /// editedCell, before the old name is stored here.
        /// </summary>
        private void EditDisplayName(DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = gridGsc.Rows[e.RowIndex];
            DataGridViewCell displayNameCell = row.Cells[colGscDisplayName.Index];
            GscTokenHolder gscTokenHolder = row.DataBoundItem as GscTokenHolder;
            string displayName = gscTokenHolder.DisplayName;
            gridGsc.CurrentCell = displayNameCell;
            gridGsc.BeginEdit(true);
            editedCellGscDisplayNameOldValue = displayName;
            if (editedCellGscDisplayNameOldValue == null)
            {
                editedCellGscDisplayNameOldValue = string.Empty;
            }
        }

        /// <summary>
        /// Asks for confirmation, with No as the default, and then removes the token from the list
        /// that is bound to the grid, so the row disappears. If the removed token was active and
        /// others remain, the first remaining one becomes active. For example, deleting the active
        /// first of three tokens makes the former second one active. When the list becomes empty,
        /// no token is active. The settings are then saved.
        /// </summary>
        private void DeleteRow(DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = gridGsc.Rows[e.RowIndex];
            if (row == null)
            {
                return;
            }
            GscTokenHolder gscTokenHolder = row.DataBoundItem as GscTokenHolder;
            if (gscTokenHolder == null)
            {
                return;
            }
            string message = string.Format(CultureInfo.CurrentCulture, Strings.OptionsConfirmGscAccountDeletion, gscTokenHolder.EMail);
            DialogResult dialogResult = DialogResult.None;
            // dialogResult starts as None and is set only inside the lambda, so anything other
            // than an explicit Yes stops the deletion.
            TheApp.Instance.ShowMessageBox(() => dialogResult = MessageBox.Show(this,
                message, Strings.MessageTitleWarning,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2
                ));
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }
            // Read before removal, because the choice of a new active token is made after the item
            // is gone.
            bool selected = gscTokenHolder.Selected;
            // IMPORTANT
            hackSkipFormatting = true;
            // The cast requires GscTokens to be a BindingList; it is the same list bound in
            // BindData, so removing from it also removes the grid row.
            BindingList<GscTokenHolder> list = (BindingList<GscTokenHolder>)TheApp.Instance.AppState.ApiKeys.GscTokens;
            list.Remove(gscTokenHolder);
            hackSkipFormatting = false;
            // END OF IMPORTANT - NECESSARY TO FORCE REFRESH OF CACHED IMAGE
            if (selected && list.Count > 0) TheApp.Instance.AppState.ApiKeys.SetSelectedToken(list[0]);
            TheApp.Instance.AppState.Save();
        }

        /// <summary>
        /// Same dialog as in DeleteRow, returning true only for Yes; exposed to the controller
        /// through the view interface.
        /// </summary>
        public bool ShowDeleteAccountConfirmation(string message, string title)
        {
            DialogResult dialogResult = DialogResult.None;
            TheApp.Instance.ShowMessageBox(() => dialogResult = MessageBox.Show(this,
                message, title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2
                ));
            if (dialogResult != DialogResult.Yes)
            {
                return false;
            }
            return true;
        }

        #region EditDisplayName
        /// <summary>
        /// Cell being edited, set in CellBeginEdit and cleared in CellEndEdit; CellValidating acts
        /// only while it is still the current cell.
        /// </summary>
        DataGridViewCell editedCell;

        private void gridGsc_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            editedCell = gridGsc.CurrentCell;
        }

        /// <summary>
        /// Escape is detected by reading the keyboard state at validation time. When it is pressed,
        /// CancelEdit restores the cell's original value, validation is cancelled, and the edit is
        /// ended.
        /// </summary>
        private void gridGsc_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (editedCell != null && editedCell == gridGsc.CurrentCell)
            {
                bool escapePressed = System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Escape);
                if (escapePressed)
                {
                    gridGsc.CancelEdit();
                    e.Cancel = true;
                    gridGsc.EndEdit();
                }
            }
        }

        /// <summary>
        /// editedCell is cleared first, so CellValidating stops acting even when this method
        /// returns early. The new name is read from the bound token rather than the cell and
        /// compared with the old one, case included. A null name counts as empty, and renaming
        /// "Main" to "main" saves.
        /// </summary>
        private void gridGsc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            editedCell = null;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex != colGscDisplayName.Index)
            {
                return;
            }
            DataGridViewRow row = gridGsc.Rows[e.RowIndex];
            if (row == null)
            {
                return;
            }
            var newDisplayName = (row.DataBoundItem as GscTokenHolder).DisplayName;
            if (newDisplayName == null)
            {
                newDisplayName = string.Empty;
            }
            if (string.Compare(editedCellGscDisplayNameOldValue, newDisplayName, System.StringComparison.Ordinal) != 0)
            {
                TheApp.Instance.AppState.Save();
            }
            editedCellGscDisplayNameOldValue = null;
        }
        #endregion

        /// <summary>
        /// Runs the sign-in with this panel as owner; a null token means nothing was added,
        /// otherwise the grid is repainted to show the new account.
        /// </summary>
        private void lnkAddAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var gscToken = GOAuthHelper.GetGwtAccessToken(this, true);
            if (gscToken == null)
            {
                return;
            }
            gridGsc.Refresh();
        }

        /// <summary>
        /// Lets the controller repaint the grid after changing token state, such as the active
        /// account.
        /// </summary>
        public void RefreshGrid()
        {
            gridGsc.Refresh();
        }

        #region menu
        private void miSetAsActive_Click(object sender, System.EventArgs e)
        {
            controller.SetAsActive();
        }

        /// <summary>
        /// Returns null when there is no current row or the row is not bound to a token.
        /// </summary>
        public GscTokenHolder GetSelectedItem()
        {
            if (gridGsc.CurrentRow == null) return null;
            GscTokenHolder item = gridGsc.CurrentRow.DataBoundItem as GscTokenHolder;
            return item;
        }

        /// <summary>
        /// Rows[index] throws on an out-of-range index, so callers must pass a valid row index.
        /// </summary>
        public GscTokenHolder GetItemAt(int index)
        {
            var row = gridGsc.Rows[index];
            if (row == null)
            {
                return null;
            }
            GscTokenHolder gscTokenHolder = row.DataBoundItem as GscTokenHolder;
            if (gscTokenHolder == null)
            {
                return null;
            }
            return gscTokenHolder;
        }

        /// <summary>
        /// Only right-clicks on data cells open the menu; header clicks and other buttons are
        /// ignored.
        /// </summary>
        private void gridGsc_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Right) SetCellContextMenu(e, gridGsc, contextMenuStrip);
        }

        /// <summary>
        /// The clicked cell is made current first, so GetSelectedItem returns the right-clicked row
        /// even when no menu is shown. Only data-bound columns open the menu, not the edit and
        /// delete columns. The menu opens at the mouse position, offset from the cell's rectangle
        /// into grid coordinates.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e,
            DataGridView grid, System.Windows.Forms.ContextMenuStrip contextMenu)
        {
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;
            GscTokenHolder tok = grid.Rows[e.RowIndex].DataBoundItem as GscTokenHolder;
            if (tok == null) return;
            var items = ChoseMenuItemsForItem(tok);
            if (items.Count == 0) return;
            SiteTree.SetMenuItemsVisibility(contextMenu, items);
            Rectangle rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new Point(rect.Left + e.X, rect.Top + e.Y)); // better positioning
        }

        /// <summary>
        /// Set as active is always listed, but it is disabled when the token is already the active
        /// one.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> ChoseMenuItemsForItem(ObjectModel.GscTokenHolder tok)
        {
            var result = new System.Collections.Generic.List<ToolStripItem>();
            result.Add(miSetAsActive);
            miSetAsActive.Enabled = !tok.Selected;
            return result;
        }
        #endregion

        /// <summary>
        /// The header row gets no tooltip, and the Selected column shows its tooltip only on the
        /// active token. The edit and delete columns always show theirs, and other columns keep the
        /// grid's default.
        /// </summary>
        private void gridGsc_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                e.ToolTipText = string.Empty;
            }
            else if (e.ColumnIndex == colGscSelected.Index)
            {
                GscTokenHolder token = null;
                // If the row lookup throws IndexOutOfRangeException, token stays null and the
                // tooltip ends up empty.
                try
                {
                    token = gridGsc.Rows[e.RowIndex].DataBoundItem as GscTokenHolder;
                }
                catch (System.IndexOutOfRangeException)
                {
                    e.ToolTipText = string.Empty;
                }
                if (token == null) e.ToolTipText = string.Empty;
                else e.ToolTipText = token.Selected ? colActiveTooltip : string.Empty;
            }
            else if (e.ColumnIndex == colGscEdit.Index)
            {
                e.ToolTipText = colEditTooltip;
            }
            else if (e.ColumnIndex == colGscDelete.Index)
            {
                e.ToolTipText = colDeleteTooltip;
            }
        }
    }
}
