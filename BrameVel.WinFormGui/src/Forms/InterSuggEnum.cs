/*
 * Names the hreflang and language issue kinds, and the performance issue kinds, that suggestion
 * views report.
 */
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Persistence;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Values after Unknown are implicit and consecutive, so inserting a member renumbers all later
    /// ones: as written, WithHRefLang is 1, WithUnknownLanguageCodes is 10 and
    /// NonMatchingLanguageDirectives is 21.
    /// </summary>
    public enum InterSuggEnum
    {
        Unknown = 0,
// RULE: MLFSUGG1
        WithHRefLang,
// RULE: MLFSUGG2
        WithoutHRefLang,
// RULE: MLFSUGG3
        NotSelfReferringHRefLang,
// RULE: MLFSUGG4
        OnlyOneHRefLang,
// RULE: MLFSUGG5
        InconsistentHRefLang,
// RULE: MLFSUGG6
        NoIndexWithHRefLang,
// RULE: MLFSUGG7
        NonCanonicalWithHRefLang,
// RULE: MLFSUGG8
        MissingGenericHRefLang,
// RULE: MLFSUGG9
        MissingXDefaultHRefLang,
        WithUnknownLanguageCodes,
        WithUnknownCountryCodes,
        WithUnusualLanguageCountryPairs,
// RULE: INT11
        HRefLangToOutOfSessionUrls,
// RULE: INT14
        HRefLangToNonCrawledUrls,
// RULE: INT13
        HRefLangToNonHtmlPages,
        HRefLangToNoIndexPages,
// RULE: INT12
        HRefLangToNonCanonicalPages,
        HRefLangToHttpIssueUrls,
// RULE: INT15
        HRefLangToNoReturnTag,
// RULE: INT16
        XDefaultToCachableRedirect,
        NonMatchingLanguageDirectives,
    }

    /// <summary>
    /// Also implicitly numbered: PagesBiggerThan is 1 and DuplicateStyles is 15, and Unknown stays
    /// 0 as the default of an unset field.
    /// </summary>
    public enum PerfSuggEnum
    {
        Unknown = 0,
        PagesBiggerThan,
        FetchTimeGreaterThan,
        TTFBGreaterThan,
        MetaCharset,
        ViewStateSize,
        UniqueImgsNr,
        NestedTables,
        DomDepth,
        DomElements,
        ScriptsMoreThan,
        BlockingScripts,
        DuplicateScripts,
        StylesMoreThan,
        BlockingStyles,
        DuplicateStyles,
    }
}
