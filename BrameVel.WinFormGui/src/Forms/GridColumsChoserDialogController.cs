/*
 * Backs a column chooser dialog that works directly on a live grid. The constructor records the
 * visibility of each column before binding the view to the grid. DoUndo replays that record and
 * then notifies the grid. IsItemPseudoReadOnly flags columns the grid lists as mandatory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public class GridColumsChoserDialogController: IController
    {
        IGridColumsChoserDialogView view;
        IDataGridViewExView colGrid;
        /// <summary>
        /// Visibility of each column as it was when the dialog opened; DoUndo rolls back to it.
        /// </summary>
        List<ColumnState> prevState;
        public class ColumnState
        {
            public DataGridViewColumn Column
            {
                get;
                set;
            }
            public bool OldVisible
            {
                get;
                set;
            }
        }


        public GridColumsChoserDialogController(IGridColumsChoserDialogView view, IDataGridViewExView colGrid)
        {
            this.view = view;
            view.Controller = this;            
            this.colGrid = colGrid;
            // Enumerating Columns needs the concrete DataGridView. The record is taken before
            // BindSource, so it holds the state from before the dialog changed anything.
            if (colGrid is DataGridView)
            {
                prevState = new List<ColumnState>(((DataGridView)this.colGrid).Columns.Count);
                foreach (DataGridViewColumn c in ((DataGridView)this.colGrid).Columns)
                {
                    prevState.Add(new ColumnState() { Column = c, OldVisible = c.Visible } );
                }
            }
            this.view.BindSource(this.colGrid);
        }

        public bool IsItemPseudoReadOnly(DataGridViewColumn col)
        {
            // Matches by reference, so only the same column instance counts. A null
            // MandatoryColumns list means no column is mandatory.
            bool res = colGrid.MandatoryColumns != null && colGrid.MandatoryColumns.Exists(x => x == (object)col);
            return res;
        }

        public void FireColumnVisibilityChanged()
        {
            colGrid.FireColumnVisibilityChanged();
        }
        public void DoUndo()
        {
            foreach (ColumnState c in prevState)
            {
                c.Column.Visible = c.OldVisible;
            }
            // The grid is notified once, after every column has been restored.
            colGrid.FireColumnVisibilityChanged();
        }
        public void DoRestoreDefaults()
        {
        }

        public IView View
        {
            get { return view; }
        }
    }
}
