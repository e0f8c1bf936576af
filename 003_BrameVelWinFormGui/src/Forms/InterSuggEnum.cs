/*
 * Identifies each international suggestion report, with Unknown as the zero default: pages with
 * and without hreflang, hreflang consistency, language and country codes, where hreflang links
 * point, x-default redirects and language directives that disagree.
 */
namespace BrameVel.WinFormGui.Forms
{
    public enum InterSuggEnum
    {
        Unknown = 0,
        WithHRefLang = 1,
        WithoutHRefLang = 2,
        NotSelfReferringHRefLang = 3,
        OnlyOneHRefLang = 4,
        InconsistentHRefLang = 5,
        NoIndexWithHRefLang = 6,
        NonCanonicalWithHRefLang = 7,
        MissingGenericHRefLang = 8,
        MissingXDefaultHRefLang = 9,
        WithUnknownLanguageCodes = 10,
        WithUnknownCountryCodes = 11,
        WithUnusualLanguageCountryPairs = 12,
        HRefLangToOutOfSessionUrls = 13,
        HRefLangToNonCrawledUrls = 14,
        HRefLangToNonHtmlPages = 15,
        HRefLangToNoIndexPages = 16,
        HRefLangToNonCanonicalPages = 17,
        HRefLangToHttpIssueUrls = 18,
        HRefLangToNoReturnTag = 19,
        XDefaultToCachableRedirect = 20,
        NonMatchingLanguageDirectives = 21
    }
}
