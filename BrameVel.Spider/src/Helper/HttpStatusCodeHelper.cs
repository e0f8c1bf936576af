/*
 * Turns HTTP status codes into display text. Every lookup starts in the private integer switch,
 * which knows standard, WebDAV and several vendor-specific codes and returns null for the rest.
 * The public overloads then fall back to the HttpStatusCode enum name, split into words by
 * PrettifyPascalCase, and finally to the bare number. The full form puts the number in front of
 * the text, and the Ex form adds a fixed label on top of that. A separate pair of methods handles
 * negative codes from -30 to -10, which are named through the NonExploredReason enum instead. The
 * class holds no state, so its methods can be called in any order.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace BrameVel.Spider.Helper
{
    /// <summary>
    /// Provides the descriptions of common HTTP status codes.
    /// </summary>
    public static class HttpStatusCodeHelper
    {
        /// <summary>
        /// Wraps the full text in a fixed label, so NotFound gives "HTTP Status Code: 404 Not
        /// Found". The invariant culture keeps the number's formatting independent of the thread's
        /// culture.
        /// </summary>
        public static string GetStatusCodeTextFullEx(HttpStatusCode statusCode)
        {
            var uiStatusLine = GetStatusCodeTextFull(statusCode);
            var res = string.Format(CultureInfo.InvariantCulture, "HTTP Status Code: {0}", uiStatusLine);

            return res;
        }

        /// <summary>
        /// Builds "number text". 404 gives "404 Not Found" from the table. 306 is missing from the
        /// table but defined in the enum as Unused, so it gives "306 Unused". An undefined value
        /// such as 999 gives just "999".
        /// </summary>
        public static string GetStatusCodeTextFull(HttpStatusCode statusCode)
        {
            // The table is keyed on the enum's underlying integer, so any cast value can be looked
            // up, whether defined or not.
            int statusCodeInt = (int)statusCode;
            var statusText = GetStatusCodeText(statusCodeInt);
            // The enum fallback applies only when the table has no entry. Enum.IsDefined keeps an
            // undefined value from being turned into its own digits, which would otherwise print
            // as "999 999".
            if (statusText == null && Enum.IsDefined(typeof(HttpStatusCode), statusCode))
            {
                statusText = PrettifyPascalCase(statusCode.ToString());
            }

            if (statusText == null)
            {
                return statusCodeInt.ToString(CultureInfo.InvariantCulture);
            }

            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", statusCodeInt, statusText);
        }

        /// <summary>
        /// Does the same lookup as GetStatusCodeTextFull but without the number prefix. 404 gives
        /// "Not Found" and 306 gives "Unused". Only a value that is neither in the table nor
        /// defined comes back as its digits, such as "999".
        /// </summary>
        public static string GetStatusCodeText(HttpStatusCode statusCode)
        {
            int statusCodeInt = (int)statusCode;
            var statusText = GetStatusCodeText(statusCodeInt);
            if (statusText == null && Enum.IsDefined(typeof(HttpStatusCode), statusCode))
            {
                statusText = PrettifyPascalCase(statusCode.ToString());
            }

            if (statusText == null)
            {
                return statusCodeInt.ToString(CultureInfo.InvariantCulture);
            }

            return statusText ?? string.Empty;
        }

        /// <summary>
        /// Looks up the numeric code and returns null for any code without a case. The public
        /// overloads rely on that null to choose their fallbacks, which is how codes absent here,
        /// such as 306, still get a name.
        /// </summary>
        private static string GetStatusCodeText(int iCode)
        {
            string result = null;
            switch (iCode)
            {
                case 100:
                    result = "Continue";
                    break;
                case 101:
                    result = "Switching Protocols";
                    break;
                case 102:
                    result = "Processing (WebDAV)";
                    break;
                case 200:
                    result = "OK";
                    break;
                case 201:
                    result = "Created";
                    break;
                case 202:
                    result = "Accepted";
                    break;
                case 203:
                    result = "Non-Authoritative Information";
                    break;
                case 204:
                    result = "No Content";
                    break;
                case 205:
                    result = "Reset Content";
                    break;
                case 206:
                    result = "Partial Content";
                    break;
                case 207:
                    result = "Multi-Status (WebDAV)";
                    break;
                case 208:
                    result = "Already Reported (WebDAV)";
                    break;
                case 226:
                    result = "IM Used";
                    break;
                case 300:
                    result = "Multiple Choices";
                    break;
                case 301:
                    result = "Moved Permanently";
                    break;
                case 302:
                    result = "Found (ex 'Moved Temporarily')";
                    break;
                case 303:
                    result = "See Other";
                    break;
                case 304:
                    result = "Not Modified";
                    break;
                case 305:
                    result = "Use Proxy";
                    break;
                case 307:
                    result = "Temporary Redirect";
                    break;
                case 308:
                    result = "Permanent Redirect";
                    break;
                case 400:
                    result = "Bad Request";
                    break;
                case 401:
                    result = "Unauthorized";
                    break;
                case 402:
                    result = "Payment Required";
                    break;
                case 403:
                    result = "Forbidden";
                    break;
                case 404:
                    result = "Not Found";
                    break;
                case 405:
                    result = "Method Not Allowed";
                    break;
                case 406:
                    result = "Not Acceptable";
                    break;
                case 407:
                    result = "Proxy Authentication Required";
                    break;
                case 408:
                    result = "Request Timeout";
                    break;
                case 409:
                    result = "Conflict";
                    break;
                case 410:
                    result = "Gone";
                    break;
                case 411:
                    result = "Length Required";
                    break;
                case 412:
                    result = "Precondition Failed";
                    break;
                case 413:
                    result = "Request Entity Too Large";
                    break;
                case 414:
                    result = "Request-URI Too Long";
                    break;
                case 415:
                    result = "Unsupported Media Type";
                    break;
                case 416:
                    result = "Requested Range Not Satisfiable";
                    break;
                case 417:
                    result = "Expectation Failed";
                    break;
                case 418:
                    result = "I'm a teapot";
                    break;
                case 419:
                    result = "Authentication Timeout";
                    break;
                case 420:
                    result = "Enhance Your Calm (Twitter)";
                    break;
                case 422:
                    result = "Unprocessable Entity (WebDAV)";
                    break;
                case 423:
                    result = "Locked (WebDAV)";
                    break;
                case 424:
                    result = "Failed Dependency (WebDAV)";
                    break;
                case 426:
                    result = "Upgrade Required";
                    break;
                case 428:
                    result = "Precondition Required";
                    break;
                case 429:
                    result = "Too Many Requests";
                    break;
                case 431:
                    result = "Request Header Fields Too Large";
                    break;
                case 440:
                    result = "Login Timeout (Microsoft)";
                    break;
                case 444:
                    result = "No Response (Nginx)";
                    break;
                case 449:
                    result = "Retry With (Microsoft)";
                    break;
                case 450:
                    result = "Blocked by Windows Parental Controls";
                    break;
                case 451:
                    result = "Unavailable For Legal Reasons";
                    break;
                case 494:
                    result = "Request Header Too Large (Nginx)";
                    break;
                case 495:
                    result = "Cert Error (Nginx)";
                    break;
                case 496:
                    result = "No Cert (Nginx)";
                    break;
                case 497:
                    result = "HTTP to HTTPS (Nginx)";
                    break;
                case 498:
                    result = "Token expired/invalid (Esri)";
                    break;
                case 499:
                    result = "Client Closed Request (Nginx)";
                    break;
                case 500:
                    result = "Internal Server Error";
                    break;
                case 501:
                    result = "Not Implemented";
                    break;
                case 502:
                    result = "Bad Gateway";
                    break;
                case 503:
                    result = "Service Unavailable";
                    break;
                case 504:
                    result = "Gateway Timeout";
                    break;
                case 505:
                    result = "HTTP Version Not Supported";
                    break;
                case 506:
                    result = "Variant Also Negotiates";
                    break;
                case 507:
                    result = "Insufficient Storage (WebDAV)";
                    break;
                case 508:
                    result = "Loop Detected (WebDAV)";
                    break;
                case 509:
                    result = "Bandwidth Limit Exceeded (Apache)";
                    break;
                case 510:
                    result = "Not Extended";
                    break;
                case 511:
                    result = "Network Authentication Required";
                    break;
                case 520:
                    result = "Origin Error (CloudFlare)";
                    break;
                case 521:
                    result = "Web server is down (CloudFlare)";
                    break;
                case 522:
                    result = "Connection timed out (CloudFlare)";
                    break;
                case 523:
                    result = "Proxy Declined Request (CloudFlare)";
                    break;
                case 524:
                    result = "A timeout occurred (CloudFlare)";
                    break;
                case 598:
                    result = "Network read timeout error";
                    break;
                case 599:
                    result = "Network connect timeout error";
                    break;
                // Unlisted codes leave result null.
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Values from -30 to -10 inclusive form the range GetWebExceptionStatusText accepts. Every
        /// other value, including every positive HTTP code, gives false.
        /// </summary>
        public static bool IsWebExceptionStatus(int code)
        {
            if (code <= -10 && code >= -30)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Precondition: the code must pass IsWebExceptionStatus. Otherwise
        /// ArgumentOutOfRangeException is thrown, naming the parameter.
        /// </summary>
        public static string GetWebExceptionStatusText(int code)
        {
            if (false == IsWebExceptionStatus(code))
            {
                throw new ArgumentOutOfRangeException("code");
            }

            // Casting to the enum and calling ToString yields the member name, which is then split
            // into words. A value in range with no matching member comes back as its digits, such
            // as "-12", because neither '-' nor digits count as upper case.
            return PrettifyPascalCase(((NonExploredReason)code).ToString());
        }

        /// <summary>
        /// Inserts a space before each upper-case letter that follows a non-upper-case character.
        /// Runs of capitals stay together: "NotFound" becomes "Not Found",
        /// "HttpVersionNotSupported" becomes "Http Version Not Supported", and "HTTPVersion" is
        /// left as "HTTPVersion". A null argument throws on Length.
        /// </summary>
        public static string PrettifyPascalCase(string enumValue)
        {
            // => Return e.g. "Request Entity Too Large" from "RequestEntityTooLarge"

            StringBuilder sb = new StringBuilder();
            // Remembers whether the previous character was upper case, so a space goes in only at
            // a lower-to-upper boundary.
            bool lastCharWasUpper = false;

            for (int i = 0; i < enumValue.Length; ++i)
            {
                char ch = enumValue[i];
                bool charIsUpper = char.IsUpper(ch);

                // Index 0 never gets a space, so the result has no leading blank even though it
                // starts with a capital.
                if (i != 0)
                {
                    if (charIsUpper && !lastCharWasUpper)
                    {
                        sb.Append(' ');
                    }
                }

                sb.Append(ch);
                lastCharWasUpper = charIsUpper;
            }

            return sb.ToString();
        }
    }
}
