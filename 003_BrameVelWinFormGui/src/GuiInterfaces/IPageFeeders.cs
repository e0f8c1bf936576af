/*
 * Roles a document window (or its controller) takes on to say which tool panes it feeds. The
 * docked tools form tests a window for each role and creates the matching pane (properties, HTML,
 * DOM, screenshot, plain text, SERP preview, links, images, assets, headings, language
 * directives, validation, view state, URL inspection) only when the window plays it. No member is
 * called through these roles, so they carry none.
 */
namespace BrameVel.WinFormGui.GuiInterfaces
{
    public interface IPagePropertiesFeeder
    {
    }
    public interface IPageHtmlFeeder
    {
    }
    public interface IPageDomFeeder
    {
    }
    public interface IPageShotViewer
    {
    }
    public interface IPlainTextViewer
    {
    }
    public interface IPageSingleSerpPreviewFeeder
    {
    }
    public interface IPageLinksFeeder
    {
    }
    public interface IPageImgsFeeder
    {
    }
    public interface IPageAssetsFeeder
    {
    }
    public interface IHeadingsFeeder
    {
    }
    public interface ILangDirectivesFeeder
    {
    }
    public interface IValidationOwner
    {
    }
    public interface IViewStateOwner
    {
    }
    public interface IUrlInspectionViewer
    {
    }
}
