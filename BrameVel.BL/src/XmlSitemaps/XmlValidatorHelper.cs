/*
 * Validates one fetched XML sitemap and reports each finding as a SitemapValidationDescriptor
 * through the ValidationIssue event. Validate runs file-level checks first: a robots.txt path, a
 * .gz extension, a non-OK status, truncation or empty content end the run with a single error,
 * while a non-XML content type, a non-UTF-8 charset or an oversize body are reported and checking
 * continues. ValidateXml then reads the root to tell an index from a normal sitemap, checks the
 * entries against embedded schemas and per-URL rules, reports duplicates and summary hints, and
 * raises ValidationCompleted. Every issue passes through OnValidationIssue, which keeps the
 * counters.
 */
namespace BrameVel.BL.XmlSitemaps
{
  public class XmlValidatorHelper
  {
    private System.Uri sitemapUri;
    /// <summary>
    /// Volatile so that a Stop call from another thread is seen by the reading loops; ValidateXml
    /// resets it to false on entry, so a Stop made before that point has no effect.
    /// </summary>
    private volatile bool stopped;

    /// <summary>
    /// These counters are raised only in UpdateCounters, under a lock on this instance; CntRows
    /// counts reported issues, while the severity counters also count repeats of a schema message
    /// that get no row of their own.
    /// </summary>
    public int CntErrors { get; private set; }
    public int CntWarnings { get; private set; }
    public int CntInfo { get; private set; }
    public int CntRows { get; private set; }
    /// <summary>
    /// Set only after all entries of a sitemap have been read, to the number of entries whose loc
    /// parsed as a URL, duplicates included.
    /// </summary>
    public int CntLocs { get; private set; }

    /// <summary>
    /// Called at the start of every Validate, so counts are per document; a stopped run keeps
    /// whatever counts it had reached.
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
    /// Stopping ends validation without raising ValidationCompleted and without reporting the
    /// duplicate, limit and hint issues gathered so far.
    /// </summary>
    public void Stop()
    {
      stopped = true;
    }

    /// <summary>
    /// The blocking checks come first and throw, so a rejected page yields exactly one error and no
    /// completion event; the non-blocking file-level issues are reported before XML parsing and do
    /// not stop it. An XmlException from ValidateXml also ends the run with one error, this time at
    /// the line and position the reader reported.
    /// </summary>
    public void Validate(string xml, BrameVel.Spider.DB.Entities.CrawledPage page,
      System.Uri sitemapUri)
    {
      // Reset counters
      InitCounters();

      // Validate headers and stuff
      try
      {
        if (page.Path == "robots.txt")
          throw new XmlValidationException(BLStrings.XmlValidatorValidationNotSupporteForRobotsTxt);
        string ext = BrameVel.Spider.DB.Entities.CrawledPage.GetPathExtension(page);
        // An extension equal to .gz in any letter case is rejected before any parsing.
        if (string.Compare(ext, ".gz", System.StringComparison.InvariantCultureIgnoreCase) == 0)
          throw new XmlValidationException(BLStrings.XmlValidatorValidationNotSupporteForGZippedSitemaps);
        if (!BrameVel.Spider.HttpFetcher.IsOKLikeResponse(page.StatusCode))
          throw new XmlValidationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, BLStrings.XmlValidatorInvalidStatusCode, (int)page.StatusCode, page.StatusCode));
        if (page.Truncated)
          throw new XmlValidationException(BLStrings.XmlValidatorDocIsTruncated);
        if (string.IsNullOrEmpty(xml))
          throw new XmlValidationException(BLStrings.XmlValidatorEmptyContent);

        // A non-XML content type is only a warning; validation continues with the text as given.
        if (!BrameVel.Spider.HttpFetcher.IsContentTypeXml(page.ContentType))
        {
          string m = string.Format(System.Globalization.CultureInfo.CurrentCulture, BLStrings.XmlValidatorWrongContentType, page.ContentType);
          SitemapValidationDescriptor vd = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = m,
            IssueType = SitemapValidationDescriptor.EnumIssueType.WrongContentType,
            Severity = ValidationDescriptor.SeverityType.Warning,
            FirstOccurrenceLineNumber = -1, // no position, since the error is at file level
            FirstOccurrenceLinePosition = -1, // no position, since the error is at file level
            Count = -1
          };
          PushValidationIssue(vd);
        }

