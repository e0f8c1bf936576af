/*
 * Issue classes; Unknown comes first, so it is the default value.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public enum IssueType
    {
        Unknown, Error, Warning, Info, OK, NonCrawlable, ImATeapot
    }
}
