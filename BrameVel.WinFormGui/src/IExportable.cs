/*
 * A view whose content can be exported to a file; ExportableMixin names the export after the crawl
 * session it comes from.
 */
namespace BrameVel.WinFormGui
{
    public interface IExportable { }
}
