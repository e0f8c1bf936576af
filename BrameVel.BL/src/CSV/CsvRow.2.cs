/*
 * A CSV row is a list of field strings plus the raw line text. ReadValues turns each line of a
 * stream into its own row.
 */
using System.Collections.Generic;
using System.IO;

namespace BrameVel.BL.CSV
{
    public class CsvRow : List<string>
    {
        public string LineText { get; set; }

        public static List<CsvRow> ReadValues(Stream stream, CsvDescriptor csvDescriptor)
        {
            List<CsvRow> csvValues = new List<CsvRow>();
            // Disposing the StreamReader-based reader also closes the stream it was given.
            using (CsvFileReader sr = new CsvFileReader(stream, csvDescriptor))
            {
                CsvRow row = new CsvRow();
                while (sr.ReadRow(row))
                {
                    csvValues.Add(row);
                    // ReadRow overwrites the list it is handed. Each line therefore needs a fresh
                    // row, or every stored entry would be the same object.
                    row = new CsvRow();
                }
            }
            return csvValues;
        }
    }
}
