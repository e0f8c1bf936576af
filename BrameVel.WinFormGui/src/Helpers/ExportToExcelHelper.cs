/*
 * Static mappings from grid and tree display settings to EPPlus worksheet settings: pixel widths
 * become column widths, content alignments become horizontal alignments, and CLR property types
 * become number-format strings. None of them keeps state.
 */
using System.Windows.Forms;
using System;
using OfficeOpenXml.Style;
using OfficeOpenXml;

namespace BrameVel.WinFormGui.Helpers
{
    public static class ExportToExcelHelper
    {
        /// <summary>
        /// Turns a pixel width into a worksheet column width, based on the workbook's widest digit
        /// width plus 5 pixels of padding. For example, with a digit width of 7 and 75 pixels, widthInChars =
        /// 10 and columnWidth = 2742 / 256 ≈ 10.7109.
        /// </summary>
        internal static double Pixel2ColumnWidth(ExcelWorksheet ws, int pixels)
        {
            decimal normalizedDigitWidth = ws.Workbook.MaxFontWidth;
            // Adding 0.5 before truncating rounds to two decimals. A pixel value below 5 gives a
            // negative width. A MaxFontWidth of 0 throws DivideByZeroException.
            decimal widthInChars = decimal.Truncate((pixels - 5m) / normalizedDigitWidth * 100 + 0.5m) / 100;
            // Truncates down to a multiple of 1/256 of a character.
            decimal columnWidth = decimal.Truncate((widthInChars * normalizedDigitWidth + 5) / normalizedDigitWidth * 256) / 256;
            return System.Convert.ToDouble(columnWidth);
        }

        internal static ExcelHorizontalAlignment GetColAlignment(DataGridViewContentAlignment dataGridViewContentAlignment)
        {
            // Only the horizontal part matters; top, middle and bottom of the same side map alike.
            // NotSet and any other value map to General.
            switch (dataGridViewContentAlignment)
            {
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.TopCenter:
                    return ExcelHorizontalAlignment.Center;

                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.TopLeft:
                    return ExcelHorizontalAlignment.Left;

                case DataGridViewContentAlignment.BottomRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.TopRight:
                    return ExcelHorizontalAlignment.Right;

                default:
                    return ExcelHorizontalAlignment.General;
            }
        }

        /// <summary>
        /// The same mapping for a tree column's text alignment.
        /// </summary>
        internal static ExcelHorizontalAlignment GetColAlignment(HorizontalAlignment horizontalAlignment)
        {
            // Left and any value other than Center or Right map to Left.
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    return ExcelHorizontalAlignment.Center;
                case HorizontalAlignment.Right:
                    return ExcelHorizontalAlignment.Right;
                default:
                    return ExcelHorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Returns an Excel number-format code, or null when the type has no mapping, for example
        /// decimal or bool.
        /// </summary>
        internal static string GetColFormat(Type propType)
        {
            if (propType == typeof(string))
            {
                // "@" formats the cell as text.
                return "@";
            }
            else if (propType == typeof(int) || propType == typeof(int?) || propType == typeof(uint) || propType == typeof(uint?)
                || propType == typeof(long) || propType == typeof(long?) || propType == typeof(ulong) || propType == typeof(ulong?)
                || propType == typeof(short) || propType == typeof(short?) || propType == typeof(ushort) || propType == typeof(ushort?)
                || propType == typeof(byte) || propType == typeof(byte?) || propType == typeof(sbyte) || propType == typeof(sbyte?)
                )
            {
                return "#";
            }
            else if (propType == typeof(float) || propType == typeof(float?) || propType == typeof(double) || propType == typeof(double?))
            {
                return "#,##0.00";
            }
            else if (propType == typeof(DateTime) || propType == typeof(DateTime?))
            {
                // In this date format code, "mm" stands for the month.
                return "dd/mm/yyyy";
            }
            else if (propType == typeof(TimeSpan) || propType == typeof(TimeSpan?))
            {
                return "h:mm:ss";
            }
            else if (propType.IsEnum)
            {
                // Enum columns are formatted as text, like strings.
                return "@";
            }
            else
            {
                return null;
            }
        }
    }
}
