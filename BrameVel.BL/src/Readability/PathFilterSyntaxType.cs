/*
 * Says how a readability check reads its path filter: Allow keeps only the paths that match it,
 * Disallow skips them (both matched like a robots.txt path, wildcards included), Regex keeps the
 * paths that match it as a regular expression, PlainText keeps the paths that hold its text.
 */
namespace BrameVel.BL.Readability
{
    public enum PathFilterSyntaxType
    {
        [PathFilterSyntaxTypeLocalizedDescription(PathFilterSyntaxType.Allow)]
        Allow,
        [PathFilterSyntaxTypeLocalizedDescription(PathFilterSyntaxType.Disallow)]
        Disallow,
        [PathFilterSyntaxTypeLocalizedDescription(PathFilterSyntaxType.Regex)]
        Regex,
        [PathFilterSyntaxTypeLocalizedDescription(PathFilterSyntaxType.PlainText)]
        PlainText,

        /* other names callers use for the values above */

        Wildcard = Allow
    }
}
