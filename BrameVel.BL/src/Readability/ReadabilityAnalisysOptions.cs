/*
 * Holds one readability check's settings as a single value: text language, an XPath and a path
 * filter for choosing page content, skip flags, and minimum word and sentence counts.
 */
namespace BrameVel.BL.Readability
{
    /// <summary>
    /// Being a struct, every assignment or argument pass copies all the settings, so changes made
    /// to a copy never reach the caller's value.
    /// </summary>
    public struct ReadabilityAnalisysOptions
    {
        public string TextLanguage { get; set; }
        public string XPath { get; set; }
        public string PathFilter { get; set; }
        public PathFilterSyntaxType PathFilterSyntax { get; set; }
        public bool SkipNonCanonicalUrls { get; set; }
        public bool SkipNoIndexPages { get; set; }
        public bool SkipEmptyElements { get; set; }
        public bool SkipLessThanWords { get; set; }
        public bool SkipLessThanSentences { get; set; }
        public int MinThresholdWords { get; set; }        
        public int MinThresholdSentences { get; set; }
    }
}
