/*
 * Turns HtmlAgilityPack parse errors into validation descriptors and rewrites their messages
 * around the offending tag name. GetParseErrors walks the document's ParseErrors and builds one
 * descriptor per kept error, pulling the tag name out of the parser's reason text. It then appends
 * info entries and fills in the counts. Later, the Message getter uses the stored tag name and
 * error code to pick a localized template, so both must be set for the rewrite to happen.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.Globalization;
using BrameVel.BL;

namespace BrameVel.BL
{
    public class HtmlValidationDescriptor : ValidationDescriptor
    {
        public class HtmlValidationResults
        {
            public List<ValidationDescriptor> ParseErrors { get; set; }
            public int ErrorsCount { get; set; }
            public int WarningsCount { get; set; }
            public int InfosCount { get; set; }
        }

        private string originalMessage;
        public bool CanViewInDom { get; private set; }
        public string TagName { get; private set; }

        private HtmlParseErrorCode errorCode;

        /// <summary>
        /// Gets the message describing the problem.
        /// </summary>
        public override string Message
        {
            get
            {
                // When no tag name was extracted there is nothing to substitute, so the parser's
                // own reason is shown. This covers reasons without a '<' and charset mismatches.
                if (TagName == null)
                    return originalMessage;

                // Only the three tag-structure codes have localized templates. Each takes the tag
                // name as its single argument and is formatted with the current culture.
                switch (errorCode)
                {
                    case HtmlParseErrorCode.TagNotClosed:
                        return string.Format(CultureInfo.CurrentCulture, BLStrings.HtmlParseErrorCodeTagNotClosed, TagName);
                    case HtmlParseErrorCode.TagNotOpened:
                        return string.Format(CultureInfo.CurrentCulture, BLStrings.HtmlParseErrorCodeTagNotOpened, TagName);
                    case HtmlParseErrorCode.EndTagInvalidHere:
                        return string.Format(CultureInfo.CurrentCulture, BLStrings.HtmlParseErrorCodeEndTagInvalidHere, TagName);
                    default:
                        return originalMessage;
                }
            }
            set { originalMessage = value; }
        }

        /// <summary>
        /// Never returns null. When the document or its ParseErrors is missing, ParseErrors is an
        /// empty list and every count is zero.
        /// </summary>
        internal static HtmlValidationResults GetParseErrors(HtmlDocument htmlDocument, bool truncated)
        {
            HtmlValidationResults res = new HtmlValidationResults();
            var list = new List<ValidationDescriptor>();
            res.ParseErrors = list;
            if (htmlDocument != null && htmlDocument.ParseErrors != null)
            {
                int errorsCount = 0;
                int errorsAndWarningsCount = 0;
                int warningsCount = 0;
                int infosCount = 0;

                foreach (var item in htmlDocument.ParseErrors)
                {
                    if (item.Code == HtmlParseErrorCode.EndTagNotRequired)
                        continue;

                    SeverityType sev = SeverityType.Error;
                    ++errorsAndWarningsCount;
                    bool viewInDom = false;
                    // Only unclosed tags can be viewed in the DOM. Only they raise errorsCount,
                    // which decides whether the truncation notice is added; EndTagNotRequired
                    // entries were already dropped above and are counted nowhere.
                    if (item.Code == HtmlParseErrorCode.TagNotClosed)
                    {
                        viewInDom = true;
                        ++errorsCount;
                    }
                    string tagName = ExtractTagName(item);

                    var newItem = new HtmlValidationDescriptor()
                    {
                        Count = -1,  //grouping is not applied
                        Message = item.Reason,
                        FirstOccurrenceLineNumber = item.Line,
                        FirstOccurrenceLinePosition = item.LinePosition + 1,  //looks like 0-based
                        Severity = sev,
                        CanViewInDom = viewInDom,
                        TagName = tagName,
                    };
                    newItem.errorCode = item.Code;
                    list.Add(newItem);
                }

                // The truncation notice is added only when the input was truncated and at least
                // one TagNotClosed error was seen.
                // The notices are of the errors' type too: Mono's binding takes the columns from
                // the first row's type, and a plain ValidationDescriptor row could not be read.
                if (truncated && errorsCount > 0)
                {
                    var truncatedNotice = new HtmlValidationDescriptor()
                    {
                        Message = BLStrings.HtmlValidatorValidationTruncated,
                        Severity = SeverityType.Info,
                        FirstOccurrenceLineNumber = -1,
                        FirstOccurrenceLinePosition = -1,
                        Count = -1,
                    };
                    list.Add(truncatedNotice);
                    ++infosCount;
                }

                // The summary reports the number of kept errors: with 4 kept errors the count is
                // 4, since warningsCount is still zero here. It uses the invariant culture, unlike
                // the tag messages.
                int cmpls = errorsAndWarningsCount + warningsCount;
                string completed = string.Format(CultureInfo.InvariantCulture, BLStrings.XmlValidatorValidationCompleted, cmpls);
                var vdcompl = new HtmlValidationDescriptor()
                {
                    Message = completed,
                    Severity = SeverityType.Info,
                    FirstOccurrenceLineNumber = -1,
                    FirstOccurrenceLinePosition = -1,
                    Count = -1,
                };
                list.Add(vdcompl);
                ++infosCount;

                // ErrorsCount gets the total of kept errors of every code, not errorsCount.
                // InfosCount is 1, or 2 when the truncation notice was added.
                res.ErrorsCount = errorsAndWarningsCount;
                res.WarningsCount = warningsCount;
                res.InfosCount = infosCount;
            }

            return res;
        }

        private static string ExtractTagName(HtmlParseError item)
        {
            if (item == null || item.Reason == null)
                return null;

            if (item.Code == HtmlParseErrorCode.CharsetMismatch)
                return null;

            return ExtractTagName(item.Reason);
        }

        /// <summary>
        /// Pulls the first tag name out of text such as a parse-error reason. For "Start tag
        /// &lt;div class=x&gt; was not found", b lands on '&lt;' and then moves to 'd'. The first
        /// '&gt;' gives "div class=x", and cutting at the first whitespace leaves "div". For
        /// "&lt;/p&gt;" the '/' is also skipped, giving "p". Returns null when there is no '&lt;', or
        /// no '&gt;' after it.
        /// </summary>
        public static string ExtractTagName(string reason)
        {
            string res = null;
            int b = reason.IndexOf('<');
            if (b == -1)
                return null;

            int j = b + 1;
            if (b != -1 && reason.Length > j)
            {
                if (reason[j] == '/')
                {
                    b = j;
                    ++j;
                }
            }

            if (b != -1 && reason.Length > j)
                ++b;

            int e = reason.IndexOf('>', b);
            if (b != -1 && e != -1)
                res = reason.Substring(b, e - b);
            else
                return null;

            // Trimming first means a leading space, as in "< div>", does not end the name early.
            // The loop then cuts at the first inner whitespace to drop attributes.
            res = res.Trim();
            int i = -1;
            int index = 0;
            foreach (var c in res)
            {
                if (char.IsWhiteSpace(c))
                {
                    i = index;
                    break;
                }
                ++index;
            }
            if (i != -1)
                res = res.Substring(0, i);

            return res;
        }
    }
}
