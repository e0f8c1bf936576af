/*
 * Checks one fetched sitemap and reports each finding as a ValidationDescriptor raised through the
 * ValidationIssue event. Validate first applies page-level preconditions and warnings, then
 * ValidateXml reads only the root element to pick the index or urlset schema set, and then runs a
 * schema-validating pass over the items with per-URL rules, duplicate tracking and summary hints.
 * Every issue goes through OnValidationIssue, which updates the severity and row counters before
 * calling subscribers. Schema messages arrive in ValidationCallBack, which shares the sitemapUri
 * field and the dicVal cache with ValidateXml. A full pass ends with a summary row and then
 * ValidationCompleted, and UriHashbangComparer decides which locs count as duplicates.
 */
namespace BrameVel.BL.XmlSitemaps
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using Spider;
    using Spider.DB.Entities;
    using Spider.Helper;
    using Schemas;
    using static Spider.XmlSitemap;

    /// <summary>
    /// Validates one fetched sitemap and reports every finding through the ValidationIssue event,
    /// keeping running counts by severity.
    /// </summary>
    public class XmlValidatorHelper
    {
        /// <summary>
        /// Severity totals include every repeat of a deduplicated schema message, while CntRows
        /// counts only issues actually raised to subscribers; one schema error seen three times
        /// adds 3 to CntErrors but 1 to CntRows.
        /// </summary>
        public int CntErrors { get; private set; }
        public int CntWarnings { get; private set; }
        public int CntInfo { get; private set; }
        public int CntRows { get; private set; }
        /// <summary>
        /// Assigned once, after the item loop, to the number of entries whose loc parsed; it stays
        /// 0 when the run stops, throws during parsing, or the root is neither an index nor a
        /// urlset.
        /// </summary>
        public int CntLocs { get; private set; }

        /// <summary>
        /// Called at the start of each Validate, so counts cover only the most recent sitemap.
        /// </summary>
        public void InitCounters()
        {
            CntErrors = 0;
            CntWarnings = 0;
            CntInfo = 0;
            CntRows = 0;
            CntLocs = 0;
        }

        /// <summary>
        /// Kept as a field because ValidationCallBack, invoked by the schema-validating reader, has
        /// no other way to know which sitemap a schema issue belongs to.
        /// </summary>
        private Uri sitemapUri;
        /// <summary>
        /// Volatile because Stop may be called from another thread while a validation loop polls
        /// this flag.
        /// </summary>
        private volatile bool stopped;

        /// <summary>
        /// Only sets the flag; the root sniff checks it between nodes and the item loop between
        /// items, so a stop takes effect at the next one read.
        /// </summary>
        public void Stop()
        {
            stopped = true;
        }

        /// <summary>
        /// Precondition failures are thrown as XmlValidationException and reported as a single
        /// error, which skips all later checks.
        /// </summary>
        public void Validate(string xml, CrawledPage page, Uri sitemapUri)
        {
            InitCounters();

            // The catch blocks also cover the XML passes, so an XmlException thrown while items
            // are enumerated ends the run with one error and no duplicate rows, hints, summary or
            // completion event.
            try
            {
                // These guards run before any parsing; each one aborts validation with exactly one
                // error issue.
                if (page.Path == "robots.txt")
                    throw new XmlValidationException(BLStrings.XmlValidatorValidationNotSupporteForRobotsTxt);

                // The extension comes from the page path and is compared ignoring case, so .GZ is
                // refused as well.
                string pathExtension = CrawledPage.GetPathExtension(page);
                if (String.Compare(pathExtension, ".gz", StringComparison.InvariantCultureIgnoreCase) == 0)
                    throw new XmlValidationException(BLStrings.XmlValidatorValidationNotSupporteForGZippedSitemaps);

                // The message shows the status both as its number and as its enum name.
                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                    throw new XmlValidationException(String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorInvalidStatusCode, (int)page.StatusCode, page.StatusCode));

                // Checked before emptiness, so a truncated page with no body reports truncation
                // rather than empty content.
                if (page.Truncated)
                    throw new XmlValidationException(BLStrings.XmlValidatorDocIsTruncated);

                // Null and empty text both fail here, so ValidateXml never gets null text from
                // Validate.
                if (String.IsNullOrEmpty(xml))
                    throw new XmlValidationException(BLStrings.XmlValidatorEmptyContent);

                // A wrong content type or encoding is only a warning, so validation goes on to the
                // XML checks.
                if (!HttpFetcher.IsContentTypeXml(page.ContentType))
                {
                    string message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorWrongContentType, page.ContentType);
                    // Document-level issues in this class carry -1 for line, position and Count,
                    // while located issues take the reader's line and position.
                    var vd = new SitemapValidationDescriptor(sitemapUri)
                    {
                        Message = message,
                        IssueType = SitemapValidationDescriptor.EnumIssueType.WrongContentType,
                        Severity = ValidationDescriptor.SeverityType.Warning,
                        FirstOccurrenceLineNumber = -1,
                        FirstOccurrenceLinePosition = -1,
                        Count = -1
                    };
                    // Pushed issues pass through OnValidationIssue, so this warning adds to
                    // CntWarnings and CntRows like any other.
                    PushValidationIssue(vd);
                }

                // An empty charset is not flagged; only an explicit non UTF-8 value is.
                if (!String.IsNullOrEmpty(page.CharacterSet) && String.Compare(page.CharacterSet, "UTF-8", StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    string message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorWrongEncoding, page.CharacterSet);
                    var vd = new SitemapValidationDescriptor(sitemapUri)
                    {
                        Message = message,
                        IssueType = SitemapValidationDescriptor.EnumIssueType.WrongEncoding,
                        Severity = ValidationDescriptor.SeverityType.Warning,
                        FirstOccurrenceLineNumber = -1,
                        FirstOccurrenceLinePosition = -1,
                        Count = -1
                    };
                    PushValidationIssue(vd);
                }

                int maxSizeMB = 50;
                // 50 * 1024 * 1024 = 52,428,800 bytes; a larger page is reported as an error but
                // is still parsed.
                int maxBytes = maxSizeMB * 1024 * 1024;
                // page.Bytes is compared, not the length of xml, so this check depends on the size
                // recorded for the page.
                if (page.Bytes > maxBytes)
                {
                    var vd = new SitemapValidationDescriptor(sitemapUri)
                    {
                        Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorSitemapSizeExceedingLimitMB, maxSizeMB),
                        IssueType = SitemapValidationDescriptor.EnumIssueType.SizeExceedingLimitMB,
                        Severity = ValidationDescriptor.SeverityType.Error,
                        FirstOccurrenceLineNumber = -1,
                        FirstOccurrenceLinePosition = -1,
                        Count = -1
                    };
                    PushValidationIssue(vd);
                }

                // Reached only when no precondition threw; warnings already pushed above stay
                // raised even if this call later throws.
                ValidateXml(xml, sitemapUri);
            }
            catch (XmlValidationException ex)
            {
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = ex.Message,
                    IssueType = SitemapValidationDescriptor.EnumIssueType.XmlValidationException,
                    Severity = ValidationDescriptor.SeverityType.Error,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = 1
                };
                PushValidationIssue(vd);
            }
            catch (XmlException ex)
            {
                // The parser's line and position are carried over so the row points at the first
                // malformed spot; issues raised before the exception keep their counts.
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = ex.Message,
                    IssueType = SitemapValidationDescriptor.EnumIssueType.XmlValidationException,
                    Severity = ValidationDescriptor.SeverityType.Error,
                    FirstOccurrenceLineNumber = ex.LineNumber,
                    FirstOccurrenceLinePosition = ex.LinePosition,
                    Count = 1
                };
                PushValidationIssue(vd);
            }
        }

        /// <summary>
        /// The root element is read in a first pass to pick the schema set, and the
        /// schema-validating item pass runs second.
        /// </summary>
        private void ValidateXml(string xmlText, Uri sitemapUri)
        {
            this.sitemapUri = sitemapUri;
            // Schema messages are deduplicated per sitemap, so this cache must be emptied before
            // every run.
            dicVal.Clear();

            // Resetting here means a Stop issued before this point has no effect on this run.
            stopped = false;

            if (xmlText == null)
                return;

            // Left as NotSitemap unless the sniff assigns a type, which sends the switch below to
            // its error branch.
            EnumSitemapType sitemapType = Spider.XmlSitemap.EnumSitemapType.NotSitemap;

            // The root-sniffing reader does no schema validation and has no resolver, so external
            // DTDs are not fetched.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null, ValidationType = ValidationType.None };
            using (XmlReader reader = XmlReader.Create(new StringReader(xmlText), readerSettings))
            {
                while (reader.Read())
                {
                    if (stopped)
                        break;

                    // Requiring depth 0 and an element node passes over the XML declaration,
                    // comments and processing instructions that may precede the root.
                    if (reader.NodeType == XmlNodeType.Element && reader.Depth == 0)
                    {
                        sitemapType = GetSitemapTypeFromRootNode(reader);
                        // Only the first depth-0 element matters; reading stops there to avoid
                        // parsing the whole document twice.
                        break;
                    }
                }
            }

            // A stop during the sniff exits with no type row and no completion event; the counters
            // keep whatever Validate had already raised.
            if (stopped)
                return;

            ValidationDescriptor.SeverityType sev;
            string msg;
            // The default branch covers NotSitemap and any other value with an error; only index
            // and urlset roots give an info row.
            switch (sitemapType)
            {
                default:
                    sev = ValidationDescriptor.SeverityType.Error;
                    msg = BLStrings.XmlValidatorDocIsNotValidSitemapType;
                    break;
                case EnumSitemapType.SitemapIndex:
                    sev = ValidationDescriptor.SeverityType.Info;
                    msg = BLStrings.XmlValidatorDocIsIndexSitemap;
                    break;
                case EnumSitemapType.NormalSitemap:
                    sev = ValidationDescriptor.SeverityType.Info;
                    msg = BLStrings.XmlValidatorDocIsNormalSitemap;
                    break;
            }

            var vdd = new SitemapValidationDescriptor(sitemapUri)
            {
                Message = msg,
                IssueType = SitemapValidationDescriptor.EnumIssueType.InfoSitemapType,
                Severity = sev,
                FirstOccurrenceLineNumber = -1,
                FirstOccurrenceLinePosition = -1,
                Count = -1
            };
            // Raised directly rather than through PushValidationIssue; both routes update counters
            // and call subscribers the same way.
            OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vdd));

            // Anything other than an index or urlset gets only the type error and the completion
            // notice.
            if (sitemapType != EnumSitemapType.SitemapIndex && sitemapType != EnumSitemapType.NormalSitemap)
            {
                OnValidationCompleted(new ItemEventArgs<Uri>(sitemapUri));
                return;
            }

            // A separate settings object from the sniff; ReportValidationWarnings lets
            // warning-level schema events reach ValidationCallBack, where GetSeverity maps them to
            // Warning.
            var settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            // Every schema event from the item pass lands in ValidationCallBack, which
            // deduplicates it through dicVal.
            settings.ValidationEventHandler += ValidationCallBack;

            // Each schema string is parsed again on every run by GetEmbeddedSchema.
            string schemaXml = sitemapType == EnumSitemapType.SitemapIndex ? EmbeddedSchemas.siteindex : EmbeddedSchemas.sitemap;
            AddEmbeddedSchema(settings, schemaXml);
            // Only a urlset can carry the image, video, mobile, news and xhtml extensions, so
            // those schemas are added just for it.
            if (sitemapType == EnumSitemapType.NormalSitemap)
            {
                AddEmbeddedSchema(settings, EmbeddedSchemas.sitemap_image);
                AddEmbeddedSchema(settings, EmbeddedSchemas.sitemap_video);
                AddEmbeddedSchema(settings, EmbeddedSchemas.sitemap_mobile);
                AddEmbeddedSchema(settings, EmbeddedSchemas.sitemap_news);
                AddEmbeddedSchema(settings, EmbeddedSchemas.xml);
                AddEmbeddedSchema(settings, EmbeddedSchemas.xhtml1_strict);
            }

            IEnumerable<SitemapUrl> iSitemapUrls = Spider.XmlSitemap.IterateSitemapItems(xmlText, sitemapType, settings);

            // Local tallies; only cntLocs is copied to a public property, the others feed the
            // summary hints after the loop.
            int cntLocs = 0;
            int cntHighestPriority = 0;
            int cntZeroPriority = 0;
            // Counts every item that carries any priority, whatever its value, and feeds the
            // omittable-priority hint.
            int cntFreqPrioritySameAsLast = 0;
            int cntChangeFreq = 0;

            // Duplicates are detected with this comparer, so URLs differing only in a #! fragment
            // stay distinct.
            var dicLocUrl = new Dictionary<Uri, SitemapValidationDescriptor>(new UriHashbangComparer());

            foreach (var sitemapUrl in iSitemapUrls)
            {
                // A stop skips the completion event and the summary hints.
                if (stopped)
                    return;

                // Null items are skipped without touching any counter.
                if (sitemapUrl == null)
                    continue;

                if (sitemapUrl.Loc == null)
                {
                    // Entries with a blank loc are skipped without an issue; only unparsable text
                    // is reported.
                    if (String.IsNullOrEmpty(sitemapUrl.LocString))
                        continue;

                    // LocLine and LocPosition are unwrapped with .Value here and below, so they
                    // must be set whenever loc text is present.
                    var vd = new SitemapValidationDescriptor(sitemapUri)
                    {
                        Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorLocInvalidAbsUrl, sitemapUrl.LocString),
                        IssueType = SitemapValidationDescriptor.EnumIssueType.InvalidAbsUrl,
                        Severity = ValidationDescriptor.SeverityType.Error,
                        FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                        FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                        Count = -1
                    };
                    OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
                }
                else
                {
                    // Counted for every parsed loc, including out-of-domain, out-of-folder and
                    // duplicate ones.
                    cntLocs++;

                    // Case-sensitive invariant comparison passed to IsWithinSitemapPath.
                    StringComparison sc = StringComparison.InvariantCulture;

                    // The folder check runs only when scheme and authority already match, so a URL
                    // gets at most one of these two errors.
                    if (!LinkHelper.HaveSameAuthAndSchema(sitemapUrl.Loc, sitemapUri))
                    {
                        var vd = new SitemapValidationDescriptor(sitemapUri)
                        {
                            Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorLocOutOfDomainAuth, sitemapUrl.Loc),
                            IssueType = SitemapValidationDescriptor.EnumIssueType.OutOfDomainAuth,
                            Severity = ValidationDescriptor.SeverityType.Error,
                            FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                            FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                            Count = -1
                        };
                        OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
                    }
                    else if (!IsWithinSitemapPath(sitemapUrl.Loc, sitemapUri, sc))
                    {
                        var vd = new SitemapValidationDescriptor(sitemapUri)
                        {
                            Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorLocOutOfFolder, sitemapUrl.Loc),
                            IssueType = SitemapValidationDescriptor.EnumIssueType.LocOutOfFolder,
                            Severity = ValidationDescriptor.SeverityType.Error,
                            FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                            FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                            Count = -1
                        };
                        OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
                    }

                    // The four rule checks run for every parsed loc whatever the domain and folder
                    // results; a null result means nothing is reported for that rule.
                    var vdPathPercEnc = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl, SitemapValidationDescriptor.EnumIssueType.PathToBePercentEncoded, sitemapUri);
                    if (vdPathPercEnc != null)
                    {
                        OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vdPathPercEnc));
                    }

                    var vdIdn = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl, SitemapValidationDescriptor.EnumIssueType.IdnToBePunyCoded, sitemapUri);
                    if (vdIdn != null)
                    {
                        OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vdIdn));
                    }

                    var vdHashInPath = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl, SitemapValidationDescriptor.EnumIssueType.NoHashInUrlIfNotPrettyUrl, sitemapUri);
                    if (vdHashInPath != null)
                    {
                        OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vdHashInPath));
                    }

                    var vdRootPathSlash = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl, SitemapValidationDescriptor.EnumIssueType.RootPathNeedsTrailingSlash, sitemapUri);
                    if (vdRootPathSlash != null)
                    {
                        OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vdRootPathSlash));
                    }

                    Uri loc = sitemapUrl.Loc;

                    // A null value marks a first occurrence; the descriptor is created on the
                    // second sighting with Count 0 and incremented, so three copies give Count 2.
                    if (dicLocUrl.TryGetValue(loc, out var vd1))
                    {
                        if (vd1 == null)
                        {
                            // The descriptor records the line and position of the second sighting,
                            // not the first, since the first left only a null marker.
                            vd1 = new SitemapValidationDescriptor(sitemapUri)
                            {
                                Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorLocAlreadyPresent, sitemapUrl.Loc),
                                IssueType = SitemapValidationDescriptor.EnumIssueType.LocAlreadyPresent,
                                Severity = ValidationDescriptor.SeverityType.Error,
                                FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                                FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                                Count = 0
                            };
                            dicLocUrl[loc] = vd1;
                        }
                        vd1.Count++;
                    }
                    else
                    {
                        dicLocUrl[loc] = null;
                    }
                }

                // Priority and change frequency are tallied for items with a parsed loc and for
                // those with unparsable loc text; items with blank loc text already left through
                // continue.
                if (sitemapUrl.Priority.HasValue)
                {
                    // Only exact 0.5 and 0 are counted; other priority values add to no hint but
                    // the omittable one.
                    if (sitemapUrl.Priority == 0.5)
                        cntHighestPriority++;
                    else if (sitemapUrl.Priority == 0)
                        cntZeroPriority++;

                    cntFreqPrioritySameAsLast++;
                }

                if (sitemapUrl.ChangeFreq.HasValue)
                    cntChangeFreq++;
            }

            CntLocs = cntLocs;

            // Duplicate issues are raised only after every item is read, so each carries its final
            // count.
            foreach (var vdd1 in dicLocUrl.Values)
            {
                if (vdd1 != null)
                    OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vdd1));
            }

            // Only entries with a parsable loc count toward the 50,000 limit.
            const int MaxAllowedURLs = 50000;
            // Strictly greater, so exactly 50,000 parsed locs pass without an error.
            if (cntLocs > MaxAllowedURLs)
            {
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorSitemapExceedingMaxUrlsLimit, cntLocs, MaxAllowedURLs),
                    IssueType = SitemapValidationDescriptor.EnumIssueType.ExceedingMaxUrlsLimit,
                    Severity = ValidationDescriptor.SeverityType.Error,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = -1
                };
                OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
            }

            // Example: three items with priority exactly 0.5 give one Info row with Count 3; the
            // literal 0.5 is only a format argument.
            if (cntHighestPriority > 0)
            {
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorHintDefPriority, cntHighestPriority, 0.5),
                    IssueType = SitemapValidationDescriptor.EnumIssueType.HintDefPriority,
                    Severity = ValidationDescriptor.SeverityType.Info,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = cntHighestPriority
                };
                OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
            }

            // Raised as a Warning, so it adds to the error-plus-warning total in the completion
            // summary; 0.1 is only a format argument.
            if (cntZeroPriority > 0)
            {
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorHintZeroPriority, cntZeroPriority, 0.1),
                    IssueType = SitemapValidationDescriptor.EnumIssueType.HintZeroPriority,
                    Severity = ValidationDescriptor.SeverityType.Warning,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = cntZeroPriority
                };
                OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
            }

            if (cntFreqPrioritySameAsLast > 0)
            {
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorHintPriorityOmittable, cntFreqPrioritySameAsLast),
                    IssueType = SitemapValidationDescriptor.EnumIssueType.HintPriorityOmittable,
                    Severity = ValidationDescriptor.SeverityType.Info,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = cntFreqPrioritySameAsLast
                };
                OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
            }

            // Counted whenever a change frequency is present, whatever its value.
            if (cntChangeFreq > 0)
            {
                var vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = String.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorHintChangeFrequencyOmittable, cntChangeFreq),
                    IssueType = SitemapValidationDescriptor.EnumIssueType.HintChangeFrequencyOmittable,
                    Severity = ValidationDescriptor.SeverityType.Info,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = cntChangeFreq
                };
                OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
            }

            // Reached only after a full, unstopped pass; the summary counts every error and
            // warning raised so far, including repeats of schema messages.
            OnValidationCompleted(new ItemEventArgs<Uri>(sitemapUri));

        }

        /// <summary>
        /// Parses schemaXml into an XmlSchema and adds it to the settings' schema set.
        /// </summary>
        internal static void AddEmbeddedSchema(XmlReaderSettings settings, string schemaXml)
        {
            settings.Schemas.Add(GetEmbeddedSchema(schemaXml));
        }

        private static XmlSchema GetEmbeddedSchema(string schemaXml)
        {
            using (var reader = XmlReader.Create(new StringReader(schemaXml)))
            {
                // With no handler passed, XmlSchema.Read throws on schema errors instead of
                // reporting them, so a bad embedded schema surfaces as an exception.
                return XmlSchema.Read(reader, null);
            }
        }

        /// <summary>
        /// Messages differing only in letter case share one entry and therefore one raised row.
        /// </summary>
        private readonly Dictionary<string, SitemapValidationDescriptor> dicVal = new Dictionary<string, SitemapValidationDescriptor>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The first occurrence of each message (case-insensitive) is raised as a row; repeats only
        /// bump its count and the severity counters.
        /// </summary>
        private void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            if (!dicVal.TryGetValue(args.Message, out var vd))
            {
                // The first occurrence goes through OnValidationIssue, which counts it once with a
                // row.
                dicVal[args.Message] = vd = new SitemapValidationDescriptor(sitemapUri)
                {
                    Message = args.Message,
                    IssueType = SitemapValidationDescriptor.EnumIssueType.SchemaValidation,
                    Severity = GetSeverity(args.Severity),
                    FirstOccurrenceLineNumber = args.Exception.LineNumber,
                    FirstOccurrenceLinePosition = args.Exception.LinePosition,
                    Count = 1
                };
                OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
                return;
            }

            // Repeats add to the severity counter without a row; the descriptor already sent is
            // the same object, so a subscriber keeping it sees Count grow.
            UpdateCounters(vd, false);
            vd.Count++;
        }

        /// <summary>
        /// Public, so any caller can send an issue through the same counting and notification path
        /// as the internal ones.
        /// </summary>
        public void PushValidationIssue(ValidationDescriptor vd)
        {
            OnValidationIssue(new ItemEventArgs<ValidationDescriptor>(vd));
        }

        /// <summary>
        /// Only XmlSeverityType.Warning maps to Warning; Error and any other value become Error,
        /// and no schema event maps to Info.
        /// </summary>
        private static ValidationDescriptor.SeverityType GetSeverity(XmlSeverityType xmlSeverityType)
        {
            switch (xmlSeverityType)
            {
                case XmlSeverityType.Warning:
                    return ValidationDescriptor.SeverityType.Warning;
                default:
                    return ValidationDescriptor.SeverityType.Error;
            }
        }

        private void UpdateCounters(ValidationDescriptor valDescr, bool addRow)
        {
            // Locked because callers may read counters
            // concurrently.
            lock (this)
            {
                if (valDescr.Severity == ValidationDescriptor.SeverityType.Error)
                    CntErrors++;
                else if (valDescr.Severity == ValidationDescriptor.SeverityType.Warning)
                    CntWarnings++;
                else if (valDescr.Severity == ValidationDescriptor.SeverityType.Info)
                    CntInfo++;

                // In this class addRow is false only for repeats of a deduplicated schema message.
                if (addRow)
                    CntRows++;
            }
        }

        public event EventHandler<ItemEventArgs<ValidationDescriptor>> ValidationIssue;

        private void OnValidationIssue(ItemEventArgs<ValidationDescriptor> e)
        {
            // Counters change before subscribers run, so a handler reading CntRows already sees
            // this issue included.
            UpdateCounters(e.Item, true);

            var validationIssue = ValidationIssue;
            if (validationIssue == null)
                return;

            // Each handler is invoked synchronously, in subscription order, before the next issue
            // is raised.
            foreach (Delegate del in validationIssue.GetInvocationList())
            {
                var d = (EventHandler<ItemEventArgs<ValidationDescriptor>>)del;
                d(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<Uri>> ValidationCompleted;

        /// <summary>
        /// The summary counts errors plus warnings at this moment, and is raised before the
        /// completion event.
        /// </summary>
        private void OnValidationCompleted(ItemEventArgs<Uri> e)
        {
            // Info rows are excluded; the count is taken before this Info summary row is pushed.
            int cnt = CntErrors + CntWarnings;
            // Formatted with InvariantCulture, unlike the CurrentCulture used for the other
            // messages.
            string message = String.Format(CultureInfo.InvariantCulture, BLStrings.XmlValidatorValidationCompleted, cnt);
            var vd = new SitemapValidationDescriptor(e.Item)
            {
                Message = message,
                IssueType = SitemapValidationDescriptor.EnumIssueType.InfoValidationCompleted,
                Severity = ValidationDescriptor.SeverityType.Info,
                FirstOccurrenceLineNumber = -1,
                FirstOccurrenceLinePosition = -1,
                Count = -1
            };

            PushValidationIssue(vd);

            // Fires after the summary row; the null-conditional call means no subscriber is
            // required.
            ValidationCompleted?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Matches URIs by Uri.Equals, but also requires identical fragments when either starts with
    /// #!.
    /// </summary>
    public class UriHashbangComparer : IEqualityComparer<Uri>
    {
        public bool Equals(Uri x, Uri y)
        {
            // Uri.Equals ignores the fragment, so without the check below page#!a and page#!b
            // would compare equal.
            bool b = x.Equals(y);
            if (!b)
                return false;

            string hashBang = "#!";
            // Example: page#!a against page#top passes Uri.Equals, x starts with #!, the fragments
            // differ, so the result is false; page#top against page#other stays equal.
            if ((x.Fragment != null && x.Fragment.StartsWith(hashBang, StringComparison.Ordinal)) ||
                (y.Fragment != null && y.Fragment.StartsWith(hashBang, StringComparison.Ordinal)))
            {
                if (x.Fragment == null || y.Fragment == null)
                    return false;

                return x.Fragment.Equals(y.Fragment);
            }

            return b;
        }

        /// <summary>
        /// Uri.GetHashCode ignores the fragment, so URIs with ordinary fragments hash alike; the
        /// added fragment hash separates hashbang URLs, and the sum wraps on overflow in the
        /// default unchecked context.
        /// </summary>
        public int GetHashCode(Uri obj)
        {
            string fragment = obj.Fragment;
            // Adds the fragment hash only for #! fragments, consistent with Equals treating them
            // as significant.
            if (fragment != null && fragment.StartsWith("#!", StringComparison.Ordinal))
                return obj.GetHashCode() + fragment.GetHashCode();

            return obj.GetHashCode();
        }
    }

}
