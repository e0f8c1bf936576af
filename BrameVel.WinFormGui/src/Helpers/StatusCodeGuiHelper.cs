/*
 * Shows HTTP status codes and the state of crawled pages: the code alone, with its name, or with
 * its name and class; the kind of issue a page has (error for 4xx and 5xx, warning for redirects,
 * not crawled when no status came back), and the icon and text colour each kind is drawn with.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Helpers
{
    public static class StatusCodeGuiHelper
    {
        private const int ImATeapotCode = 418;

        /// <summary>
        /// The code as a number, as in "404".
        /// </summary>
        public static string GetStatusCodeText(HttpStatusCode statusCode)
        {
            return ((int)statusCode).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The code with its name, as in "404 Not Found"; a code without a name shows the number.
        /// </summary>
        public static string GetStatusCodeTextEx(HttpStatusCode statusCode)
        {
            string name = statusCode.ToString();
            if (name == GetStatusCodeText(statusCode))
                return name;
            return GetStatusCodeText(statusCode) + " " + Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }

        /// <summary>
        /// The code with its name and class, as in "404 Not Found (4xx)".
        /// </summary>
        public static string GetStatusCodeTextFullEx(HttpStatusCode statusCode)
        {
            int code = (int)statusCode;
            string statusClass;
            if (code <= 0) return Strings.StatusCounters_NotCrawled;
            else if (code < 200) statusClass = Strings.StatusCounters_1xx;
            else if (code < 300) statusClass = Strings.StatusCounters_2xx;
            else if (code < 400) statusClass = Strings.StatusCounters_3xx;
            else if (code < 500) statusClass = Strings.StatusCounters_4xx;
            else if (code < 600) statusClass = Strings.StatusCounters_5xx;
            else statusClass = Strings.StatusCounters_Others;
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", GetStatusCodeTextEx(statusCode), statusClass);
        }

        public static IssueType GetIssueType(CrawledPage page)
        {
            int code = (int)page.StatusCode;
            if (code <= 0) return IssueType.NonCrawlable;
            if (code == ImATeapotCode) return IssueType.ImATeapot;
            if (code >= 400) return IssueType.Error;
            if (code >= 300) return IssueType.Warning;
            if (code >= 200) return IssueType.OK;
            return IssueType.Info;
        }

        public static Bitmap GetBitmap(CrawledPage page)
        {
            return GetBitmap(GetIssueType(page));
        }

        public static Bitmap GetBitmap(IssueType issueType)
        {
            switch (issueType)
            {
                case IssueType.Error: return ImgResources._109_AllAnnotations_Error_16x16_72;
                case IssueType.Warning: return ImgResources._109_AllAnnotations_Warning_16x16_72;
                case IssueType.Info: return ImgResources._109_AllAnnotations_Default_16x16_72;
                case IssueType.OK: return ImgResources._109_AllAnnotations_Complete_16x16_72;
                case IssueType.NonCrawlable: return ImgResources.Annotate_Blocked_tiny.ToBitmap();
                case IssueType.ImATeapot: return ImgResources.question_mark_gray_16;
                default: return null;
            }
        }

        /// <summary>
        /// The colour of the page's text; Transparent leaves the default colour.
        /// </summary>
        public static UIColor GetTextColor(CrawledPage page)
        {
            switch (GetIssueType(page))
            {
                case IssueType.Error:
                case IssueType.ImATeapot: return UIColor.Red;
                case IssueType.Warning: return UIColor.Orange;
                case IssueType.NonCrawlable: return UIColor.Gray;
                case IssueType.Info: return UIColor.Blue;
                default: return UIColor.Transparent;
            }
        }

        public static Color GetWinTextColor(CrawledPage page)
        {
            switch (GetTextColor(page))
            {
                case UIColor.Red: return Color.Red;
                case UIColor.Orange: return Color.DarkOrange;
                case UIColor.Gray: return Color.Gray;
                case UIColor.Blue: return Color.Blue;
                default: return Color.Transparent;
            }
        }
    }
}
