/*
 * Writes CsvRow values as comma-separated lines, quoting only values that contain a quote, comma,
 * carriage return or line feed. The separator is always a comma, whatever a CsvDescriptor says.
 */
using System;
using System.IO;
using System.Text;

namespace BrameVel.BL.CSV
{

    public class CsvFileWriter : StreamWriter
    {
        public CsvFileWriter(Stream stream)
            : base(stream)
        { }

        public CsvFileWriter(string filename)
            : base(filename)
        { }

        /// <summary>
        ///     Writes a single row to a CSV file.
        /// </summary>
        /// <param name="row">The row to be written</param>
        public void WriteRow(CsvRow row)
        {
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            foreach (string value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append(',');

                // Implement special handling for values that contain comma or quote
                // Enclose in quotes and double up any double quotes
                if (value != null && value.IndexOfAny(new char[] { '"', ',', '\x0A', '\x0D' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }
            // The formatted text is stored back on the row before writing, so the caller can see
            // exactly what was written.
            row.LineText = builder.ToString();
            WriteLine(row.LineText);
        }
    }
}
