/*
 * Describes one issue found while validating an XML sitemap and holds the checks for single loc
 * entries. PerformValidationRule runs one rule against one parsed sitemap URL. It returns a
 * descriptor placed at the loc's line and position, or null when the rule passes or cannot be
 * evaluated. Only four per-URL rules are handled; every other issue type yields null.
 */
using System;
using System.Globalization;
using System.Web;
using BrameVel.Spider.Links;
using BrameVel.Spider;

namespace BrameVel.BL.XmlSitemaps
{
    /// <summary>
    /// Every issue built by PerformValidationRule has Count -1 and takes its line and position from
    /// the loc's LocLine and LocPosition. It also carries the sitemap Uri passed in by the caller.
    /// </summary>
    public class SitemapValidationDescriptor : ValidationDescriptor
    {
        /// <summary>
        /// In PerformValidationRule, only IdnToBePunyCoded, PathToBePercentEncoded,
        /// NoHashInUrlIfNotPrettyUrl and RootPathNeedsTrailingSlash have cases; every other member
        /// falls to the default branch and returns null.
        /// </summary>
        public enum EnumIssueType
        {
            SchemaValidation,
            WrongContentType,
            WrongEncoding,
            SizeExceedingLimitMB,
            XmlValidationException,
            InfoSitemapType,
            InfoValidationCompleted,
            InvalidAbsUrl,
            OutOfDomainAuth,
            LocOutOfFolder,
            ExceedingMaxUrlsLimit,
            IdnToBePunyCoded,
            PathToBePercentEncoded,
            NoHashInUrlIfNotPrettyUrl,
            RootPathNeedsTrailingSlash,
            LocAlreadyPresent,
            HintDefPriority,
            HintZeroPriority,
            HintPriorityOmittable,
            HintChangeFrequencyOmittable
        }

        /// <summary>
        /// The sitemap being validated is stored so each issue can be tied to the file it came
        /// from.
        /// </summary>
        public SitemapValidationDescriptor(Uri sitemapUri)
        {
            SitemapUri = sitemapUri;
        }

        /// <summary>
        /// Only the constructor assigns this, so an issue stays tied to one sitemap.
        /// </summary>
        public Uri SitemapUri { get; private set; }

        /// <summary>
        /// PerformValidationRule sets this to the rule it ran, so the issue type always matches the
        /// check that produced it.
        /// </summary>
        public EnumIssueType IssueType { get; set; }

        /// <summary>
        /// Each handled rule first returns null when the URL, its parsed Loc or its raw LocString
        /// is missing. A loc that did not parse as a Uri therefore yields no per-URL issue.
        /// </summary>
        public static SitemapValidationDescriptor PerformValidationRule(BrameVel.Spider.SitemapUrl smUrl, EnumIssueType rule, Uri sitemapUri)
        {
            // Each case checks one loc. It returns a new descriptor on failure and null on
            // success, so callers can run every rule and keep the non-null results.
            switch (rule)
            {
                case EnumIssueType.IdnToBePunyCoded:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                            return null;

                        // Hosts already containing an xn-- label are taken as converted and are
                        // not checked. Otherwise the host is passed through IdnMapping.GetAscii,
                        // and any difference means it holds non-ASCII characters. That raises an
                        // Error naming both forms.
                        if (smUrl.LocString.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase) == -1)
                        {
                            Uri uri;
                            // The raw LocString is parsed again as an absolute Uri so the host is
                            // read from the text as written. If that parse fails, the rule gives
                            // no result.
                            if (!Uri.TryCreate(smUrl.LocString, UriKind.Absolute, out uri))
                                return null;

                            string origHost = uri.Host;

                            var idnHelper = new System.Globalization.IdnMapping();
                            // For a host that is already plain ASCII, GetAscii returns it as it
                            // is, so no issue is raised. For a host such as "bücher.example", the
                            // result carries an xn-- label, the strings differ and an Error is
                            // built.
                            string punyHost = idnHelper.GetAscii(origHost);
                            if (punyHost != origHost)
                            {
                                SitemapValidationDescriptor desc = new SitemapValidationDescriptor(sitemapUri)
                                {
                                    Message = string.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorLocIdnToBePunyCoded, origHost, punyHost),
                                    IssueType = rule,
                                    Severity = SeverityType.Error,
                                    FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                    FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                    Count = -1,
                                };
                                return desc;
                            }
                        }
                        // Reached when the loc already contains an xn-- label or its host converts
                        // to itself.
                        return null;
                    }
                case EnumIssueType.PathToBePercentEncoded:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                            return null;

