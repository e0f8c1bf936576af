/*
 * Holds one parsed CSV line as a list of field strings plus its raw text, and loads a whole stream
 * into a list of rows.
 */
using System.Collections.Generic;
using System.IO;

namespace BrameVel.BL.CSV
{
    /// <summary>
    ///     Class to store one CSV row
    /// </summary>
    public class CsvRow : List<string>
    {
        public string LineText { get; set; }


        public static List<CsvRow> ReadValues(Stream stream, CsvDescriptor csvDescriptor)
        {
            List<CsvRow> list = new List<CsvRow>();
            // Disposing the reader also closes the caller's stream.
            using (CsvFileReader reader = new CsvFileReader(stream, csvDescriptor))
            {
                CsvRow row;
                // A new row is created for each line because the list keeps references; the loop
                // ends when ReadRow reaches end of stream.
                while (reader.ReadRow(row = new CsvRow()))
                {
                    list.Add(row);
                }
            }
            return list;
        }
    }
}
