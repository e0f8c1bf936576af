/*
 * Shows the recent projects in a grid and hands user actions to a
 * RecentProjectsGridViewController. The controller calls back through the IRecentProjectsGridView
 * members to bind data, select rows, start edits and ask questions. Clicks and double clicks pass
 * row and column indexes to the controller, which maps the column to an operation through
 * GetProjectOperation. Because edit mode is programmatic, a rename can only start through
 * StartEditCell. CellValidating asks the controller to check the new name, marks the cell and
 * stores errorRect, which CellPainting and MouseHover then use until CellEndEdit clears it.
 * CellFormatting greys out the row of the app's last project and gives it disabled icons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
	/// <summary>
	/// A view to show, open, delete and so on the recent projects.
	/// </summary>
	internal class RecentProjectsGridView : UserControl, IRecentProjectsGridView
	{
		/// <summary>
		/// Created in the constructor with this view; most grid handlers check its ProcessEvents
		/// flag before doing anything.
		/// </summary>
		private readonly RecentProjectsGridViewController controller;
		/// <summary>
		/// Display rectangle of the name cell that failed validation, shrunk by one pixel each way;
		/// Rectangle.Empty means no error is showing, and CellEndEdit resets it to that.
		/// </summary>
		private Rectangle errorRect;
		private DataGridViewEx gridRecentProjects;
		private DataGridViewTextBoxColumn colProjectName;
		private DataGridViewTextBoxColumn colLastModified;
		private DataGridViewImageColumn colRename;
		private DataGridViewImageColumn colOpen;
		private DataGridViewImageColumn colDelete;
		/// <summary>
		/// Shows a failed cell's error text for 3000 ms when the pointer rests on the error area.
		/// </summary>
		private ToolTip cellErrorTooltip;
		/// <summary>
		/// True only while StartEditCell begins an edit, the one edit that Mono's grid is let begin.
		/// </summary>
		private bool startingEdit;
		
		public RecentProjectsGridView()
		{
			// Must run first, because every grid and column field used below is created here.
			this.InitializeComponent();
			
			// Instantiate the controller
			controller = new RecentProjectsGridViewController(this);

			//Are we in designe mode?
			bool designmode = this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
			// DesignMode is always false inside a constructor, so LicenseManager.UsageMode is what
			// detects the designer here.
			this.controller.Init(designmode);

			this.gridRecentProjects.CellPainting += this.gridRecentProjects_CellPainting;
			this.gridRecentProjects.MouseHover += this.gridRecentProjects_MouseHover;
			// Mono's grid begins an edit on a click on the current cell whatever its EditMode.
			if (Type.GetType("Mono.Runtime") != null) this.gridRecentProjects.CellBeginEdit += (sender, e) => e.Cancel = !this.startingEdit;
			// Mono's grid ends an edit cancelled by Escape with no CellEndEdit, only the editing control's removal.
			if (Type.GetType("Mono.Runtime") != null) this.gridRecentProjects.ControlRemoved += (sender, e) => { if (!this.gridRecentProjects.IsCurrentCellInEditMode) this.gridRecentProjects_CellEndEdit(sender, new DataGridViewCellEventArgs(this.gridRecentProjects.CurrentCellAddress.X, this.gridRecentProjects.CurrentCellAddress.Y)); };

			// Initialize tags
			this.colProjectName.Tag = "StartPage_Projects_colProjectName";
			this.colLastModified.Tag = "StartPage_Projects_colLastModified";
			this.colRename.Tag = "StartPage_Projects_colRename";
			this.colOpen.Tag = "StartPage_Projects_colOpen";
			this.colDelete.Tag = "StartPage_Projects_colDelete";
		}

		/// <summary>
		/// Shows a tooltip only while a validation error is active, that is, while errorRect is not
		/// Rectangle.Empty.
		/// </summary>
		private void gridRecentProjects_MouseHover(object sender, EventArgs e)
		{
			if (this.errorRect != Rectangle.Empty)
			{
				Point location = this.PointToClient(Cursor.Position);
				// The cursor point is shifted 20 left and 5 up before the test, so a cursor at
				// (120, 45) is tested as (100, 40).
				if (this.errorRect.Contains(location.X - 20, location.Y - 5)) //compensate my panel
				{
					DataGridViewCell currentCell = this.gridRecentProjects.CurrentCell;
					// The tooltip is anchored to the editing control, so it appears next to the
					// text box the user is typing in.
					if (!string.IsNullOrEmpty(currentCell.ErrorText))
						this.cellErrorTooltip.Show(currentCell.ErrorText, this.gridRecentProjects.EditingControl, 3000);
				}
			}
		}

		#region IRecentProjectsGridView interface members
		void IRecentProjectsGridView.ShowErrorMessageBox(string title, string message)
		{
			// Alway show any error message on the app's current form,
			// because 'this' form may not have an owner, if the host form is STA MTA bridge form.
			TheApp.Instance.ShowMessageBox(
				() => MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error));
		}

		/// <summary>
		/// Returns true only for a Yes answer, and the dialog defaults to No. If the lambda has not
		/// run when ShowMessageBox returns, dialogResult stays None and the answer counts as No.
		/// </summary>
		bool IRecentProjectsGridView.AskDeletionConfirmation(string title, string message)
		{
			// Alway show any error message on the app's current form,
			// because 'this' form may not have an owner, if the host form is STA MTA bridge form.
			DialogResult dialogResult = DialogResult.None;
			TheApp.Instance.ShowMessageBox(
				() => dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2));
			return (dialogResult == DialogResult.Yes);
		}

		/// <summary>
		/// Passes the row's bound item to the controller, or null if that item is not a Project.
		/// </summary>
		private bool LoadProject(DataGridViewCellEventArgs e)
		{
			Project project = gridRecentProjects.Rows[e.RowIndex].DataBoundItem as Project;
			return this.controller.LoadProject(project);
		}

		internal void LoadProjectsGroup()
		{
			controller.LoadProjectsGroup();
		}

		/// <summary>
		/// Binds the specified projects to the recent projects view.
		/// </summary>
		void IRecentProjectsGridView.BindProjects(ProjectCollection projects)
		{
			this.gridRecentProjects.DataSource = projects;
		}

		/// <summary>
		/// Gets displayed index of first visible column.
		/// </summary>
		int IRecentProjectsGridView.GetFirstColumnIndex()
		{
			// Returns the column's position in the Columns collection, which can differ from its
			// DisplayIndex if columns are reordered.
			// Mono's GetFirstColumn finds no column: the first visible one in display order is taken here.
			return gridRecentProjects.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).First().Index;
		}

		/// <summary>
		/// Gets the number of rows in the grid view.
		/// </summary>
		int IRecentProjectsGridView.GetRowsCount()
		{
			return gridRecentProjects.Rows.Count;
		}

		/// <summary>
		/// Gets the project at the specified view row.
		/// </summary>
		Project IRecentProjectsGridView.GetProjectAtRow(int idx)
		{
			return this.gridRecentProjects.Rows[idx].DataBoundItem as Project;
		}

		/// <summary>
		/// Clears the rows selection.
		/// </summary>
		void IRecentProjectsGridView.ClearRowsSelection()
		{
			gridRecentProjects.ClearSelection();
		}

		/// <summary>
		/// Selects a grid row and a cell in that row.
		/// </summary>
		void IRecentProjectsGridView.SelectRowAndCell(int rowIndex, int cellIndex)
		{
			DataGridViewRow row = gridRecentProjects.Rows[rowIndex];
			row.Selected = true;
			// The row is selected first and then the cell is made current, so the controller's
			// chosen cell gets keyboard focus inside the selected row.
			gridRecentProjects.CurrentCell = row.Cells[cellIndex];
		}

		/// <summary>
		/// Gets the current project operation.
		/// depending on the column index, clicked by the user.
		/// </summary>
		RecentProjectsGridViewController.ProjectOperation IRecentProjectsGridView.GetProjectOperation(int colIndex)
		{
			// Any other column, including the name and last-modified columns, gives Nop.
			if (colIndex == colOpen.Index)
				return RecentProjectsGridViewController.ProjectOperation.Open;

			else if (colIndex == colRename.Index)
				return RecentProjectsGridViewController.ProjectOperation.Rename;

			else if (colIndex == colDelete.Index)
				return RecentProjectsGridViewController.ProjectOperation.Delete;
			
			return RecentProjectsGridViewController.ProjectOperation.Nop;
		}
		#endregion

		#region gridRecentProjects event handlers
		private void gridRecentProjects_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			controller.gridRecentProjects_CellClick(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>
		/// Gets displayed index of the project name column.
		/// </summary>
		int IRecentProjectsGridView.GetNameColumnIndex()
		{
			return this.colProjectName.Index;
		}

		/// <summary>
		/// Forces the grid to start editing a cell.
		/// </summary>
		void IRecentProjectsGridView.StartEditCell(int rowIndex, int cellIndex)
		{
			DataGridViewRow row = gridRecentProjects.Rows[rowIndex];
			DataGridViewCell cell = row.Cells[cellIndex];
			gridRecentProjects.CurrentCell = cell;
			// Needed because EditMode is EditProgrammatically, so cells never enter edit mode on
			// their own; passing true selects the whole text.
			this.startingEdit = true;
			gridRecentProjects.BeginEdit(true);
			this.startingEdit = false;
		}

		private void gridRecentProjects_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (!this.controller.ProcessEvents)
				return;

			// Negative indexes mean header cells, which have no bound project.
			if (e.RowIndex < 0)
				return;

			if (e.ColumnIndex < 0)
				return;

			DataGridViewRow row = this.gridRecentProjects.Rows[e.RowIndex];
			if (row == null)
				return; // Cell formatting occurs when rows are added prior to initial sort!!?

			Project project = null;
			try
			{
				project = row.DataBoundItem as Project;
			}
			catch (IndexOutOfRangeException)
			{
				// Unknown sorting bug when sorting rows, result in recoverable index out of range
				// exceptions.
			}
			if (project == null)
				return;

			// The current project is found by comparing names with LastProject, ignoring case.
			// When there is no last project, no row is restyled.
			string lastProject = TheApp.Instance.AppState.LastProject;
			if (lastProject == null || lastProject.Trim().Length == 0)
				return;

			// Check if this is the current project.
			if (string.Compare(lastProject, project.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				// Set the colors for the current project's row.
				row.DefaultCellStyle.BackColor = Color.LightGray;
				row.DefaultCellStyle.ForeColor = SystemColors.ControlText;
				// The selection colors equal the normal colors, so selecting the current project's
				// row shows no highlight.
				row.DefaultCellStyle.SelectionBackColor = Color.LightGray;
				row.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;

				// Set the disabled icons for this row.
				if (e.ColumnIndex == this.colOpen.Index)
				{
					// e.Value overrides the column's default image only for this cell. Only one of
					// the three column checks can match a given cell.
					e.Value = ImgResources.Open_6529_Disabled;
				}
				if (e.ColumnIndex == this.colDelete.Index)
				{
					e.Value = ImgResources.delete_16x_Disabled;
				}
				if (e.ColumnIndex == this.colRename.Index)
				{
					e.Value = ImgResources.PencilTool_16x16_Disabled;
				}
			}
			else
			{
				// Set the default colors for this project's row.
				row.DefaultCellStyle.BackColor = Color.White;
				// Rows that are not current are reset each time, because row styles persist and a
				// row that was current earlier would otherwise stay grey.
				row.DefaultCellStyle.ForeColor = SystemColors.ControlText;
				row.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
				row.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;

				// Set the default icons for this row.
				if (e.ColumnIndex == this.colOpen.Index)
				{
					e.Value = ImgResources.Open_6529;
				}
				if (e.ColumnIndex == this.colDelete.Index)
				{
					e.Value = ImgResources.delete_16x;
				}
				if (e.ColumnIndex == this.colRename.Index)
				{
					e.Value = ImgResources.PencilTool_16x16;
				}
			}
		}

		/// <summary>
		/// Paints only while the current cell holds unsaved edits and this cell has error text. It
		/// blanks errorRect, draws just the error icon and sets Handled, so default painting is
		/// skipped for that cell.
		/// </summary>
		private void gridRecentProjects_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (this.gridRecentProjects.IsCurrentCellDirty)
			{
				if (!String.IsNullOrEmpty(e.ErrorText))
				{
					e.Graphics.FillRectangle(SystemBrushes.Window, this.errorRect);
					var gc = e.Graphics.BeginContainer();
					// Moves the icon 18 pixels right, matching the right padding reserved in
					// CellValidating.
					e.Graphics.TranslateTransform(18, 0);
					e.Paint(ClientRectangle, DataGridViewPaintParts.ErrorIcon);
					e.Graphics.EndContainer(gc);
					e.Handled = true;
				}
			}
		}

		private void gridRecentProjects_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (!this.controller.ProcessEvents)
				return;

			// Only the name column is checked, and only during an edit started through
			// StartEditCell.
			if (!this.gridRecentProjects.IsCurrentCellInEditMode)
			{
				return;
			}
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			if (e.ColumnIndex != this.colProjectName.Index)
			{
				return;
			}
			DataGridViewRow row = this.gridRecentProjects.Rows[e.RowIndex];
			if (row == null)
			{
				return;
			}
			DataGridViewCell cell = row.Cells[this.colProjectName.Index];
			// FormattedValue holds the text the user typed, before it is committed to the Project.
			var formattedValue = e.FormattedValue.ToString();
			string message;
			if (!this.controller.IsProjectNameValid(formattedValue, out message))
			{
				cell.ErrorText = message;
				// Tag keeps the original padding the first time validation fails, so repeated
				// failures do not overwrite it. CellEndEdit restores it and sets Tag back to null.
				if (cell.Tag == null)
				{
					cell.Tag = cell.Style.Padding;
					cell.Style.Padding = new Padding(0, 0, 18, 0);
				}
				// The rectangle covers only the visible part of the cell. For example, a 200x22
				// cell becomes 199x21; cells of 1 pixel or less in either direction keep their
				// size.
				this.errorRect = this.gridRecentProjects.GetCellDisplayRectangle(this.colProjectName.Index, e.RowIndex, true);
				if (errorRect.Height > 1 && errorRect.Width > 1)
				{
					errorRect.Height -= 1;
					errorRect.Width -= 1;
				}
				// Cancelling keeps the editor open, so an invalid name can't be committed.
				e.Cancel = true;
			}
			else
			{
				cell.ErrorText = string.Empty;
				if (cell.Tag != null)
				{
					cell.Style.Padding = (Padding)cell.Tag;
					cell.Tag = null;
				}
			}
		}

		private void gridRecentProjects_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!this.controller.ProcessEvents)
				return;

			// Pointer events can still arrive during teardown, so nothing is touched once either
			// control is disposing or disposed.
			if (this.Disposing || this.gridRecentProjects.Disposing)
			{
				return;
			}

			if (this.IsDisposed || this.gridRecentProjects.IsDisposed)
			{
				return;
			}

			// On the action columns, the cursor is a hand for ordinary projects and No for the
			// controller's current project, compared by reference. On the other columns and the
			// header row, it is the default cursor.
			if ((e.ColumnIndex == this.colOpen.Index || e.ColumnIndex == this.colRename.Index || e.ColumnIndex == this.colDelete.Index)
				&& e.RowIndex > -1)
			{
				Project project = ((IRecentProjectsGridView)this).GetProjectAtRow(e.RowIndex);
				if (project != this.controller.CurrentProject)
				{
					this.Cursor = Cursors.Hand;
				}
				else
				{
					this.Cursor = Cursors.No;
				}
			}
			else
				this.Cursor = Cursors.Default;
		}

		private void gridRecentProjects_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (!this.controller.ProcessEvents)
				return;

			if (this.Disposing || this.gridRecentProjects.Disposing)
			{
				return;
			}

			if (this.IsDisposed || this.gridRecentProjects.IsDisposed)
			{
				return;
			}

			this.Cursor = Cursors.Default;
		}

		private void gridRecentProjects_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			// Header cells get no tooltip.
			if (e.RowIndex < 0)
			{
				e.ToolTipText = string.Empty;
			}
			else if (e.ColumnIndex == this.colOpen.Index)
			{
				e.ToolTipText = Strings.ColOpenTooltipText;
			}
			else if (e.ColumnIndex == this.colRename.Index)
			{
				e.ToolTipText = Strings.ColRenameToolTipText;
			}
			else if (e.ColumnIndex == this.colDelete.Index)
			{
				e.ToolTipText = Strings.ColDeleteTooltipText;
			}
			else if (e.ColumnIndex == this.colProjectName.Index)
			{
				Project project = null;
				try
				{
					project = this.gridRecentProjects.Rows[e.RowIndex].DataBoundItem as Project;
				}
				catch (IndexOutOfRangeException)
				{
					// Unknown sorting bug when sorting rows, result in recoverable index out of range
					// exceptions.
				}
				// The name tooltip shows the full name, which can be cut off in a narrow column.
				e.ToolTipText = project == null ? string.Empty : project.Name;
			}
			else
			{
				e.ToolTipText = string.Empty;
			}
		}

		private void gridRecentProjects_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			if (this.gridRecentProjects == null || this.gridRecentProjects.IsDisposed)
			{
				return;
			}
			DataGridViewRow row = this.gridRecentProjects.Rows[e.RowIndex];
			if (row == null)
			{
				return;
			}
			DataGridViewCell cell = row.Cells[e.ColumnIndex];
			// Error text here means CellValidating stored the original padding in Tag, so the cast
			// back to Padding relies on that order.
			if (!string.IsNullOrEmpty(cell.ErrorText))
			{
				cell.ErrorText = string.Empty;
				cell.Style.Padding = (Padding)cell.Tag;
				cell.Tag = null;
			}
			// The error state is cleared whether or not the cell had an error, and then the
			// controller is told the edit is over.
			this.errorRect = Rectangle.Empty;
			cell.ErrorText = string.Empty;
			row.ErrorText = string.Empty;
			this.controller.EndEditCell();
		}

		private void gridRecentProjects_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Only ProjectHandlingException is shown to the user; other data errors cause no
			// message.
			ProjectHandlingException phe = e.Exception as ProjectHandlingException;
			if (phe != null)
			{
				TheApp.Instance.ShowMessageBox(
					() => MessageBox.Show(this, phe.Message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error));
			}
		}

		private void gridRecentProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			controller.gridRecentProjects_CellDoubleClick(e.RowIndex, e.ColumnIndex);
		}
		#endregion

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dispose of components' container if we have one.
				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				// Unregister events from the controller, so it can be garbage collected when not in use.
				if (this.controller != null)
				{
					controller.ClearEventsRegistrations();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Passes straight through to the inner grid, so the host can choose how columns fill the
		/// width.
		/// </summary>
		public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
		{
			get { return this.gridRecentProjects.AutoSizeColumnsMode; }
			set { this.gridRecentProjects.AutoSizeColumnsMode = value; }
		}
		private IContainer components = null;

		#region Component Designer generated code
		/// <summary>
		/// The column order is name, last modified, rename, open, delete. The first two bind to the
		/// Project's Name and LastModified properties, and the date uses the short date format "d".
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RecentProjectsGridView));
			DataGridViewCellStyle lastModifiedCellStyle = new DataGridViewCellStyle();
			this.gridRecentProjects = new DataGridViewEx();
			this.colProjectName = new DataGridViewTextBoxColumn();
			this.colLastModified = new DataGridViewTextBoxColumn();
			this.colRename = new DataGridViewImageColumn();
			this.colOpen = new DataGridViewImageColumn();
			this.colDelete = new DataGridViewImageColumn();
			this.cellErrorTooltip = new ToolTip(this.components);
			((ISupportInitialize)this.gridRecentProjects).BeginInit();
			this.SuspendLayout();
			// 
			// gridRecentProjects
			// 
			this.gridRecentProjects.AllowUserToAddRows = false;
			this.gridRecentProjects.AllowUserToResizeColumns = false;
			this.gridRecentProjects.AllowUserToResizeRows = false;
			this.gridRecentProjects.BackgroundColor = SystemColors.Window;
			this.gridRecentProjects.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridRecentProjects.Columns.AddRange(new DataGridViewColumn[] {
				this.colProjectName,
				this.colLastModified,
				this.colRename,
				this.colOpen,
				this.colDelete});
			resources.ApplyResources(this.gridRecentProjects, "gridRecentProjects");
			this.gridRecentProjects.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.gridRecentProjects.EnableColumnsSelection = false;
			this.gridRecentProjects.MandatoryColumns = null;
			this.gridRecentProjects.MultiSelect = false;
			this.gridRecentProjects.Name = "gridRecentProjects";
			this.gridRecentProjects.RowContextMenu = null;
			this.gridRecentProjects.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridRecentProjects.ShowEditingIcon = false;
			this.gridRecentProjects.ShowRowNumbers = true;
			this.gridRecentProjects.CellClick += this.gridRecentProjects_CellClick;
			this.gridRecentProjects.CellDoubleClick += this.gridRecentProjects_CellDoubleClick;
			this.gridRecentProjects.CellEndEdit += this.gridRecentProjects_CellEndEdit;
			this.gridRecentProjects.CellFormatting += this.gridRecentProjects_CellFormatting;
			this.gridRecentProjects.CellMouseLeave += this.gridRecentProjects_CellMouseLeave;
			this.gridRecentProjects.CellMouseMove += this.gridRecentProjects_CellMouseMove;
			this.gridRecentProjects.CellToolTipTextNeeded += this.gridRecentProjects_CellToolTipTextNeeded;
			this.gridRecentProjects.CellValidating += this.gridRecentProjects_CellValidating;
			this.gridRecentProjects.DataError += this.gridRecentProjects_DataError;
			// 
			// colProjectName
			// 
			this.colProjectName.DataPropertyName = "Name";
			this.colProjectName.FillWeight = 173.6395F;
			resources.ApplyResources(this.colProjectName, "colProjectName");
			this.colProjectName.Name = "colProjectName";
			this.colProjectName.Resizable = DataGridViewTriState.True;
			// 
			// colLastModified
			// 
			this.colLastModified.DataPropertyName = "LastModified";
			lastModifiedCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			lastModifiedCellStyle.Format = "d";
			lastModifiedCellStyle.NullValue = null;
			this.colLastModified.DefaultCellStyle = lastModifiedCellStyle;
			this.colLastModified.FillWeight = 173.6395F;
			resources.ApplyResources(this.colLastModified, "colLastModified");
			this.colLastModified.Name = "colLastModified";
			// 
			// colRename
			// 
			this.colRename.FillWeight = 45.45937F;
			resources.ApplyResources(this.colRename, "colRename");
			this.colRename.Image = ImgResources.PencilTool_16x16;
			this.colRename.Name = "colRename";
			// 
			// colOpen
			// 
			this.colOpen.FillWeight = 50.14731F;
			resources.ApplyResources(this.colOpen, "colOpen");
			this.colOpen.Image = ImgResources.Open_6529;
			this.colOpen.Name = "colOpen";
			// 
			// colDelete
			// 
			this.colDelete.FillWeight = 51.06521F;
			resources.ApplyResources(this.colDelete, "colDelete");
			this.colDelete.Image = ImgResources.delete_16x;
			this.colDelete.Name = "colDelete";
			// 
			// RecentProjectsGridView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.gridRecentProjects);
			this.Name = "RecentProjectsGridView";
			((ISupportInitialize)this.gridRecentProjects).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
