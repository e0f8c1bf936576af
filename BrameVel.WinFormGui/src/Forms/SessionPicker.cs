/*
 * Lists saved crawl sessions in a grid and lets the user pick one, while refusing any session
 * whose StillRunning or BeingSaved flag is set. The grid is bound to the controller's
 * SessionsList, so SetControl must run before PopulateGrid. Every way of choosing a row checks the
 * same two flags: RowEnter enables or disables OK, a double-click closes with OK only for allowed
 * rows, and formatting, tooltips and the cursor mark blocked rows. SelectedSession then reads
 * whichever row is current when the dialog closes.
 */
namespace BrameVel.WinFormGui.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BrameVel.Spider.DB.Entities;
    using System.Drawing;
    using BrameVel.WinFormGui.Resources;

    public partial class SessionPicker : Form, ISessionPickerView
    {
        /// <summary>
        /// Set only through SetControl; PopulateGrid dereferences it, so it must be assigned first.
        /// </summary>
        private SessionPickerController controller;

        public SessionPicker()
        {
            this.InitializeComponent();

            this.grid.AutoGenerateColumns = false;
            // These three columns are handed to the grid as its mandatory columns.
            this.grid.MandatoryColumns = new List<object>() { this.colID, this.colSessionName, this.colBaseUri };

            this.Icon = BrameVel.WinFormGui.Images.ImgResources.BrameVelChameleon;
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Binds the controller's list, not the argument. OK starts enabled whenever the grid has a
        /// current row after binding whose session is neither running nor being saved; RowEnter
        /// narrows this once a row is entered.
        /// </summary>
        public void PopulateGrid(List<CrawlingSession> sessionsList)
        {
            grid.SortableBind<CrawlingSession>(this.controller.SessionsList, null);

            var currentSession = this.grid.CurrentRow == null ? null : this.grid.CurrentRow.DataBoundItem as CrawlingSession;
            this.btnOK.Enabled = this.grid.CurrentRow != null
                && (currentSession == null || (!currentSession.StillRunning && !currentSession.BeingSaved));
        }

        private void grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            // A negative index means no data row, so there is nothing to accept.
            if (e.RowIndex < 0)
            {
                this.btnOK.Enabled = false;
            }
            else
            {
                var selectedItem = grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;
                // OK is allowed only when the session is neither running nor being saved.
                this.btnOK.Enabled = !selectedItem.StillRunning && !selectedItem.BeingSaved;
            }
            
        }

		/// <summary>
		/// Returns null when the grid has no current row; otherwise the bound session of that row.
		/// </summary>
		public CrawlingSession SelectedSession
		{
			get
			{
				if (this.grid.CurrentRow == null)
					return null;

				return (CrawlingSession)this.grid.CurrentRow.DataBoundItem;
			}
		}

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row give a negative index and are ignored.
            if (e.RowIndex < 0)
                return;

            var selectedItem = grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;
            // Blocked sessions are ignored here, so double-clicking cannot bypass the disabled OK
            // button.
            if (selectedItem.StillRunning || selectedItem.BeingSaved)
            {
                
                return;
            }

            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // By default the grid uses Return to move to the next row. Suppressing the key and
            // passing it to ProcessDialogKey lets the form treat it as a dialog key, which targets
            // the AcceptButton, btnOK.
            if(e.KeyCode==Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.ProcessDialogKey(e.KeyData);
            }
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells are formatted with row index -1 and have no bound session.
            if (e.RowIndex == -1)
                return;

            var row = grid.Rows[e.RowIndex];
            CrawlingSession selectedSession;
            try
            {
                selectedSession = row.DataBoundItem as CrawlingSession;
            }
            catch (IndexOutOfRangeException)
            {
                // occurs when last row being deleted
                return;
            }

            // Rows without a bound session keep the default style.
            if (selectedSession == null)
            {
                return;
            }
            else if (selectedSession.StillRunning || selectedSession.BeingSaved)
            {
                // Only blocked rows are greyed; all other rows keep the cell style they were
                // given.
                e.CellStyle.BackColor = Color.LightGray;

                return;
            }
        }

        private void grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Header cells and row headers get no tooltip.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                e.ToolTipText = String.Empty;
                return;
                
            }

            var row = grid.Rows[e.RowIndex];
            var selectedSession = row.DataBoundItem as CrawlingSession;

            if (selectedSession == null)
            {
                e.ToolTipText = String.Empty;
                return;
            }
            else if (selectedSession.StillRunning)
            {
                e.ToolTipText = Strings.SessionStillRunning;
                return;
            }
            else if (selectedSession.BeingSaved)
            {
                e.ToolTipText = Strings.SessionBeingSaved;
                return;
            }

            e.ToolTipText = String.Empty;
        }
        
        private void grid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Mouse events can still arrive while the form or grid is being torn down; setting the
            // cursor then is skipped.
            if (this.Disposing || grid.Disposing || this.IsDisposed || grid.IsDisposed)
                return;

            if (e.RowIndex < 0)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            
            var session = grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;
            if (session.StillRunning || session.BeingSaved)
            {
                // The No cursor signals that this row cannot be chosen, matching the grey
                // background and disabled OK.
                this.Cursor = Cursors.No;
            }
            else
            {
                this.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Leaving a cell restores the default cursor; moving onto another cell sets it again in
        /// CellMouseMove.
        /// </summary>
        private void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this.Disposing || grid.Disposing || this.IsDisposed || grid.IsDisposed)
                return;

            this.Cursor = Cursors.Default;
        }

        public void SetControl(SessionPickerController control)
        {
            this.controller = control;
        }
    }
}
