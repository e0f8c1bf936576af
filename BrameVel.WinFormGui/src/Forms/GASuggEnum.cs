/*
 * Identifies each analytics-code suggestion category, with Unknown as the zero default. The other
 * members cover code presence, absence, repetition, script styles and GA/GTM combinations.
 */
namespace BrameVel.WinFormGui.Forms
{
    public enum GASuggEnum
    {
        Unknown = 0,
        WithGACode = 1,
        WithoutGACode = 2,
        RepeatedCode = 3,
        MultipleCode = 4,
        SynchScript = 5,
        CustomVars = 6,
        GlobalSiteTagCode = 7,
        OldAnalyticsJsCode = 8,
        OldGaJsCode = 9,
        UrchinCode = 10,
        WithGtmCode = 11,
        WithoutGtmCode = 12,
        NoGaAndNoGtm = 13,
        BothGaAndGtm = 14
    }
}