                        string prot = "://";
                        int headEnd = smUrl.LocString.IndexOf(prot, StringComparison.InvariantCultureIgnoreCase);
                        if (headEnd == -1)
                            return null;

                        int firstSlash = smUrl.LocString.IndexOf("/", headEnd + prot.Length, StringComparison.InvariantCultureIgnoreCase);
                        // A loc with no slash after the host has no path to compare.
                        if (firstSlash == -1)
                            return null;

                        string locPath = smUrl.LocString.Substring(firstSlash);
                        int frag = locPath.IndexOf('#');
                        if (frag != -1)
                            locPath = locPath.Substring(0, frag);

                        // PathAndQuery holds the escaped form. For the example it is "/a%20b?q=1",
                        // so the comparison below differs and an Error is raised. A loc already
                        // written as "/a%20b?q=1" matches.
                        string fullPath = smUrl.Loc.PathAndQuery;

                        // The comparison ignores case, so escapes that differ only in hex letter
                        // case, such as %2f and %2F, are not reported.
                        if (string.Compare(locPath, fullPath, StringComparison.InvariantCultureIgnoreCase) != 0)
                        {
                            SitemapValidationDescriptor desc = new SitemapValidationDescriptor(sitemapUri)
                            {
                                Message = BLStrings.XmlValidatorPathToBePercentEncoded,
                                IssueType = rule,
                                Severity = SeverityType.Error,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1,
                            };
                            return desc;
                        }

                        return null;
                    }
                case EnumIssueType.NoHashInUrlIfNotPrettyUrl:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                            return null;

                        // Only the first '#' in the loc is examined.
                        int hashmarkPos = smUrl.LocString.IndexOf('#');
                        if (hashmarkPos != -1)
                        {
                            int explPos = smUrl.LocString.IndexOf('!', hashmarkPos);
                            if (explPos == hashmarkPos + 1)
                                return null;

                            SitemapValidationDescriptor desc = new SitemapValidationDescriptor(sitemapUri)
                            {
                                Message = BLStrings.XmlValidatorNoHashInUrlIfNotPrettyUrl,
                                IssueType = rule,
                                Severity = SeverityType.Warning,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1,
                            };
                            return desc;
                        }

                        return null;
                    }
                case EnumIssueType.RootPathNeedsTrailingSlash:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                            return null;

                        string step1 = smUrl.LocString;
                        // The query is cut first, which also removes any fragment after it. The
                        // '#' cut then handles fragments that come before any '?'.
                        int qPos = step1.IndexOf('?');
                        if (qPos != -1)
                            step1 = step1.Substring(0, qPos);
                        int fPos = step1.IndexOf('#');
                        if (fPos != -1)
                            step1 = step1.Substring(0, fPos);

                        string prot = "://";
                        int pathStart = step1.IndexOf(prot, StringComparison.InvariantCultureIgnoreCase);
                        // A loc without "://" has no host to check, so no issue is raised.
                        if (pathStart == -1)
                            return null;

                        int trailingSlashPos = step1.IndexOf("/", pathStart + prot.Length, StringComparison.InvariantCultureIgnoreCase);
                        if (trailingSlashPos == -1)
                        {
                            SitemapValidationDescriptor desc = new SitemapValidationDescriptor(sitemapUri)
                            {
                                Message = BLStrings.XmlValidatorRootPathNeedsTrailingSlash,
                                IssueType = rule,
                                Severity = SeverityType.Warning,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1,
                            };
                            return desc;
                        }

                        // Reached when a slash follows the host, whether it is the root slash or
                        // the start of a longer path.
                        return null;
                    }
                default:
                    return null;
            }
        }

    }
}
