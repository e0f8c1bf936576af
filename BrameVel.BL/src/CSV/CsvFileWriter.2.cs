using System.IO;
using System.Text;

namespace BrameVel.BL.CSV
{
    /// <summary>
    /// Always writes with a comma separator and ignores CsvDescriptor.
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        public CsvFileWriter(Stream stream) : base(stream)
        {
        }

        public CsvFileWriter(string filename) : base(filename)
        {
        }

        /// <summary>
        /// Quotes only values that contain a comma or a quote; a null value would throw.
        /// </summary>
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
                if (value.IndexOfAny(new char[] { '"', ',' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }
            // Also stores the written text back into the row.
            row.LineText = builder.ToString();
            WriteLine(row.LineText);
        }
    }
}
