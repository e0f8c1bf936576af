using System.IO;

namespace BrameVel.BL.CSV
{
    /// <summary>
    /// Reads one line at a time, so a quoted field cannot span more than one line.
    /// </summary>
    public class CsvFileReader : StreamReader
    {
        CsvDescriptor csvDescriptor;
        char fieldSeparator;

        public CsvFileReader(Stream stream, CsvDescriptor csvDescriptor) : base(stream)
        {
            this.csvDescriptor = csvDescriptor;
            fieldSeparator = this.csvDescriptor.FieldSeparator;
        }

        /// <summary>
        /// Fills the given row again, reusing its slots and removing the extra ones. Returns false
        /// only at the end of the stream; an empty line gives a row with no fields.
        /// </summary>
        public bool ReadRow(CsvRow row)
        {
            row.LineText = ReadLine();
            if (row.LineText == null)
                return false;

            int iPos = 0;
            int rows = 0;

            while (iPos < row.LineText.Length)
            {
                string sValue;

                // Special handling for quoted field
                if (row.LineText[iPos] == '"')
                {
                    // Skip initial quote
                    iPos++;

                    // Parse quoted value
                    int nStart = iPos;
                    while (iPos < row.LineText.Length)
                    {
                        // Test for quote character
                        if (row.LineText[iPos] == '"')
                        {
                            // Found one
                            iPos++;

                            // If two quotes together, keep one
                            // Otherwise, indicates end of value
                            if (iPos >= row.LineText.Length || row.LineText[iPos] != '"')
                            {
                                // Steps back so that iPos points at the closing quote; the loop
                                // below then skips past it and any text after it, up to the next
                                // separator.
                                iPos--;
                                break;
                            }
                        }
                        iPos++;
                    }
                    sValue = row.LineText.Substring(nStart, iPos - nStart);
                    // The doubled quotes are turned back into single quotes here, after the value
                    // has been cut out.
                    sValue = sValue.Replace("\"\"", "\"");
                }
                else
                {
                    // Parse unquoted value
                    int nStart = iPos;
                    while (iPos < row.LineText.Length && row.LineText[iPos] != fieldSeparator)
                        iPos++;
                    sValue = row.LineText.Substring(nStart, iPos - nStart);
                }

                // Add field to list
                if (rows < row.Count)
                    row[rows] = sValue;
                else
                    row.Add(sValue);
                rows++;
                // Eat up to and including next comma
                while (iPos < row.LineText.Length && row.LineText[iPos] != fieldSeparator)
                    iPos++;
                // Steps over the separator itself. A separator at the very end of the line does
                // not add an empty last field.
                if (iPos < row.LineText.Length)
                    iPos++;
            }
            // Delete any unused items
            while (row.Count > rows)
                row.RemoveAt(rows);

            // A line was read, even if it was empty
            return true;
        }
    }
}
