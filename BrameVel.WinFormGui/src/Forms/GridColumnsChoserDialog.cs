/*
 * Lets the user show or hide another grid's columns by binding a small grid directly to that
 * grid's Columns collection, one row per column, with check boxes on Visible. Because the rows are
 * the live column objects, every toggle takes effect immediately. The controller snapshots each
 * column's visibility when it is built, so Undo can restore it. The controller also reports
 * mandatory columns, which are greyed and cannot be toggled. The controller's constructor gives
 * the view its controller before binding, and the cell handlers depend on that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    public class GridColumsChoserDialog : Form, IGridColumsChoserDialogView
    {
        #region [ Constructor Code ]

        /// <summary>
        /// With auto-generation off, only the three designer columns appear, bound to Visible,
        /// HeaderText and TooltipText.
        /// </summary>
        public GridColumsChoserDialog()
        {
            this.InitializeComponent();
            this.dataGrid.AutoGenerateColumns = false;
            this.Icon = BrameVel.WinFormGui.Properties.Resources.TableHS_icon;
            this.dataGrid.CellContentClick += this.dataGrid_CellContentClick;
            this.dataGrid.CellDoubleClick += this.dataGrid_CellDoubleClick;
            this.dataGrid.CellFormatting += this.dataGrid_CellFormatting;
        }
        #endregion

        #region IGridColumsChoserDialogView Members

        public void BindSource(IDataGridViewExView colGrid)
        {
            // The grid must really be a DataGridView or the cast throws; binding to its Columns
            // means edits here change the target columns directly.
            this.dataGrid.DataSource = ((System.Windows.Forms.DataGridView)colGrid).Columns;
        }
        #endregion

        /// <summary>
        /// Negative indices are header cells, which have no bound column; rows for mandatory
        /// columns are drawn grey.
        /// </summary>
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex <0)
                return;
            var vColumn = this.dataGrid.Rows[e.RowIndex].DataBoundItem as DataGridViewColumn;
            if (vColumn == null)
                return;
            bool vIsPseudoReadOnly =this.controller.IsItemPseudoReadOnly(vColumn);
            if (vIsPseudoReadOnly)
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Commits any pending edit so a double-click does not leave a cell half-edited.
        /// </summary>
        private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGrid.EndEdit();
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           this.HandleClicks(e);
        }

        /// <summary>
        /// Acts only on a check-box cell in the Visible column; it reads CurrentCell and
        /// CurrentRow, which the click has already moved to the clicked cell.
        /// </summary>
        private void HandleClicks(DataGridViewCellEventArgs e)
        {
            var vCheckBoxCell = this.dataGrid.CurrentCell as DataGridViewCheckBoxCell;
            if (vCheckBoxCell == null || e.ColumnIndex != this.colVisible.Index)
                return;
            var vColumn = this.dataGrid.CurrentRow.DataBoundItem as DataGridViewColumn;
            bool vIsPseudoReadOnly = this.controller.IsItemPseudoReadOnly(vColumn);
            if (!vIsPseudoReadOnly)
            {
                // A null value counts as unchecked, so null becomes true and true becomes false.
                vCheckBoxCell.Value = !(vCheckBoxCell.Value != null && (bool)vCheckBoxCell.Value);
                // Refreshing, marking the cell dirty and ending the edit push the new value into
                // the bound column's Visible before the target grid is told. Mono's check-box cell
                // has no editing control to refresh (RefreshEdit throws); its click has already
                // toggled the edited value, which ending the edit commits.
                if (Type.GetType("Mono.Runtime") == null) this.dataGrid.RefreshEdit();
                this.dataGrid.NotifyCurrentCellDirty(true);
                this.dataGrid.EndEdit();
                this.controller.FireColumnVisibilityChanged();
            }
            else
            {
                // Mandatory columns keep their state; cancelling drops any edit the click started.
                this.dataGrid.CancelEdit();
            }
        }
        private void btnUndo_Click(object sender, EventArgs e)
        {
            this.controller.DoUndo();
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            this.controller.DoRestoreDefaults();
        }

        #region [ IView ]

        /// <summary>
        /// Set through Controller by the controller's constructor; the setter throws if given any
        /// other IController type.
        /// </summary>
        private GridColumsChoserDialogController controller;
        public IController Controller
        {
            get
            {
                return this.controller;
            }
            set
            {
                this.controller = (GridColumsChoserDialogController)value;
            }
        }
        #endregion

        #region [ Designer Code ]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridColumsChoserDialog));
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.colVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnRestoreDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVisible,
            this.colText,
            this.colDescription});
            this.dataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            // 
            // colVisible
            // 
            this.colVisible.DataPropertyName = "Visible";
            resources.ApplyResources(this.colVisible, "colVisible");
            this.colVisible.Name = "colVisible";
            // 
            // colText
            // 
            this.colText.DataPropertyName = "HeaderText";
            resources.ApplyResources(this.colText, "colText");
            this.colText.Name = "colText";
            this.colText.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.DataPropertyName = "TooltipText";
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnUndo
            // 
            resources.ApplyResources(this.btnUndo, "btnUndo");
            this.btnUndo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRestoreDefaults
            // 
            resources.ApplyResources(this.btnRestoreDefaults, "btnRestoreDefaults");
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.UseVisualStyleBackColor = true;
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // GridColumsChoserDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnUndo;
            this.Controls.Add(this.btnRestoreDefaults);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridColumsChoserDialog";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Button btnRestoreDefaults;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }

    /// <summary>
    /// Holds the target grid and a visibility snapshot taken at construction; because the dialog
    /// edits the columns live, Undo is the only way back to that state.
    /// </summary>
    public class GridColumsChoserDialogController : IController
	{
        private IGridColumsChoserDialogView view;
        private BrameVel.WinFormGui.Controls.IDataGridViewExView colGrid;

		#region [ Constructor Code ]
		public GridColumsChoserDialogController(IGridColumsChoserDialogView view, BrameVel.WinFormGui.Controls.IDataGridViewExView colGrid)
		{
			this.view = view;
            view.Controller = this;
			this.colGrid = colGrid;
            // The snapshot is taken only when the target grid is a DataGridView.
            if (colGrid is DataGridView)
            {
                this.prevState = new List<ColumnState>(((DataGridView)colGrid).Columns.Count);
                foreach (DataGridViewColumn vColumn in ((DataGridView)this.colGrid).Columns)
                {
                    prevState.Add(new ColumnState { Column = vColumn, OldVisible = vColumn.Visible });
                }
            }
			// Binds last, after the view already has its controller, which its cell handlers call.
			this.view.BindSource(this.colGrid);
		}

        public bool IsItemPseudoReadOnly(DataGridViewColumn col)
        {
            // A null mandatory list means no column is protected; matching compares column
            // references.
            bool vPseudoReadOnly = this.colGrid.MandatoryColumns != null &&  colGrid.MandatoryColumns.Exists(x => x == col);
            return vPseudoReadOnly;
        }

        public void FireColumnVisibilityChanged()
        {
            this.colGrid.FireColumnVisibilityChanged();
        }

        private List<ColumnState> prevState;

        public class ColumnState
        {
            public DataGridViewColumn Column { get; set; }
            public bool OldVisible { get; set; }
        }
        /// <summary>
        /// Restores every snapshotted column and then notifies the target grid once, not per
        /// column.
        /// </summary>
        public void DoUndo()
        {
            foreach (ColumnState vState in this.prevState)
            {
                vState.Column.Visible= vState.OldVisible;
            }
            this.colGrid.FireColumnVisibilityChanged();
        }

        public void DoRestoreDefaults()
        {
        }
        #endregion

        #region [ IController ]
        public IView View
        {
            get
            {
                return this.view;
            }
        }
        #endregion
    }
}
