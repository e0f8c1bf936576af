/*
 * Grid export: the columns a grid shows and the items bound to it are written to a CSV file with
 * one header row, a multi-line header folded onto one line and the "no data" values (an unset date,
 * NaN) left empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
using Xunit;

namespace BrameVel.Tests.Controls
{
    public class GridExportTests
    {
        /// <summary>
        /// One property for each value type the exporter formats differently: text, date and
        /// floating-point.
        /// </summary>
        public class Row
        {
            public string Title { get; set; }
            public DateTime Seen { get; set; }
            public double Score { get; set; }
        }

        /// <summary>
        /// The grid column only supplies the header. The provider reads the named Row property by
        /// reflection, and ColType tells the exporter how to format the value.
        /// </summary>
        private static ColumnExporter<Row> Column(string header, string property, Type type)
        {
            var column = new DataGridViewTextBoxColumn { HeaderText = header };
            var provider = new BoundedColumnCellValueProvider<Row>(typeof(Row).GetProperty(property));
            return new ColumnExporter<Row>(column, provider) { ColType = type };
        }

        [Fact]
        public void ExportToCsv_FoldsHeaders_AndLeavesNoDataValuesEmpty()
        {
            // The first row carries the "no data" values DateTime.MinValue and NaN; the second row
            // carries ordinary values.
            var exportable = new TableExportable<Row>
            {
                Columns = new List<IColumnExporter<Row>>
                {
                    Column("Page\r\n Title", "Title", typeof(string)),
                    Column("Seen", "Seen", typeof(DateTime)),
                    Column("Score", "Score", typeof(double))
                },
                Rows = new List<Row>
                {
                    new Row { Title = "Home", Seen = DateTime.MinValue, Score = double.NaN },
                    new Row { Title = "About", Seen = new DateTime(2024, 1, 15), Score = 2.5 }
                }
            };
            string file = Path.Combine(Path.GetTempPath(), "bv-export-" + Guid.NewGuid().ToString("N") + ".csv");
            // The current culture is saved and set to invariant, so the date and the double come
            // out as 01/15/2024 00:00:00 and 2.5 on any machine. The finally block restores it.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                new TableExporter<Row>(exportable).ExportToFormat(file, ExportType.Csv);

                // The header "Page\r\n Title" becomes "Page Title": the line break goes and the
                // space stays. The unset date and NaN leave the first row as "Home,,".
                Assert.Equal(new[] { "Page Title,Seen,Score", "Home,,", "About,01/15/2024 00:00:00,2.5" },
                    File.ReadAllLines(file));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }

        /// <summary>
        /// The first column holds an image, which has no text value to carry over, so the test
        /// checks that it does not shift the text column.
        /// </summary>
        public class Shot
        {
            public System.Drawing.Bitmap Picture { get; set; }
            public string Title { get; set; }
        }

        [Fact]
        public void ExportToGoogleSheet_KeepsTheValuesAfterAnImageColumnUnderTheirHeaders_WithTheirAlignment()
        {
            BrameVel.WinFormGui.ObjectModel.TheApp.Instance.CommonUIHelper = BrameVel.WinFormGui.Helpers.CommonUIHelper.Instance;
            var title = new DataGridViewTextBoxColumn { HeaderText = "Title" };
            // The grid column's right alignment should carry over into the sheet cell's format as
            // "RIGHT".
            title.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            using (var picture = new System.Drawing.Bitmap(4, 4))
            {
                var exportable = new TableExportable<Shot>
                {
                    Columns = new List<IColumnExporter<Shot>>
                    {
                        new ColumnExporter<Shot>(new DataGridViewImageColumn { HeaderText = "Picture" },
                            new BoundedColumnCellValueProvider<Shot>(typeof(Shot).GetProperty("Picture"))) { ColType = typeof(System.Drawing.Bitmap) },
                        new ColumnExporter<Shot>(title, new BoundedColumnCellValueProvider<Shot>(typeof(Shot).GetProperty("Title"))) { ColType = typeof(string) }
                    },
                    Rows = new List<Shot> { new Shot { Picture = picture, Title = "Home" } }
                };

                // Row 0 holds the headers and row 1 holds the single Shot.
                var rows = new TableExporter<Shot>(exportable).ExportTableToGoogleSheet();

                // The Title header stays at index 1, after the image column's cell.
                Assert.Equal("Title", rows[0].Values[1].UserEnteredValue.StringValue);
                // The data row keeps a cell for the image column too, so Title's value stays at
                // index 1 under its header.
                Assert.Equal(2, rows[1].Values.Count);
                Assert.Equal("Home", rows[1].Values[1].UserEnteredValue.StringValue);
                Assert.Equal("RIGHT", rows[1].Values[1].UserEnteredFormat.HorizontalAlignment);
            }
        }
    }
}
