/*
 * Loads the chosen CSV file into the importer view's grid and picks the address column from the
 * header names. Selecting a format clears the view, stores the selected descriptor and reads the
 * file at FilePath with CsvDataTableReader. The header row sets the column count and titles, each
 * data row becomes a grid row, and the row count goes to the view. The Change button opens
 * SetDescriptionForm and, on OK, takes its descriptor, puts it into the known-formats list and
 * reloads. FilePath, and CsvDescriptor for OnFormLoad, must be set before the form loads.
 */
namespace BrameVel.WinFormGui.Forms
{
  using BrameVel.BL.CSV;
  using BrameVel.BL.UrlImport;
  using BrameVel.WinFormGui.Helpers;
  using BrameVel.WinFormGui.ObjectModel;
  using BrameVel.WinFormGui.Resources;
  using System.Collections.Generic;
  using System.Windows.Forms;

  /// <summary>
  /// Controller for the CSV Url importer form.
  /// </summary>
  public class CsvUrlImporterFormController
  {
    private readonly ICsvUrlImporterFormView view;

    /// <summary>
    /// Initializes a new instance of the <see cref="CsvUrlImporterFormController"/> class.
    /// </summary>
    ///
    /// <param name="view">The view.</param>
    public CsvUrlImporterFormController(ICsvUrlImporterFormView view)
    {
      this.view = view;
      TheApp.Instance.RaiseVSSHelpEvent(CommandType.ImportUrlsFromCSV.ToString());
    }

    /// <summary>
    /// Gets or sets the absolute path to the selected file.
    /// </summary>
    ///
    /// <value>
    /// The absolute path to the selected file.
    /// </value>
    public string FilePath { get; set; }

    /// <summary>
    /// Gets or sets the CSV link descriptor.
    /// </summary>
    ///
    /// <value>
    /// The CSV link descriptor.
    /// </value>
    public LinksCsvDescriptor CsvDescriptor { get; set; }

    /// <summary>
    /// Gets the CSV rows list.
    /// </summary>
    public List<CsvRow> CsvRows { get; private set; }

    /// <summary>
    /// Called when the Form has loaded.
    /// </summary>
    public void OnFormLoad()
    {
      // Checked in debug builds only; the reload below takes its descriptor from the view's
      // selection.
      System.Diagnostics.Debug.Assert(CsvDescriptor != null);
      this.lsbFormats_SelectedIndexChanged();
    }

    /// <summary>
    /// Gets the selected item in the set of possible known formats.
    /// </summary>
    ///
    /// <returns>The selected item in the set of possible known formats.</returns>
    public LinksCsvDescriptor GetSelectedItem()
    {
      return view.GetSelectedItem();
    }

    /// <summary>
    /// Performs the selection from the given list of known descriptors.
    /// </summary>
    ///
    /// <param name="csvDescriptors">The CSV descriptors.</param>
    public void SetSelectedItem(List<LinksCsvDescriptor> csvDescriptors)
    {
      var knownFormats = LinksCsvDescriptor.GetKnownProviders();
      // BinarySearch with the name comparer needs the list sorted in that comparer's order; a
      // negative result means no entry has this name.
      var index = knownFormats.BinarySearch(this.CsvDescriptor, new LinksCsvDescriptorNameComparer());

      System.Diagnostics.Debug.Assert(index >= 0);
      // Replaces the matching entry in the list that GetKnownProviders returned with the edited
      // descriptor.
      if (index >= 0)
        knownFormats[index] = this.CsvDescriptor;
    }

    /// <summary>
    /// Handles the <see cref="ListControl.SelectedIndexChanged"/> event for
    /// the <see cref="CsvUrlImporterForm.lsbFormats"/> control.
    /// </summary>
    public void lsbFormats_SelectedIndexChanged()
    {
      // Clears the count, grid and rows first, so a null selection or an empty file leaves an
      // empty preview instead of the previous file's data.
      this.view.TxtRowsText = string.Empty;
      this.view.CsvGridInit();
      this.CsvRows = new List<CsvRow>();

      var csvDescriptor = this.view.GetSelectedItem();
      if (csvDescriptor == null) return;

      // The stored descriptor changes only when something is selected.
      this.CsvDescriptor = csvDescriptor;
      this.LoadCsvFile();
    }

    /// <summary>
    /// Loads the CSV file.
    /// </summary>
    private void LoadCsvFile()
    {
      var csvTable = new CsvDataTableReader().BuildDataTable(this.FilePath);
      // An empty file shows an error naming the path and leaves the grid empty.
      if (csvTable.rows.Count == 0)
      {
        this.view.ShowErrorMessageBox(Strings.CsvImporterFormTitle,
          string.Format(Strings.MessageNoLinesInFile, this.FilePath));
        return;
      }

      this.SetCsvLinksInUI(csvTable);
    }

    private void SetCsvLinksInUI(CsvTableData csvTable)
    {
      // Layout stays suspended until every row has been added and counted.
      view.CsvGridSuspendLayout();

      this.view.CsvGridInit();

      var rows = csvTable.rows;
      var header = csvTable.header;

      this.CreateColumns(header);

      // add the rows
      foreach (var row in rows)
        this.view.CsvGridAddRow(row);

      this.view.TxtRowsText = rows.Count.ToString();

      this.view.CsvGridResumeLayout();
    }

    private void CreateColumns(CsvRow csvHeaderRow)
    {
      // The header's cell count fixes the number of columns for the whole preview.
      var colsNr = csvHeaderRow.Count;
      this.view.CreateColumns(csvHeaderRow, colsNr);

      var knownUrlHeaderNames = new List<string> { "url", "address", "link" };
      // Starts one past the last column, which means no match. Each header that the invoked check
      // accepts against these names overwrites it, so the last match wins: for headers id, url,
      // link with both url and link accepted, index 2 is chosen; with no match, 3 is passed and
      // nothing is selected.
      var linkIdx = colsNr;
      for (var i = 0; i < colsNr; i++)
      {
        var cellContent = csvHeaderRow.GetCellContent(i);
        var knownHeadersDescriptor =
          new Attribute.KnownColumnHeadersDescriptor
          {
            ColumnCellContent = cellContent,
            KnownColumnHeaders = knownUrlHeaderNames
          };

        TheApp.Instance.InvokeWithReturn(knownHeadersDescriptor, Attribute.DescriptorGetKnownColumnHeadersContainsCellContent, out bool ok);
        if (ok)
        {
          linkIdx = i;
        }
      }

      this.view.CsvGridSelectRow(linkIdx);
    }

    /// <summary>
    /// Handles the Click event of the <see cref="CsvUrlImporterForm.btnChange"/> control.
    /// </summary>
    public void btnChange_Click()
    {
      using (var form = new SetDescriptionForm())
      {
        // The dialog opens with the current descriptor and path; on Cancel nothing changes.
        form.CsvDescriptor = this.CsvDescriptor;
        form.FilePath = this.FilePath;
        if (form.ShowDialog() == DialogResult.OK)
        {
          this.CsvDescriptor = form.CsvDescriptor;
          // Puts the edited descriptor into the known-formats list, then reruns the load path to
          // re-read the file.
          this.SetSelectedItem(form.KnownProvidersList);
          this.OnFormLoad();
        }
      }
    }
  }
}
