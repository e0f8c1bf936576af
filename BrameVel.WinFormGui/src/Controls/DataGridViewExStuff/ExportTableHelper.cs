/*
 * Declares the per-cell callback the exporters use to choose an optional background color, where
 * null means no color.
 */
using BrameVel.WinFormGui.Helpers;
using OfficeOpenXml.Style;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ExportTableHelper
    {
        public delegate VssColor DelegCellFormatting(bool colorize, bool colDetectedLanguage, string selectedTextLanguage, object tag, object val, ref string languageName);
    }
}
