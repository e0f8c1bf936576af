/*
 * Records one sitemap issue and checks single sitemap URLs against single rules.
 * PerformValidationRule reads a URL's raw location text (LocString) and, for some rules, its
 * parsed form (Loc). It returns either null or a new descriptor positioned at the URL's LocLine
 * and LocPosition. Count is the one observable property: its setter updates the backing field
 * first and then calls RaisePropertyChanged, which invokes every subscriber in turn. Rules built
 * here set Count to -1 in an object initializer, before any handler can be attached, so that
 * assignment finds no subscribers.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using BrameVel.Spider;

namespace BrameVel.BL.XmlSitemaps
{
    /// <summary>
    /// One issue found in a sitemap, with its first position. Rules built here set Count to -1.
    /// </summary>
    public class ValidationDescriptor : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Count, so a descriptor built with only the constructor reports Count 0
        /// until it is set.
        /// </summary>
        private int count;

        /// <summary>
        /// SitemapUri can be set only here; every other property stays writable after construction.
        /// </summary>
        public ValidationDescriptor(Uri sitemapUri)
        {
            this.SitemapUri = sitemapUri;
        }

        public Uri SitemapUri { get; private set; }
        public string Message { get; set; }
        public SeverityType Severity { get; set; }
        public EnumIssueType IssueType { get; set; }
        /// <summary>
        /// Holds LocLine.Value for rule results; nothing here checks its range.
        /// </summary>
        public int FirstOccurrenceLineNumber { get; set; }
        public int FirstOccurrenceLinePosition { get; set; }
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                // The event is raised only on an actual change, so setting the same value is
                // silent.
                if (this.count != value)
                {
                    this.count = value;
                    RaisePropertyChanged("Count");
                }
            }
        }

        /// <summary>
        /// Among the rules handled here, IdnToBePunyCoded and PathToBePercentEncoded report Error,
        /// and NoHashInUrlIfNotPrettyUrl and RootPathNeedsTrailingSlash report Warning. Nothing
        /// here produces Info.
        /// </summary>
        public enum SeverityType
        {
            Error,
            Warning,
            Info
        }

        /// <summary>
        /// Of these members, PerformValidationRule handles only IdnToBePunyCoded,
        /// PathToBePercentEncoded, NoHashInUrlIfNotPrettyUrl and RootPathNeedsTrailingSlash.
        /// Passing any other member returns null.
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

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each subscriber is invoked separately, synchronously on the calling thread, in
        /// subscription order.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the event into a local first means a handler detached on another thread
            // after this read is still called, while the null check cannot be undone by that
            // detach.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                // If a subscriber throws, later subscribers are skipped and the exception leaves
                // the Count setter. The new value has already been stored by then.
                foreach (PropertyChangedEventHandler subscriber in handler.GetInvocationList())
                {
                    subscriber(this, e);
                }
            }
        }

        /// <summary>
        /// Checks one rule against one sitemap URL. Returns null when the rule holds, the URL or
        /// its text is missing, the check cannot run, or the rule is not handled here. When an
        /// issue is reported, LocLine and LocPosition must have values, because .Value is read.
        /// </summary>
        public static ValidationDescriptor PerformValidationRule(SitemapUrl smUrl, EnumIssueType rule, Uri sitemapUri)
        {
            switch (rule)
            {
                case EnumIssueType.IdnToBePunyCoded:
                    {
                        // All four rules require both Loc and LocString, even where only LocString
                        // is read, so a location that failed to parse never yields an issue.
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                        {
                            return null;
                        }
                        // A location that already has an ACE prefix anywhere is taken as encoded,
                        // so it is skipped.
                        if (smUrl.LocString.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase) != -1)
                        {
                            return null;
                        }

                        Uri locUri;
                        if (!Uri.TryCreate(smUrl.LocString, UriKind.Absolute, out locUri))
                        {
                            return null;
                        }
                        // The host is taken from a fresh parse of LocString rather than from Loc.
                        string host = locUri.Host;
                        System.Globalization.IdnMapping mapping = new System.Globalization.IdnMapping();
                        // GetAscii throws ArgumentException for host names IDN mapping rejects. A
                        // pure ASCII host maps to itself and gives no issue.
                        string punyCoded = mapping.GetAscii(host);
                        // This is an ordinal string comparison, so any difference between the
                        // mapped and original host text is reported.
                        if (punyCoded != host)
                        {
                            ValidationDescriptor errorDesc = new ValidationDescriptor(sitemapUri)
                            {
                                Message = String.Format(CultureInfo.CurrentCulture,
                                    BLStrings.XmlValidatorLocIdnToBePunyCoded, host, punyCoded),
                                IssueType = rule,
                                Severity = ValidationDescriptor.SeverityType.Error,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1
                            };
                            return errorDesc;
                        }
                        return null;
                    }
                case EnumIssueType.PathToBePercentEncoded:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                        {
                            return null;
                        }
                        string hostMark = "://";
                        // Only the first "://" counts, and a location without one is skipped.
                        int hostMarkIdx = smUrl.LocString.IndexOf(hostMark, StringComparison.InvariantCultureIgnoreCase);
                        if (hostMarkIdx == -1)
                        {
                            return null;
                        }
                        // A location with nothing after the host has no path to compare and passes
                        // this rule.
                        int pathMarkIdx = smUrl.LocString.IndexOf("/", hostMarkIdx + hostMark.Length, StringComparison.InvariantCultureIgnoreCase);
                        if (pathMarkIdx == -1)
                        {
                            return null;
                        }
                        string rawPath = smUrl.LocString.Substring(pathMarkIdx);
                        int hashIdx = rawPath.IndexOf('#');
                        if (hashIdx != -1)
                        {
                            // The fragment is cut off because PathAndQuery never contains it. The
                            // query is kept because PathAndQuery does contain it.
                            rawPath = rawPath.Substring(0, hashIdx);
                        }
                        // In the example above, PathAndQuery is "/a%20b?x=1", which differs from
                        // "/a b?x=1", so an Error is returned.
                        string normalPath = smUrl.Loc.PathAndQuery;
                        // Case is ignored, so "%2f" and "%2F" count as equal and are not reported.
                        if (String.Compare(rawPath, normalPath, StringComparison.InvariantCultureIgnoreCase) != 0)
                        {
                            ValidationDescriptor errorDesc = new ValidationDescriptor(sitemapUri)
                            {
                                Message = BLStrings.XmlValidatorPathToBePercentEncoded,
                                IssueType = rule,
                                Severity = ValidationDescriptor.SeverityType.Error,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1
                            };
                            return errorDesc;
                        }
                        return null;
                    }
                case EnumIssueType.NoHashInUrlIfNotPrettyUrl:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                        {
                            return null;
                        }
                        // Only the first '#' is examined.
                        int hashPos = smUrl.LocString.IndexOf('#');
                        if (hashPos != -1)
                        {
                            int exclamationMarkPos = smUrl.LocString.IndexOf('!', hashPos);
                            // A fragment starting with "#!" is allowed. Any other '#' is reported
                            // as a warning.
                            if (exclamationMarkPos == hashPos + 1)
                            {
                                return null;
                            }
                            ValidationDescriptor errorDesc = new ValidationDescriptor(sitemapUri)
                            {
                                Message = BLStrings.XmlValidatorNoHashInUrlIfNotPrettyUrl,
                                IssueType = rule,
                                Severity = ValidationDescriptor.SeverityType.Warning,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1
                            };
                            return errorDesc;
                        }
                        return null;
                    }
                case EnumIssueType.RootPathNeedsTrailingSlash:
                    {
                        if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
                        {
                            return null;
                        }
                        // Works on a copy of the text; smUrl.LocString itself is not changed.
                        string url = smUrl.LocString;
                        int queryPos = url.IndexOf('?');
                        if (queryPos != -1)
                        {
                            // The query is cut before the fragment. A '#' that appears after '?'
                            // is removed together with the query, and one before '?' is removed
                            // next.
                            url = url.Substring(0, queryPos);
                        }
                        int hashPos = url.IndexOf('#');
                        if (hashPos != -1)
                        {
                            url = url.Substring(0, hashPos);
                        }
                        string hostMark = "://";
                        int hostMarkPos = url.IndexOf(hostMark, StringComparison.InvariantCultureIgnoreCase);
                        if (hostMarkPos == -1)
                        {
                            return null;
                        }
                        int pathMarkPos = url.IndexOf("/", hostMarkPos + hostMark.Length, StringComparison.InvariantCultureIgnoreCase);
                        if (pathMarkPos == -1)
                        {
                            ValidationDescriptor errorDesc = new ValidationDescriptor(sitemapUri)
                            {
                                Message = BLStrings.XmlValidatorRootPathNeedsTrailingSlash,
                                IssueType = rule,
                                Severity = ValidationDescriptor.SeverityType.Warning,
                                FirstOccurrenceLineNumber = smUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
                                Count = -1
                            };
                            return errorDesc;
                        }
                        return null;
                    }
                default:
                    // Reached by every issue type not listed above, including the schema, encoding
                    // and hint types.
                    return null;
            }
        }

    }
}
