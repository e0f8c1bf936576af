/*
 * Lets the user pick one of the known CSV formats for a chosen file, previews the file's rows in a
 * read-only grid and marks the column that holds the page addresses. It is the view for
 * CsvUrlImporterFormController: the file path, the chosen descriptor and the parsed rows live on
 * the controller, and the form's matching properties only forward to it. On Load the format list
 * is bound and an entry selected, then the controller reloads the preview. Every later format
 * change reloads it again through the view methods here, in the order: clear the grid, create
 * columns, add rows, select the address column. The Change button reaches a separate dialog
 * through the controller.
 */
namespace BrameVel.WinFormGui.Forms
{
  using BrameVel.BL.CSV;
  using BrameVel.BL.UrlImport;
  using BrameVel.WinFormGui.ObjectModel;
  using BrameVel.WinFormGui.Resources;
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  /// <summary>
  /// CSV URL importer form.
  /// </summary>
  public partial class CsvUrlImporterForm : Form, ICsvUrlImporterFormView
  {
    /// <summary>
    /// Created before InitializeComponent; at that point it only stores the view, so no control is
    /// touched before the controls exist.
    /// </summary>
    private readonly CsvUrlImporterFormController controller;

    /// <summary>
    /// Initializes a new instance of the <see cref="CsvUrlImporterForm" /> class.
    /// </summary>
    public CsvUrlImporterForm()
    {
      this.controller = new CsvUrlImporterFormController(this);
      this.InitializeComponent();
      // Columns come only from CreateColumns, because rows are added as plain value arrays.
      this.csvGrid.AutoGenerateColumns = false;
    }

    #region public properties

    /// <summary>
    /// Gets or sets the absolute path to the selected file.
    /// </summary>
    ///
    /// <value>
    /// The absolute path to the selected file.
    /// </value>
    public string FilePath
    {
      // Must be set before the form is shown; Load copies it into the read-only box, and the
      // controller reads the file from it.
      get { return this.controller.FilePath; }
      set { this.controller.FilePath = value; }
    }

    /// <summary>
    /// Gets or sets the CSV link descriptor.
    /// </summary>
    ///
    /// <value>
    /// The CSV link descriptor.
    /// </value>
    public LinksCsvDescriptor CsvDescriptor
    {
      // A value set before showing decides which format Load selects; after that it follows the
      // list selection.
      get { return this.controller.CsvDescriptor; }
      set { this.controller.CsvDescriptor = value; }
    }

    /// <summary>
    /// Gets the CSV rows list.
    /// </summary>
    public List<CsvRow> CsvRows
    {
      get { return this.controller.CsvRows; }
    }

    #endregion


    #region event handlers

    /// <summary>
    /// Handles the Load event of the CsvUrlImporter control.
    /// </summary>
    ///
    /// <param name="sender">
    /// The source of the event.
    /// </param>
    ///
    /// <param name="e">
    /// The <see cref="EventArgs" /> instance containing the event data.
    /// </param>
    private void CsvUrlImporter_Load(object sender, EventArgs e)
    {
      this.txtSelectedFile.Text = this.controller.FilePath;

      // Binding and selecting can raise SelectedIndexChanged and reload the preview; OnFormLoad
      // then runs the reload once more.
      var knownFormats = LinksCsvDescriptor.GetKnownProviders();
      this.lsbFormats.DataSource = knownFormats;
      // With no known formats nothing is selected, and the controller's reload finds no selection.
      if (knownFormats.Count != 0)
      {
        // A preset descriptor is selected when it matches a list entry; otherwise the first format
        // is used.
        if (this.controller.CsvDescriptor != null)
          this.lsbFormats.SelectedItem = this.controller.CsvDescriptor;
        else
          this.lsbFormats.SelectedIndex = 0;
      }

      this.controller.OnFormLoad();

      // Fixes the smallest size at the size reached after loading, so the dialog can grow but not
      // shrink.
      this.MinimumSize = this.Size;
    }

    /// <summary>
    /// Handles the <see cref="ListControl.SelectedIndexChanged"/> event for
    /// the <see cref="lsbFormats"/> control.
    /// </summary>
    ///
    /// <param name="sender">
    /// The source of the event.
    /// </param>
    ///
    /// <param name="e">
    /// The <see cref="EventArgs"/> instance containing the event data.
    /// </param>
    private void lsbFormats_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.controller.lsbFormats_SelectedIndexChanged();
    }
    #endregion

