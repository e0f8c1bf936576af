/*
 * The roles a tab (or its controller) plays towards the tool windows docked beside it. A tab that
 * implements a role gets the matching tool window: the page's DOM, HTML, links, images, assets,
 * properties, headings, search result preview, language directives, screenshot, plain text,
 * validation, view state and URL inspection.
 */
namespace BrameVel.WinFormGui.GuiInterfaces
{
    public interface IPageDomFeeder { }

    public interface IPageHtmlFeeder { }

    public interface IPageLinksFeeder { }

    public interface IPageImgsFeeder { }

    public interface IPageAssetsFeeder { }

    public interface IPagePropertiesFeeder { }

    public interface IHeadingsFeeder { }

    public interface IPageSingleSerpPreviewFeeder { }

    public interface ILangDirectivesFeeder { }

    public interface IPageShotViewer { }

    public interface IPlainTextViewer { }

    public interface IValidationOwner { }

    public interface IViewStateOwner { }

    public interface IUrlInspectionViewer { }
}