        // Check document encoding. This is useful for any supported file type,
        // both XML and non-XML
        if (!string.IsNullOrEmpty(page.CharacterSet) &&
          string.Compare(page.CharacterSet, "UTF-8", System.StringComparison.InvariantCultureIgnoreCase) != 0)
        {
          // A missing or empty charset passes, and the comparison ignores case, so "utf-8" is
          // accepted as well.
          string m = string.Format(System.Globalization.CultureInfo.CurrentCulture, BLStrings.XmlValidatorWrongEncoding, page.CharacterSet);
          SitemapValidationDescriptor vd = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = m,
            IssueType = SitemapValidationDescriptor.EnumIssueType.WrongEncoding,
            Severity = ValidationDescriptor.SeverityType.Warning,
            FirstOccurrenceLineNumber = -1, // no position, since the error is at file level
            FirstOccurrenceLinePosition = -1, // no position, since the error is at file level
            Count = -1
          };
          PushValidationIssue(vd);
        }

        // Check size, uncompressed, in MB
        int maxSizeMB = 50;
        // 50 * 1024 * 1024 = 52,428,800 bytes; a page of 52,428,801 bytes is reported as an error
        // and one of exactly 52,428,800 is not, and in either case validation goes on.
        int maxSizeB = maxSizeMB * 1024 * 1024;
        if (page.Bytes > maxSizeB)
        {
          SitemapValidationDescriptor vd = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
              BLStrings.XmlValidatorSitemapSizeExceedingLimitMB, maxSizeMB),
            IssueType = SitemapValidationDescriptor.EnumIssueType.SizeExceedingLimitMB,
            Severity = ValidationDescriptor.SeverityType.Error,
            FirstOccurrenceLineNumber = -1, // no position, since the error is at file level
            FirstOccurrenceLinePosition = -1, // no position, since the error is at file level
            Count = -1
          };
          PushValidationIssue(vd);
        }

        // validate XML
        ValidateXml(xml, sitemapUri);
      }
      catch (XmlValidationException ex)
      {
        // Count 1 and no position, because the exception concerns the whole file; returning here
        // skips ValidationCompleted.
        SitemapValidationDescriptor sitemapVD = new SitemapValidationDescriptor(sitemapUri)
        {
          Message = ex.Message,
          IssueType = SitemapValidationDescriptor.EnumIssueType.XmlValidationException,
          Severity = ValidationDescriptor.SeverityType.Error,
          FirstOccurrenceLineNumber = -1, // no position, since the error is at file level
          FirstOccurrenceLinePosition = -1, // no position, since the error is at file level
          Count = 1
        };
        PushValidationIssue(sitemapVD);
        return;
      }
      catch (System.Xml.XmlException ex2)
      {
        // The reader's line and position locate the malformed markup; no completion event follows.
        SitemapValidationDescriptor sitemapVD = new SitemapValidationDescriptor(sitemapUri)
        {
          Message = ex2.Message,
          IssueType = SitemapValidationDescriptor.EnumIssueType.XmlValidationException,
          Severity = ValidationDescriptor.SeverityType.Error,
          FirstOccurrenceLineNumber = ex2.LineNumber,
          FirstOccurrenceLinePosition = ex2.LinePosition,
          Count = 1
        };
        PushValidationIssue(sitemapVD);
        return;
      }
    }

    /// <summary>
    /// Reads the text twice: once without validation only to find the root element and so the
    /// sitemap type, then through a schema-validating reader while the entries are examined. It
    /// also sets the fields ValidationCallBack relies on, so it must run before any schema event
    /// arrives.
    /// </summary>
    private void ValidateXml(string xmlText, System.Uri sitemapUri)
    {
      this.sitemapUri = sitemapUri;
      // Schema messages are grouped per document, so the cache from a previous run is dropped.
      dicVal.Clear();
      this.stopped = false;

      if (xmlText == null)
        return;

      // Deduce sitemap type
      BrameVel.Spider.XmlSitemap.EnumSitemapType sitemapType = BrameVel.Spider.XmlSitemap.EnumSitemapType.NotASitemap;
      {
        System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
        // DTDs are parsed, but with no resolver nothing external is fetched; this pass does no
        // schema validation.
        settings.DtdProcessing = System.Xml.DtdProcessing.Parse;
        settings.XmlResolver = null;
        settings.ValidationType = System.Xml.ValidationType.None;

        using (System.Xml.XmlReader reader =
          System.Xml.XmlReader.Create(new System.IO.StringReader(xmlText), settings))
        {
          while (reader.Read())
          {
            if (this.stopped)
              break;
            // The first element at depth 0 is the root; the loop breaks there, so the rest of the
            // document is not read in this pass and later malformed markup only surfaces in the
            // second pass.
            if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Depth == 0)
            {
              sitemapType = BrameVel.Spider.XmlSitemap.GetSitemapTypeFromRootNode(reader);
              break;
            }
          }
        }
      }

      if (this.stopped)
        return;

      ValidationDescriptor.SeverityType type;
      string m;
      // Anything other than an index or a normal sitemap is reported as an error.
      switch (sitemapType)
      {
        case BrameVel.Spider.XmlSitemap.EnumSitemapType.Index:
          type = ValidationDescriptor.SeverityType.Info;
          m = BLStrings.XmlValidatorDocIsIndexSitemap;
          break;
        case BrameVel.Spider.XmlSitemap.EnumSitemapType.Normal:
          type = ValidationDescriptor.SeverityType.Info;
          m = BLStrings.XmlValidatorDocIsNormalSitemap;
          break;
        default:
          type = ValidationDescriptor.SeverityType.Error;
          m = BLStrings.XmlValidatorDocIsNotValidSitemapType;
          break;
      }
      SitemapValidationDescriptor vd = new SitemapValidationDescriptor(sitemapUri)
      {
        Message = m,
        IssueType = SitemapValidationDescriptor.EnumIssueType.InfoSitemapType,
        Severity = type,
        FirstOccurrenceLineNumber = -1,
        FirstOccurrenceLinePosition = -1,
        Count = -1
      };
      // The type finding is always reported, even when validation ends right after it.
      this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(vd));

      // Not a sitemap! Stop validating!
      if (sitemapType != BrameVel.Spider.XmlSitemap.EnumSitemapType.Index && sitemapType != BrameVel.Spider.XmlSitemap.EnumSitemapType.Normal)
      {
        // For a non-sitemap the run ends here with completion, and no schema or entry checks are
        // made.
        this.OnValidationCompleted(new BrameVel.Spider.ItemEventArgs<System.Uri>(sitemapUri));
        return;
      }

      // validate underlying xml with itself
      {
        System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
        // Because a ValidationEventHandler is attached, schema errors and warnings are passed to
        // ValidationCallBack instead of being thrown, so reading continues past them; inline
        // schemas in the document are processed too.
        settings.ValidationType = System.Xml.ValidationType.Schema;
        settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ProcessInlineSchema;
        settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
        settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(this.ValidationCallBack);

        string sitemapSchemaStringXml;
        if (sitemapType == BrameVel.Spider.XmlSitemap.EnumSitemapType.Index)
          sitemapSchemaStringXml = BrameVel.BL.XmlSitemaps.Schemas.EmbeddedSchemas.siteindex;
        else
          sitemapSchemaStringXml = BrameVel.BL.XmlSitemaps.Schemas.EmbeddedSchemas.sitemap;

        // An index is checked against the siteindex schema alone; a normal sitemap also gets the
        // six extra schemas below, so elements from those namespaces can validate.
        AddEmbeddedSchema(settings, sitemapSchemaStringXml);
        if (sitemapType == BrameVel.Spider.XmlSitemap.EnumSitemapType.Normal)
        {
          AddEmbeddedSchema(settings, Schemas.EmbeddedSchemas.sitemap_image);
          AddEmbeddedSchema(settings, Schemas.EmbeddedSchemas.sitemap_video);
          AddEmbeddedSchema(settings, Schemas.EmbeddedSchemas.sitemap_mobile);
          AddEmbeddedSchema(settings, Schemas.EmbeddedSchemas.sitemap_news);
          AddEmbeddedSchema(settings, Schemas.EmbeddedSchemas.xml);
          AddEmbeddedSchema(settings, Schemas.EmbeddedSchemas.xhtml1_strict);
        }

        // The schema-carrying settings go along with the text, so schema issues reach
        // ValidationCallBack while the entries are read.
        System.Collections.Generic.IEnumerable<BrameVel.Spider.SitemapUrl> uris =
          BrameVel.Spider.XmlSitemap.IterateSitemapItems(xmlText, sitemapType, settings);

        int cntLocs = 0;
        int cntPriority05 = 0;
        int cntPriority0 = 0;
        int cntPriorityOmittable = 0;
        int cntChangeFreqOmittable = 0;
        
        // Tracks each loc with the hashbang comparer: a null value means seen once, a descriptor
        // means repeated. For a URL listed three times, the second sighting creates the descriptor
        // at its own position with Count 0 and raises it to 1, and the third raises it to 2, so
        // Count is the number of extra copies.
        var locs = new System.Collections.Generic.Dictionary<System.Uri, SitemapValidationDescriptor>(new UriHashbangComparer());

        foreach (BrameVel.Spider.SitemapUrl sitemapUrl in uris)
        {
          // Stopping here returns without the duplicate, limit and hint issues and without
          // completion.
          if (stopped)
            return;

          if (sitemapUrl == null)
            continue;

          if (sitemapUrl.Loc == null)
          {
            // An entry with no loc text is skipped silently, with no count and no priority or
            // changefreq tally; text that did not parse as an absolute URL gets an error but still
            // reaches the tallies below.
            if (string.IsNullOrEmpty(sitemapUrl.LocString))
              continue;
            SitemapValidationDescriptor invalidAbsUrlIssue = new SitemapValidationDescriptor(sitemapUri)
            {
              Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                BLStrings.XmlValidatorLocInvalidAbsUrl, sitemapUrl.LocString),
              IssueType = SitemapValidationDescriptor.EnumIssueType.InvalidAbsUrl,
              Severity = ValidationDescriptor.SeverityType.Error,
              FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
              FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
              Count = -1
            };
            this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(invalidAbsUrlIssue));
          }
          else
          {
            // Counts every parsed loc, duplicates and out-of-domain ones included.
            cntLocs++;

            var comparer = System.StringComparison.InvariantCulture;

            // The folder check is an else-branch, so a URL on another scheme or host gets only the
            // domain error.
            if (!BrameVel.Spider.Helper.LinkHelper.HaveSameAuthAndSchema(sitemapUrl.Loc, sitemapUri))
            {
              SitemapValidationDescriptor outOfDomainIssue = new SitemapValidationDescriptor(sitemapUri)
              {
                Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                  BLStrings.XmlValidatorLocOutOfDomainAuth, sitemapUrl.Loc),
                IssueType = SitemapValidationDescriptor.EnumIssueType.OutOfDomainAuth,
                Severity = ValidationDescriptor.SeverityType.Error,
                FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                Count = -1
              };
              this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(outOfDomainIssue));
            }

            else if (!BrameVel.Spider.XmlSitemap.IsWithinSitemapPath(sitemapUrl.Loc,
              sitemapUri, comparer))
            {
              SitemapValidationDescriptor outOfFolderIssue = new SitemapValidationDescriptor(sitemapUri)
              {
                Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                  BLStrings.XmlValidatorLocOutOfFolder, sitemapUrl.Loc),
                IssueType = SitemapValidationDescriptor.EnumIssueType.LocOutOfFolder,
                Severity = ValidationDescriptor.SeverityType.Error,
                FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                Count = -1
              };
              this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(outOfFolderIssue));
            }

            // These four rules run for every parsed loc; PerformValidationRule returns null when
            // the rule finds nothing.
            SitemapValidationDescriptor percentEncodingIssue = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl, 
              SitemapValidationDescriptor.EnumIssueType.PathToBePercentEncoded, sitemapUri);
            if (percentEncodingIssue != null)
              this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(percentEncodingIssue));

            SitemapValidationDescriptor punyCodeIssue = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl, 
              SitemapValidationDescriptor.EnumIssueType.IdnToBePunyCoded, sitemapUri);
            if (punyCodeIssue != null)
              this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(punyCodeIssue));

            SitemapValidationDescriptor hashInUrlIssue = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl,
              SitemapValidationDescriptor.EnumIssueType.NoHashInUrlIfNotPrettyUrl, sitemapUri);
            if (hashInUrlIssue != null)
              this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(hashInUrlIssue));

            SitemapValidationDescriptor trailingSlashIssue = SitemapValidationDescriptor.PerformValidationRule(sitemapUrl,
              SitemapValidationDescriptor.EnumIssueType.RootPathNeedsTrailingSlash, sitemapUri);
            if (trailingSlashIssue != null)
              this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(trailingSlashIssue));

            System.Uri key = sitemapUrl.Loc;
            SitemapValidationDescriptor val;
            if (locs.TryGetValue(key, out val))
            {
              // Already seen url. Check if it has already been logged as an issue...
              if (val == null)
              {
                val = new SitemapValidationDescriptor(sitemapUri)
                {
                  Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    BLStrings.XmlValidatorLocAlreadyPresent, sitemapUrl.Loc),
                  IssueType = SitemapValidationDescriptor.EnumIssueType.LocAlreadyPresent,
                  Severity = ValidationDescriptor.SeverityType.Error,
                  FirstOccurrenceLineNumber = sitemapUrl.LocLine.Value,
                  FirstOccurrenceLinePosition = sitemapUrl.LocPosition.Value,
                  Count = 0
                };
                locs[key] = val;
              }
              val.Count++;
            }
            else
            {
              // Not been seen
              locs[key] = null;
            }
          }

          // Tally example: priorities 0.5, 0.0 and 0.8 give one default-priority count, one
          // zero-priority count and three omittable counts, since every stated priority counts as
          // omittable.
          if (sitemapUrl.Priority != null)
          {
            if (sitemapUrl.Priority == 0.5)
              cntPriority05++;
            else if (sitemapUrl.Priority == 0.0)
              cntPriority0++;
            cntPriorityOmittable++;
          }
          if (sitemapUrl.ChangeFreq != null)
            cntChangeFreqOmittable++;
        }

        this.CntLocs = cntLocs;

        // Now log duplicates if any...
        foreach (SitemapValidationDescriptor val in locs.Values)
        {
          // Duplicates are reported only now, once per distinct URL, so each Count is final when
          // the issue is raised.
          if (val == null)
            continue;
          this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(val));
        }

        int limitUrls = 50000;
        // Strictly more than 50,000 parsed locs is an error: 50,001 is flagged and 50,000 is not.
        if (cntLocs > limitUrls)
        {
          SitemapValidationDescriptor maxUrlsIssue = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
              BLStrings.XmlValidatorSitemapExceedingMaxUrlsLimit, cntLocs, limitUrls),
            IssueType = SitemapValidationDescriptor.EnumIssueType.ExceedingMaxUrlsLimit,
            Severity = ValidationDescriptor.SeverityType.Error,
            FirstOccurrenceLineNumber = -1,
            FirstOccurrenceLinePosition = -1,
            Count = -1
          };
          this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(maxUrlsIssue));
        }
        // Each hint is one summary issue that carries its tally in Count and has no position.
        if (cntPriority05 > 0)
        {
          SitemapValidationDescriptor defPriorityHint = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
              BLStrings.XmlValidatorHintDefPriority, cntPriority05, 0.5),
            IssueType = SitemapValidationDescriptor.EnumIssueType.HintDefPriority,
            Severity = ValidationDescriptor.SeverityType.Info,
            FirstOccurrenceLineNumber = -1,
            FirstOccurrenceLinePosition = -1,
            Count = cntPriority05
          };
          this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(defPriorityHint));
        }
        if (cntPriority0 > 0)
        {
          SitemapValidationDescriptor zeroPriorityHint = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
              BLStrings.XmlValidatorHintZeroPriority, cntPriority0, 0.1),
            IssueType = SitemapValidationDescriptor.EnumIssueType.HintZeroPriority,
            Severity = ValidationDescriptor.SeverityType.Warning,
            FirstOccurrenceLineNumber = -1,
            FirstOccurrenceLinePosition = -1,
            Count = cntPriority0
          };
          this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(zeroPriorityHint));
        }
        if (cntPriorityOmittable > 0)
        {
          SitemapValidationDescriptor priorityOmittableHint = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
              BLStrings.XmlValidatorHintPriorityOmittable, cntPriorityOmittable),
            IssueType = SitemapValidationDescriptor.EnumIssueType.HintPriorityOmittable,
            Severity = ValidationDescriptor.SeverityType.Info,
            FirstOccurrenceLineNumber = -1,
            FirstOccurrenceLinePosition = -1,
            Count = cntPriorityOmittable
          };
          this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(priorityOmittableHint));
        }
        if (cntChangeFreqOmittable > 0)
        {
          SitemapValidationDescriptor changeFreqOmittableHint = new SitemapValidationDescriptor(sitemapUri)
          {
            Message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
              BLStrings.XmlValidatorHintChangeFrequencyOmittable,
              cntChangeFreqOmittable),
            IssueType = SitemapValidationDescriptor.EnumIssueType.HintChangeFrequencyOmittable,
            Severity = ValidationDescriptor.SeverityType.Info,
            FirstOccurrenceLineNumber = -1,
            FirstOccurrenceLinePosition = -1,
            Count = cntChangeFreqOmittable
          };
          this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(changeFreqOmittableHint));
        }

        // Reached only when every entry was read without a stop.
        this.OnValidationCompleted(new BrameVel.Spider.ItemEventArgs<System.Uri>(sitemapUri));
      }
    }

    /// <summary>
    /// Each call parses the schema text afresh and adds the result to the settings' schema set.
    /// </summary>
    internal static void AddEmbeddedSchema(System.Xml.XmlReaderSettings settings, string schemaXml)
    {
      settings.Schemas.Add(GetEmbeddedSchema(schemaXml));
    }

    private static System.Xml.Schema.XmlSchema GetEmbeddedSchema(string schemaXml)
    {
      // With a null handler, XmlSchema.Read throws on a malformed schema, so a bad embedded schema
      // surfaces as an exception rather than as a reported issue.
      using (System.Xml.XmlReader sr = System.Xml.XmlReader.Create(new System.IO.StringReader(schemaXml)))
        return System.Xml.Schema.XmlSchema.Read(sr, null);
    }

    /// <summary>
    /// Keyed by schema message text, compared case-insensitively, and maps each distinct message to
    /// the descriptor reported for its first occurrence.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, SitemapValidationDescriptor> dicVal = new System.Collections.Generic.Dictionary<string, SitemapValidationDescriptor>(System.StringComparer.InvariantCultureIgnoreCase);

    private void ValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
    {
      SitemapValidationDescriptor vd;
      // The reader's position is at the element's name: one past the '<' on a start tag, two past
      // it on an end tag (where a wrong value is found); the row takes the '<'. Others stay.
      System.Xml.XmlReader reader = sender as System.Xml.XmlReader;
      int toBracket = reader == null ? 0 : reader.NodeType == System.Xml.XmlNodeType.Element ? 1 : reader.NodeType == System.Xml.XmlNodeType.EndElement ? 2 : 0;
      // Example: the same message three times gives one reported row, positioned at the first
      // occurrence, with Count 3, and CntErrors or CntWarnings raised by 3. Handlers hold that
      // same descriptor, so its Count keeps rising after it was reported.
      if (!dicVal.TryGetValue(args.Message, out vd)) // first occurrence for this message
      {
        vd = new SitemapValidationDescriptor(sitemapUri)
        {
          Message = args.Message,
          IssueType = SitemapValidationDescriptor.EnumIssueType.SchemaValidation,
          Severity = GetSeverity(args.Severity),
          FirstOccurrenceLineNumber = args.Exception.LineNumber,
          FirstOccurrenceLinePosition = args.Exception.LinePosition - toBracket,
          Count = 1
        };
        dicVal[args.Message] = vd;
        OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(vd));
      }
      else // nth occurrence for already notified error message
      {
        UpdateCounters(vd, false); // increases counters according to severity
        vd.Count++; // increases error message counter only
      }
    }

    public void PushValidationIssue(ValidationDescriptor vd)
    {
      this.OnValidationIssue(new BrameVel.Spider.ItemEventArgs<ValidationDescriptor>(vd));
    }

    /// <summary>
    /// Warnings map to Warning; errors and any other value map to Error.
    /// </summary>
    private static ValidationDescriptor.SeverityType GetSeverity(System.Xml.Schema.XmlSeverityType xmlSeverityType)
    {
      switch (xmlSeverityType)
      {
        case System.Xml.Schema.XmlSeverityType.Warning:
          return ValidationDescriptor.SeverityType.Warning;
        default:
          return ValidationDescriptor.SeverityType.Error;
      }
    }

    private void UpdateCounters(ValidationDescriptor valDescr, bool addRow)
    {
      lock (this)
      {
        // Severities other than Error, Warning and Info raise no severity counter.
        if (valDescr.Severity == ValidationDescriptor.SeverityType.Error)
          this.CntErrors++;
        else if (valDescr.Severity == ValidationDescriptor.SeverityType.Warning)
          this.CntWarnings++;
        else if (valDescr.Severity == ValidationDescriptor.SeverityType.Info)
          this.CntInfo++;
        if (addRow)
          this.CntRows++;
      }
    }

    public event System.EventHandler<BrameVel.Spider.ItemEventArgs<ValidationDescriptor>> ValidationIssue;
    /// <summary>
    /// Counters are updated before the handlers run. Each handler is invoked synchronously, in
    /// subscription order, before the next issue is raised.
    /// </summary>
    private void OnValidationIssue(BrameVel.Spider.ItemEventArgs<ValidationDescriptor> e)
    {
      UpdateCounters(e.Item, true);
      var userDelegate = this.ValidationIssue;
      if (userDelegate != null)
        foreach (System.EventHandler<BrameVel.Spider.ItemEventArgs<ValidationDescriptor>> d in userDelegate.GetInvocationList())
          d(this, e);
    }
    public event System.EventHandler<BrameVel.Spider.ItemEventArgs<System.Uri>> ValidationCompleted;
    private void OnValidationCompleted(BrameVel.Spider.ItemEventArgs<System.Uri> e)
    {
      // Summed before the completion row is pushed, so that Info row is not counted: 2 errors and
      // 3 warnings give 5.
      int totErrors = this.CntErrors + this.CntWarnings;
      string m = string.Format(System.Globalization.CultureInfo.InvariantCulture,
        BLStrings.XmlValidatorValidationCompleted, totErrors);
      SitemapValidationDescriptor vd = new SitemapValidationDescriptor(e.Item)
      {
        Message = m,
        IssueType = SitemapValidationDescriptor.EnumIssueType.InfoValidationCompleted,
        Severity = ValidationDescriptor.SeverityType.Info,
        FirstOccurrenceLineNumber = -1,
        FirstOccurrenceLinePosition = -1,
        Count = -1
      };
      // The completion row goes out like every issue, before ValidationCompleted below, so
      // completion handlers run after the last issue handlers.
      this.PushValidationIssue(vd);
      var userDelegate = this.ValidationCompleted;
      if (userDelegate != null)
        userDelegate(this, e);
    }
  }
}
