/*
 * Numbers the tool windows and screenshot groupings, and gives the current bottom and right tool
 * windows.
 */
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Tools;


namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Every member has an explicit value, so reordering lines leaves the numbers unchanged; a new
    /// tool needs a fresh number, 22 onward as written.
    /// </summary>
    public enum Toolset
    {
        CrawlSession = 0,
        Properties = 1,
// IMPORTANT: Html and Dom control would be better renamed after their position ordinals in
// their a little bit different types of control's naming conventions
        Html = 2,
        Dom = 3,
        Screenshot = 4,
        PlainText = 5,
        Output = 6,
        Histogram = 7,
        FindResults = 8,
        ErrorsAndCo = 9,
        NonCrawled = 10,
        PageLinks = 11,
        PageImgs = 12,
        SingleSerpPreview = 13,
        Validation = 14,
        Headings = 15,
        ViewState = 16,
        PageAssets = 17,
        HRefLang = 18,
        LangDirectives = 19,
        CrawlProgress = 20,
        UrlInspection = 21,
    }

    /// <summary>
    /// Unknown is 0, the default of an unset field; the other groupings run 1 to 6.
    /// </summary>
    public enum ScreenshotGroup
    {
        Unknown = 0,
        Domain = 1,
        Authority = 2,
        Page = 3,
        Session = 4,
        AllHomePages = 5,
        SingleUrl = 6
    }

    /// <summary>
    /// Read-only: the active tool window in the bottom area and in the right area.
    /// </summary>
    public interface ITabToolsOrchestrator
    {
        ToolWindow CurrentBottomTool { get; }
        ToolWindow CurrentRightTool { get; }
    }

}
