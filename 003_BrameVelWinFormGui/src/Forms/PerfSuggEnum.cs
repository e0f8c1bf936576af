/*
 * Identifies each performance suggestion report, with Unknown as the zero default: page size,
 * fetch and first-byte times, charset, view state, images, tables, DOM depth and size, and the
 * number, blocking and duplication of scripts and styles.
 */
namespace BrameVel.WinFormGui.Forms
{
    public enum PerfSuggEnum
    {
        Unknown = 0,
        PagesBiggerThan = 1,
        FetchTimeGreaterThan = 2,
        TTFBGreaterThan = 3,
        MetaCharset = 4,
        ViewStateSize = 5,
        UniqueImgsNr = 6,
        NestedTables = 7,
        DomDepth = 8,
        DomElements = 9,
        ScriptsMoreThan = 10,
        BlockingScripts = 11,
        DuplicateScripts = 12,
        StylesMoreThan = 13,
        BlockingStyles = 14,
        DuplicateStyles = 15
    }
}
