/*
 * Identifies each HTML-tag suggestion category, with Unknown as the zero default. Titles,
 * descriptions and the first H1 each have missing and duplicate members, and the Can variants sit
 * beside the plain duplicate members.
 */
namespace BrameVel.WinFormGui.Forms
{
    public enum HtmlSuggEnum
    {
        Unknown = 0,
        MissingTitle = 1,
        MissingDescr = 2,
        TitleDupes = 3,
        TitleDupesCan = 4,
        ShortTitles = 5,
        LongTitles = 6,
        NonInfoTitles = 7,
        DescrDupes = 8,
        DescrDupesCan = 9,
        ShortDescrs = 10,
        LongDescrs = 11,
        TruncatedTitles = 12,
        TooManyWords = 13,
        TruncatedDescrs = 14,
        MissingFirstH1 = 15,
        MultipleH1 = 16,
        FirstH1Dupes = 17,
        FirstH1DupesCan = 18
    }
}
