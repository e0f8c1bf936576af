/*
 * Marks a report, grid or tree whose content can be exported. ExportableMixin extends it with the
 * export file name built from the crawl session; each implementer has its own export methods.
 */
namespace BrameVel.WinFormGui
{
    public interface IExportable
    {
    }
}
