using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BrameVel.WinFormGui.Helpers {
    /// <summary>
    /// One CSV record; LineText holds the raw line last read or written.
    /// </summary>
    public class CsvRow : List<string> {
        public string LineText { get; set; }
    }
    public class CsvFileWriter : StreamWriter {
        public CsvFileWriter(Stream stream) : base(stream) {

        }
        public CsvFileWriter(string filename) : base(filename) {
        }
        /// <summary>
        /// Writes a single row to a CSV file.
        /// </summary>
        /// <param name="row">The row to be written</param>
        public void WriteRow(CsvRow row) {
            // Values containing a quote or comma are quoted, with inner quotes doubled. For
            // example, a "b",c is written as "a ""b"",c". A null value would throw at IndexOfAny.
            // Line breaks are not quoted, so they would split the record.
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            foreach (string value in row) {
                // Add separator if this isn't the first value
                if (!firstColumn) {
                    builder.Append(',');
                }
                // Implement special handling for values that contain comma or quote
                // Enclose in quotes and double up any double quotes
                if (value.IndexOfAny(new char[] { '"', ',' }) != -1) {
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                }
                else builder.Append(value);
                firstColumn = false;
            }
            row.LineText = builder.ToString();
            WriteLine(row.LineText);
        }
    }
    public class CsvFileReader : StreamReader {
        public CsvFileReader(Stream stream) : base(stream) {

        }
        public CsvFileReader(string filename) : base(filename) {
        }
        /// <summary>
        /// Reads a row of data from a CSV file
        /// </summary>
        /// <param name="row">The row to be read</param>
        /// <returns>true if reading was successful, false otherwise</returns>
        public bool ReadRow(CsvRow row) {
            // ReadLine returns null at end of stream. An empty line also returns false, so a blank
            // line ends reading just like end of file.
            row.LineText = ReadLine();
            if (string.IsNullOrEmpty(row.LineText))
                return false;

            int pos = 0;
            int rows = 0;

            // Move through the row looking for separators or quotes
            while (pos < row.LineText.Length) {
                string value;

                // Special handling for quoted field
                if (row.LineText[pos] == '"') {
                    // Skip initial quote
                    pos++;

                    // Find closing quote
                    int start = pos;
                    // Scans to the closing quote and skips doubled quotes. If no closing quote is
                    // found, the value runs to the end of the line.
                    while (pos < row.LineText.Length) {
                        // Test for quote character
                        if (row.LineText[pos] == '"') {
                            // Found one, is it a double?
                            ++pos;
                            if (pos >= row.LineText.Length || row.LineText[pos] != '"') {
                                // Found a single, stop here
                                pos--;
                                break;
                            }
                        }
                        pos++;
                    }

                    // Extract quoted text and handle double double quotes
                    value = row.LineText.Substring(start, pos - start);
                    // Anything between the closing quote and the next comma is dropped by the skip
                    // loop below.
                    value = value.Replace("\"\"", "\"");
                }
                else {
                    // Simple comma-delimited value, just look for next comma
                    int start = pos;
                    while (pos < row.LineText.Length && row.LineText[pos] != ',')
                        pos++;
                    value = row.LineText.Substring(start, pos - start);
                }

                // Add field to list
                if (rows < row.Count)
                    row[rows] = value;
                else
                    row.Add(value);
                // A trailing comma ends the loop without adding an empty last field, so "a," reads
                // as one field.
                rows++;

                // Eat up to and including next comma
                while (pos < row.LineText.Length && row.LineText[pos] != ',')
                    pos++;
                if (pos < row.LineText.Length)
                    pos++;
            }
            // Delete any unused items
            while (row.Count > rows)
                row.RemoveAt(rows);

            // Return true if any columns read
            return (row.Count > 0);
        }
    }
}