    /// <summary>
    /// Gets the selected item in the set of possible known formats.
    /// </summary>
    ///
    /// <returns>The selected item in the set of possible known formats.</returns>
    public LinksCsvDescriptor GetSelectedItem()
    {
      // Null when nothing is selected; the controller stops loading on null.
      return this.lsbFormats.SelectedItem as LinksCsvDescriptor;
    }

    /// <summary>
    /// Shows the error message box using the given message and title
    /// informing the user that an error occured.
    /// </summary>
    ///
    /// <param name="title">The title</param>
    /// <param name="message">The message.</param>
    public void ShowErrorMessageBox(string title, string message)
    {
      // Passes the call as a lambda to TheApp.Instance.ShowMessageBox, with this form as the owner
      // of the box.
      TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error));
    }

    #region ICsvUrlImporterFormView interface

    /// <summary>
    /// Gets or sets the <see cref="TextBox.Text"/> property of the <see cref="txtRows"/> field.
    /// </summary>
    ///
    /// <value>
    /// The text associated with this control.
    /// </value>
    public string TxtRowsText
    {
      get { return this.txtRows.Text; }
      set { this.txtRows.Text = value; }
    }

    /// <summary>Initializes the CSV grid.</summary>
    public void CsvGridInit()
    {
      this.csvGrid.SuspendLayout();
      // Empties the grid fully, rows and columns, so the next file or format starts from nothing.
      this.csvGrid.Rows.Clear();
      this.csvGrid.Columns.Clear();
      this.csvGrid.ResumeLayout();
    }

    /// <summary>
    /// Suspends the layout logic of the data grid view.
    /// </summary>
    public void CsvGridSuspendLayout()
    {
      this.csvGrid.SuspendLayout();
    }

    /// <summary>
    /// Resumes the layout logic of the data grid view.
    /// </summary>
    public void CsvGridResumeLayout()
    {
      this.csvGrid.ResumeLayout();
    }

    /// <summary>Adds the CSV row to the Data grid.</summary>
    /// <param name="row">The row to be added to the grid</param>
    public void CsvGridAddRow(CsvRow row)
    {
      // Rows with no cells are skipped, so the grid can hold fewer rows than txtRows shows, since
      // that counts every parsed row.
      if (row.Count > 0)
        this.csvGrid.Rows.Add(row.ToArray());
    }

    /// <summary>Selects the link index row into the Data grid.</summary>
    /// <param name="linkIdx">The index of the column holding the links.</param>
    public void CsvGridSelectRow(int linkIdx)
    {
      // The grid selects whole columns, so this marks the address column. An index at or past the
      // column count, as the controller passes when no header matches (3 for a 3-column file),
      // leaves nothing selected.
      this.csvGrid.ClearSelection();
      if (linkIdx < this.csvGrid.Columns.Count)
      {
        var column_url = this.csvGrid.Columns[linkIdx];
        column_url.Selected = true;
        // A width of 400 widens the address column so its values are readable.
        column_url.Width = 400;
      }
    }

    /// <summary>
    /// Creates the columns of the data grid according to the given first CSV row.
    /// </summary>
    ///
    /// <param name="csvHeaderRow">The first row of the CSV file.</param>
    /// <param name="colsNr">The number of columns..</param>
    public void CreateColumns(CsvRow csvHeaderRow, int colsNr)
    {
      for (var i = 0; i < colsNr; i++)
      {
        // NotSortable is required, because the grid uses full-column selection and a column with
        // automatic sorting can't be added to it.
        var newColumn = new DataGridViewTextBoxColumn
        {
          SortMode = DataGridViewColumnSortMode.NotSortable,
        };

        // The header may be missing or shorter than colsNr; extra columns get no title.
        if (csvHeaderRow != null && i < csvHeaderRow.Count)
        {
          var columnTitle = csvHeaderRow[i];
          newColumn.HeaderText = columnTitle;
        }

        this.csvGrid.Columns.Add(newColumn);
      }
    }

    #endregion ICsvUrlImporterFormView interface

    #region event handlers

    /// <summary>
    /// Handles the Click event of the btnChange control.
    /// </summary>
    ///
    /// <param name="sender">
    /// The source of the event.
    /// </param>
    ///
    /// <param name="e">
    /// The <see cref="EventArgs" /> instance containing the event data.
    /// </param>
    private void btnChange_Click(object sender, EventArgs e)
    {
      this.controller.btnChange_Click();
    }

    /// <summary>Gets or sets the TxtSelectedFileText.</summary>
    public string TxtSelectedFileText
    {
      get { return this.txtSelectedFile.Text; }
      set { this.txtSelectedFile.Text = value; }
    }

    #endregion
  }
}
