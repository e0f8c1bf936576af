/*
 * Export targets, with default numbering making Excel 0, Csv 1 and GoogleDrive 2.
 */
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public enum ExportType
    {
        Excel,
        Csv,
        GoogleDrive
    }
}
