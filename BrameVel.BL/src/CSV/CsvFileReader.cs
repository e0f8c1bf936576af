/*
 * Parses CSV text one physical line at a time into a reusable CsvRow. CsvDescriptor carries the
 * field separator, which defaults to a comma and is copied into the reader when it is built.
 * ReadRow returns false only at end of stream. Each call overwrites the row's fields in place and
 * trims any fields left over from a longer previous line.
 */
using System;
using System.IO;

namespace BrameVel.BL.CSV
{
    public class CsvDescriptor
    {
        public CsvDescriptor()
        {
            FieldSeparator = ',';
        }

        public char FieldSeparator { get; set; }
    }

    public class CsvFileReader : StreamReader
    {
        private readonly CsvDescriptor csvDescriptor;
        /// <summary>
        /// Copied once in the constructor, so changing the descriptor afterwards does not affect
        /// this reader.
        /// </summary>
        private readonly char fieldSeparator;

        public CsvFileReader(Stream stream, CsvDescriptor csvDescriptor)
            : base(stream)
        {
            this.csvDescriptor = csvDescriptor;
            fieldSeparator = this.csvDescriptor.FieldSeparator;
        }

        /// <summary>
        ///     Reads a row of data from a CSV file
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool ReadRow(CsvRow row)
        {
            // Because input is read by line, a quoted field cannot span lines; an embedded line
            // break ends the row.
            row.LineText = ReadLine();
            if (row.LineText == null)
                return false;

            int pos = 0;
            int rows = 0;

            while (pos < row.LineText.Length)
            {
                string value;

                // Special handling for quoted field
                if (row.LineText[pos] == '"')
                {
                    // Skip initial quote
                    pos++;

                    // Parse quoted value
                    int start = pos;
                    while (pos < row.LineText.Length)
                    {
                        // Test for quote character
                        if (row.LineText[pos] == '"')
                        {
                            // Found one
                            pos++;

                            // If two quotes together, keep one
                            // Otherwise, indicates end of value
                            if (pos >= row.LineText.Length || row.LineText[pos] != '"')
                            {
                                // Steps back onto the closing quote so the substring below
                                // excludes it. Example: for "a""b",c the scan stops at the quote
                                // before the comma, the raw value is a""b and the doubled quote
                                // collapses to a"b.
                                pos--;
                                break;
                            }
                        }
                        pos++;
                    }
                    value = row.LineText.Substring(start, pos - start);
                    value = value.Replace("\"\"", "\"");
                }
                else
                {
                    // Parse unquoted value
                    int start = pos;
                    // An unquoted value runs to the next separator, and any quotes inside it are
                    // kept as they are.
                    while (pos < row.LineText.Length && row.LineText[pos] != fieldSeparator)
                        pos++;
                    value = row.LineText.Substring(start, pos - start);
                }

                // Add field to list
                if (rows < row.Count)
                    row[rows] = value;
                else
                    row.Add(value);
                // Existing slots are overwritten before new ones are appended, so a row passed in
                // again is reused; rows counts the fields written for this line.
                rows++;

                // Eat up to and including next comma
                while (pos < row.LineText.Length && row.LineText[pos] != fieldSeparator)
                    pos++;
                // Any characters between a closing quote and the separator are skipped. When a
                // separator is found it is consumed. A separator at the very end of the line ends
                // the loop, so no trailing empty field is added: a,b, yields two fields.
                if (pos < row.LineText.Length)
                    pos++;
            }
            // Delete any unused items
            while (row.Count > rows)
                row.RemoveAt(rows);

            // A line was read, even if it holds no columns
            return true;
        }
    }
}
