/*
 * Holds the settings for one readability run as a mutable struct (text language, an XPath, a path
 * filter and its syntax, and flags with minimum counts for skipping pages or elements), and
 * defines an attribute that looks up localized text for each path filter syntax in BLStrings.
 */
using System.Xml.Serialization;
using BrameVel.BL.Readability.LanguageDetectors;
using BrameVel.BL.Readability.ScoreSystems;
using BrameVel.BL.Readability.ScoreSystems.IT;
using BrameVel.Spider;
using BrameVel.Spider.Data;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Readability
{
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

    public class PathFilterSyntaxTypeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        /// <summary>
        /// The resource key is "PathFilterSyntaxType" plus the enum member's name, so renaming a
        /// member needs a matching key in BLStrings.
        /// </summary>
        public PathFilterSyntaxTypeLocalizedDescriptionAttribute(PathFilterSyntaxType syntaxType)
            : base("PathFilterSyntaxType" + syntaxType.ToString(), typeof(BLStrings))
        {
        }
    }
}
