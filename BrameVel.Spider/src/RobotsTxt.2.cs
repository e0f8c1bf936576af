using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using BrameVel.Spider.DB;

namespace BrameVel.Spider;
/// <summary>
/// https://support.google.com/webmasters/answer/6062608?hl=en
/// </summary>
/// <remarks>
/// https://developers.google.com/search/reference/robots_txt
/// https://developers.google.com/search/docs/crawling-indexing/robots/create-robots-txt
///  A robots.txt file tells search engine crawlers which URLs the crawler can access on your site. 
/// This is used mainly to avoid overloading your site with requests; 
/// for more information on crawling and indexing see robots.txt and Google Search. 
///  To check if Google can crawl a URL, use the robots.txt testing tool.
/// Google, for instance, supports the following fields: user-agent, allow, disallow, and sitemap and will generally ignore the rest.
/// In addition, support for the crawl-delay and noindex fields are documented on our help site.
/// </remarks>
public class RobotsTxt : IRobotsTxt
{
    private const double minCrawlDelay = 0;
    public const double defCrawlDelay = 0;
    public const double maxCrawlDelay = 2;

    private Exception exception;

    private readonly BotIdentifier botIdentifier;

    public RobotsTxt(BotIdentifier botIdentifier)
    {
        this.botIdentifier = botIdentifier;
    }

    public BotIdentifier BotIdentifier
    {
        get
        {
            return botIdentifier;
        }
    }

    public CrawlingSessionParameters CrawlParams
    {
        get;
        set;
    }

    public void Clear()
    {
        groups.Clear();
        sitemaps.Clear();
        UriLeftPart = null;
        Uri = null;
    }

    /// <summary>
    /// The left part of the URI for the site.
    /// Stored here so the passed URI can be checked for proper authority. 
    /// </summary>
    public string UriLeftPart
    {
        get;
        set;
    }

    /// <summary>
    /// The full URI the robots.txt was obtained from.. 
    /// </summary>
    public Uri Uri
    {
        get;
        set;
    }

    public string OriginalText
    {
        get;
        private set;
    }
    public byte[] Content
    {
        get;
        private set;
    }

    public HttpStatusCode StatusCode
    {
        get; set;
    }
    public string Location
    {
        get;
        set;
    }
    public string ContentType
    {
        get;
        internal set;
    }
    public string CharacterSetBom
    {
        get;
        internal set;
    }
    public string CharacterSetHttp
    {
        get;
        internal set;
    }
    public string CharacterSet
    {
        get;
        internal set;
    }
    public string Headers
    {
        get;
        internal set;
    }
    public TimeSpan FetchTime
    {
        get;
        internal set;
    }
    public DateTime FetchDate
    {
        get;
        internal set;
    }
    public TimeSpan TTFB
    {
        get;
        internal set;
    }
    public bool Truncated
    {
        get;
        internal set;
    }
    public long ContentLength
    {
        get;
        internal set;
    }
    public long BytesRead
    {
        get;
        internal set;
    }

    public double CrawlDelay
    {
        get
        {
            // double.MinValue marks a group that had no Crawl-delay line, so such a group falls
            // back to defCrawlDelay instead of reporting a delay.
            double result = double.MinValue;

            BotAgentGroup group;

            if (groups.TryGetValue(botIdentifier.BotName, out group) == false)
            {
                groups.TryGetValue("*", out group);
            }

            if (group != null)
            {
                result = group.CrawlDelay;
            }
            if (result != double.MinValue)
            {
                return result;
            }
            return defCrawlDelay;
        }
    }

    private Dictionary<string, BotAgentGroup> groups = new Dictionary<string, BotAgentGroup>(StringComparer.InvariantCultureIgnoreCase);

    private List<Uri> sitemaps = new List<Uri>();

    private string GetUrlContent(string url, string[] paramsToSkip)
    {
        OnMessaged("Access URL: " + url);
        OnMessaged("User Agent: " + botIdentifier.BotAgent);
        HttpFetcher fetcher = IocContainer.GetHttpFetcher(botIdentifier, paramsToSkip);

        // Redirects are not followed so the redirect status and Location stay visible to the
        // redirect rules in IsUrlAllowed.
        fetcher.MaxRedirects = 0;
        fetcher.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.PlainText;
        fetcher.UseCompression = false;
        fetcher.AcceptLanguage = this.CrawlParams.AcceptLanguage;
        fetcher.CredentialCache = this.CrawlParams.CredentialCache;
        fetcher.CrawlParams = this.CrawlParams;

        Uri uri = new Uri(url);
        var bytes = fetcher.GetUrlContent(uri);

        var bomEncoding = EncodingHelper.GetEncodingFromBom(bytes);

        // A byte order mark takes precedence over the charset given by the HTTP response.
        var encoding = bomEncoding ?? fetcher.Encoding;
        var downloadString = EncodingHelper.StringFromBytesBomSafe(bytes, encoding);

        this.Content = bytes;
        this.OriginalText = downloadString;
        this.StatusCode = fetcher.StatusCode;
        this.Location = fetcher.Location;
        this.exception = fetcher.Exception;

        this.ContentType = fetcher.ContentType;
        this.CharacterSetBom = bomEncoding?.WebName;
        // Kept null when the charset was not stated in the response header, so it can be told
        // apart from a detected or default charset.
        this.CharacterSetHttp = fetcher.CharsetInHeader ? fetcher.CharacterSet : null;
        this.CharacterSet = bomEncoding?.WebName ?? fetcher.CharacterSet;
        this.Headers = fetcher.Headers;
        this.FetchTime = fetcher.FetchTime;
        this.FetchDate = fetcher.FetchDate;
        this.TTFB = fetcher.TTFB;
        this.ContentLength = fetcher.ContentLength;
        this.Truncated = fetcher.Truncated;
        this.BytesRead = fetcher.BytesRead;

        // For non-OK responses the body is still stored in Content and OriginalText but null is
        // returned, so the caller parses no rules.
        if (HttpFetcher.IsOKLikeResponse(fetcher.StatusCode) == true)
        {
            return downloadString;
        }
        return null;
    }

    public static bool IsWithinCustomDisallowedPath(Uri checkUrl, string blockedPath, StringComparison comparisonType)
    {
        var pathAndQuery = checkUrl.PathAndQuery;
        return IsWithinCustomDisallowedPath(pathAndQuery, blockedPath, comparisonType);
    }

    public static bool IsWithinCustomDisallowedPath(string path, string blockedPath, StringComparison comparisonType)
    {
        // An empty blocked path never matches anything.
        if (string.IsNullOrEmpty(blockedPath))
        {
            return false;
        }

        // Trimming can not empty a non-empty path, since the loop leaves at least one character.
        blockedPath = PreProcessDirectivePath(blockedPath);
        if (String.IsNullOrEmpty(blockedPath))
        {
            return false;
        }

        var result = PathMatchesDirective(path, blockedPath, comparisonType);

        return result;
    }
    /// <summary>
    /// Test to see if a Uri can be fetched by the bot that this class was constructed for.
    /// </summary>
    public bool IsUrlAllowed(Uri checkUrl, CrawlingSessionParameters crawlParams = null)
    {
        PathDirectiveItem blockingDirective;
        return IsUrlAllowed(checkUrl, out blockingDirective, crawlParams);
    }

    public bool IsUrlAllowed(Uri checkUrl, out PathDirectiveItem blockingDirective, CrawlingSessionParameters crawlParams = null)
    {
        blockingDirective = null;

        // A not-found status must be tested before the OK-like check, because it is not OK-like
        // and would otherwise fall into the blocked branch below.
        if (HttpFetcher.IsNotFoundResponse(StatusCode) == true)
        {
            // all 404s are resolved to mean everything is allowed
            return true;
        }

        if (HttpFetcher.IsOKLikeResponse(StatusCode) == false)
        {
            // not OK like and not notfound at this point means the check is marked at the tools end as not allowed

            var allowed = false;

            if (crawlParams != null)
            {
                // With this option any 4xx status counts like a 404 and allows everything.
                if (crawlParams.TreatRobotsTxt4xxAs404 == true && HttpFetcher.Is4xxResponse(StatusCode) == true)
                {
                    allowed = true;
                }
            }
            if (allowed == false)
            {
                if (this.Uri != null && crawlParams != null)
                {
                    if (crawlParams.TreatRobotsTxtRed2RootAs404 == true || crawlParams.TreatRobotsTxtRedCrossAs404 == true)
                    {
                        if (HttpFetcher.IsRedirect(StatusCode) == true && string.IsNullOrEmpty(this.Location) == false)
                        {
                            var targetDomain = AbsoluteLinkBuilder.GetAbsoluteUri(this.Uri, this.Location);
                            if (targetDomain != null)
                            {
                                var isWithinSameDomain = String.Compare(this.Uri.GetLeftPart(UriPartial.Authority), targetDomain.GetLeftPart(UriPartial.Authority), StringComparison.InvariantCultureIgnoreCase) == 0;
                                // A redirect to "/" on the same authority counts as not found only
                                // with TreatRobotsTxtRed2RootAs404; when that option is on but the
                                // target is not "/", the cross-domain branch is not tried.
                                if (crawlParams.TreatRobotsTxtRed2RootAs404 == true && isWithinSameDomain == true)
                                {
                                    // also redirects to the root of the same domain can be treated as 404 within reason, such as domain www -> apex or similar
                                    if (targetDomain.PathAndQuery == "/")
                                    {
                                        allowed = true;
                                    }
                                }
                                else if (crawlParams.TreatRobotsTxtRedCrossAs404 == true)
                                {
                                    // A cross-authority redirect counts as not found only if it
                                    // points to "/robots.txt" at the target, e.g. http to https of
                                    // the same file.
                                    if (isWithinSameDomain == false && targetDomain.PathAndQuery == "/robots.txt")
                                    {
                                        // also redirects between different domains such as http to https can be 
                                        // treated as 404 within reason, but only if they point to robots.txt on the target domain
                                        allowed = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any remaining non-OK status, including redirects that do not qualify above, blocks
            // every URL.
            if (allowed == false)
            {
                // all other 4xxs are resolved to mean allowed == false to be on the safe side
                return false;
            }
        }

        if (Uri != null)
        {
            // Rules apply only to the authority robots.txt was fetched from; a URL on any other
            // scheme, host or port is reported as allowed rather than checked against these rules.
            if (String.Compare(Uri.GetLeftPart(UriPartial.Authority), checkUrl.GetLeftPart(UriPartial.Authority), StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                // the risk of bugs in here is far too great, since at the moment
                // we only store a single copy of the robots.txt for an entire site.
                // but this list may be across multiple subdomains so we don't want
                // to be checking them against this one set of directives
                return true;
            }
        }

        BotAgentGroup group;

        // Rules for the exact bot name take precedence; the "*" group is used only when no group
        // carries that name, and lookups ignore case.
        if (groups.TryGetValue(botIdentifier.BotName, out group) == false)
        {
            groups.TryGetValue("*", out group);
        }

        if (group == null)
        {
            return true;
        }

        if (group.disallowedPathItems.Count == 0)
        {
            return true;
        }

        var path = checkUrl.PathAndQuery;

        bool ignoreCase = true;
        var comparisonType = ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture;

        // robots.txt itself is always reported as allowed, whatever the rules say.
        if (path == "/robots.txt")
        {
            return true;
        }

        foreach (var directiveItem in group.disallowedPathItems)
        {
            var blockedPath = directiveItem.PathDirective;

            var disallowed = PathMatchesDirective(path, blockedPath, comparisonType);

            if (disallowed == true)
            {
                if (group.allowedPathItems.Count > 0)
                {
                    foreach (var allowedPathItem in group.allowedPathItems)
                    {
                        var allowedPath = allowedPathItem.PathDirective;
                        // An allow rule can override a disallow only when its pattern is at least
                        // as long, e.g. "Allow: /a/b" lifts "Disallow: /a" but "Allow: /" does
                        // not; the first such allow that matches wins.
                        if (allowedPath.Length >= blockedPath.Length) // equal or more specific is acceptable
                        {
                            var allowed = PathMatchesDirective(path, allowedPath, comparisonType);

                            if (allowed == true)
                            {
                                disallowed = false;
                                break;
                            }
                        }
                    }
                }


                if (disallowed == true)
                {
                    this.OnMessaged("User-agent: " + botIdentifier.BotName + " is NOT allowed access to URL: " + path);
                    blockingDirective = directiveItem;
                    return false;
                }
            }
        }


        this.OnMessaged("User-agent: " + botIdentifier.BotName + " is allowed access to URL: " + path);
        return true;
    }

    /// <summary>
    /// For the two methods of checking
    /// 
    /// IsWithinCustomDisallowedPath, IsUrlAllowed
    /// 
    /// </summary>
    private static bool PathMatchesDirective(string path, string directivePath, StringComparison comparison)
    {
        // Without a '*' the directive is a plain prefix match, e.g. "/private" matches
        // "/private/a.html" and "/privateer", but "/priv$" matches only the exact path "/priv".
        if (directivePath.IndexOf('*') == -1)
        {
            if (directivePath.Length > 0 && directivePath[directivePath.Length - 1] == '$')
            {
                //strip off the trailing $
                var trimmedOffPath = directivePath.Substring(0, directivePath.Length - 1);
                return String.Compare(path, trimmedOffPath, comparison) == 0;
            }

            if (path.Length < directivePath.Length)
            {
                return false;
            }

            if (String.Compare(path.Substring(0, directivePath.Length), directivePath, comparison) == 0)
            {
                return true;
            }

            return false;
        }

        // With wildcards the directive is split on '*' and each piece must occur in order after
        // the previous match, e.g. "/a*b" gives ["/a", "b"] and matches "/a/x/b" because "b" is
        // found after index 2.
        var parts = directivePath.Split('*');
        var startIndex = 0;
        for (int i = 0; i < parts.Length; i++)
        {
            var part = parts[i];
            var isLastPart = i == parts.Length - 1;

            var isEndMatchingKey = false;

            if (isLastPart)
            {
                //strip off the trailing $
                if (part.Length > 0 && part[part.Length - 1] == '$')
                {
                    part = part.Substring(0, part.Length - 1);
                    isEndMatchingKey = true;
                }
            }

            // A piece can only be searched for while unmatched path remains, so a directive whose
            // pieces run past the end of the path is a non-match even when the remaining piece is
            // empty.
            if (startIndex >= path.Length)
            {
                return false;
            }

            var index = isEndMatchingKey
                ? (path.EndsWith(part, comparison) ? path.Length - part.Length : -1)
                : path.IndexOf(part, startIndex, comparison);
            if (index == -1 || index < startIndex)
            {
                return false;
            }
            startIndex = index + part.Length;
            if (isLastPart == true)
            {
                if (isEndMatchingKey == true)
                {
                    var pathIsLongEnough = startIndex == path.Length;
                    // make sure that the part of the path that was last matched on was at the end
                    return pathIsLongEnough;
                }
            }
        }
        // Reaching here means every piece was found in order without an end anchor, so any
        // trailing text after the last piece is allowed.
        return true;
    }

    /// <summary>
    /// Parse the content at the passed Uri.
    /// Look for:
    /// /robots.txt for the site passed in checkUri.
    /// </summary>
    public void ParseFromUrl(Uri currentUri, string[] paramsToSkip)
    {
        var host = currentUri.GetLeftPart(UriPartial.Authority);

        // The robots.txt URL is lower-cased as a whole, scheme and host included.
        var robotsUrl = (host + "/robots.txt").ToLowerInvariant();
        var fileContents = GetUrlContent(robotsUrl, paramsToSkip);

        // ParseContents clears the stored rules and authority, so UriLeftPart and Uri must be set
        // after it; setting them before would erase them.
        ParseContents(fileContents);
        UriLeftPart = currentUri.GetLeftPart(UriPartial.Authority).ToLowerInvariant();
        Uri = new Uri(robotsUrl);
    }

    public bool Parsed
    {
        get;
        private set;
    }

    public void ParseContents(string fileContents)
    {
        // Every parse starts from an empty rule set, so parsing twice never merges two files.
        Clear();

        // This overwrites the text stored by GetUrlContent, with null when the fetch was not
        // OK-like.
        this.OriginalText = fileContents;
        Parsed = true;

        if (string.IsNullOrEmpty(fileContents) == true)
        {
            return;
        }

        string[] filePathAsLines;

        var lineEndings = new string[] { "\r\n", "\r", "\n" };
        filePathAsLines = fileContents.Split(lineEndings, StringSplitOptions.None);

        //robots.txt may include commentary using the hashtag '#' to indicate commentary: e.g. # this is a comment
        BotAgentGroup currentGroup = null;
        var currentGroups = new List<BotAgentGroup>();
        var lastWasUserAgent = false;

        var lineNumber = 0;
        foreach (string line in filePathAsLines)
        {
            lineNumber++;
            var lineTrimmed = line.Trim();

            if (string.IsNullOrEmpty(lineTrimmed))
            {
                continue;
            }

            this.OnMessaged("Line = " + lineTrimmed);
            var sld = new RobotCommand(lineTrimmed);
            this.OnMessaged("Command = " + sld.Command + Environment.NewLine + "Value = " + sld.Value);

            switch (sld.Command)
            {
                case DirectiveType.Comment:
                    //we don't support the '#' statement here
                    continue;

                case DirectiveType.UserAgent:
                    //Identifies which crawler or bot the following lines are referring to
                    var botName = sld.Value;

                    // Consecutive User-agent lines form one group; the rules that follow apply
                    // to each of them.
                    currentGroup = null;
                    if (lastWasUserAgent == false)
                    {
                        currentGroups.Clear();
                    }
                    lastWasUserAgent = true;

                    // A repeated User-agent name reuses its existing group, so its rules from
                    // separate blocks accumulate.
                    if (groups.TryGetValue(botName, out currentGroup) == true)
                    {
                        // do nothing since we already have a group for this name
                        if (currentGroups.Contains(currentGroup) == false)
                        {
                            currentGroups.Add(currentGroup);
                        }
                        continue;
                    }

                    currentGroup = new BotAgentGroup(botName);
                    groups[botName] = currentGroup;
                    currentGroups.Add(currentGroup);


                    continue;

                case DirectiveType.Disallow:
                case DirectiveType.Allow:
                    //https://stackoverflow.com/questions/1269322/url-path-matching-in-robots-txt
                    //https://www.robotstxt.org/norobots-rfc.txt


                    var pathDirectivePath = sld.Value;
                    lastWasUserAgent = false;

                    if (currentGroup != null)
                    {
                        pathDirectivePath = PreProcessDirectivePath(pathDirectivePath);
                        // An empty value after trimming, e.g. "Disallow:", adds no rule, which
                        // leaves the path unrestricted.
                        if (pathDirectivePath.Length == 0)
                        {
                            this.OnMessaged("ALLOW ALL URLS - BLANK");
                            continue;
                        }

                        var item = new PathDirectiveItem { PathDirective = pathDirectivePath, LineNumber = lineNumber, LineText = lineTrimmed };
                        if (sld.Command == DirectiveType.Disallow)
                        {
                            foreach (var g in currentGroups) g.disallowedPathItems.Add(item);
                            this.OnMessaged("DISALLOW " + pathDirectivePath);
                        }
                        else
                        {
                            foreach (var g in currentGroups) g.allowedPathItems.Add(item);
                            this.OnMessaged("ALLOW " + pathDirectivePath);
                        }
                    }
                    else
                    {
                        if (sld.Command == DirectiveType.Disallow)
                        {
                            this.OnMessaged("DISALLOW " + pathDirectivePath + " for another user-agent");
                        }
                        else
                        {
                            this.OnMessaged("Allow " + pathDirectivePath + " for another user-agent");
                        }
                    }
                    continue;

                case DirectiveType.CrawlDelay: // https://developers.google.com/search/reference/robots_txt#prioritize-crawling-with-crawl-delay
                    //Identifies a crawl delay, so crawlers can have a delay between page requests if required, so the requests don't overload the web hosting server resources used to server requests
                    var crawlDelay = 0.0;
                    lastWasUserAgent = false;
                    // A value that fails to parse leaves 0; only digits and a decimal point are
                    // accepted, so "-1" or "1e2" give 0.
                    double.TryParse(sld.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out crawlDelay);
                    if (crawlDelay == double.MinValue) crawlDelay = 0.0;
                    // Delays are clamped to the range 0 to 2 seconds, e.g. "Crawl-delay: 10" is
                    // stored as 2.
                    if (crawlDelay > 2.0) crawlDelay = 2.0; //place upper limit to avoid overly long crawl times
                    if (crawlDelay < 0.0) crawlDelay = 0.0;

                    // A Crawl-delay line before any User-agent line is ignored.
                    if (currentGroup == null)
                    {
                        // do nothing
                        continue;
                    }

                    // A later Crawl-delay line in the same group overwrites an earlier one.
                    foreach (var g in currentGroups) g.CrawlDelay = crawlDelay;
                    continue;

                case DirectiveType.Sitemap:
                    //Identifies the sitemap that lists all indexable pages

                    var sitemapUrlRef = sld.Value;

                    // Only absolute sitemap URLs are kept; relative ones are skipped.
                    if (Uri.IsWellFormedUriString(sitemapUrlRef, UriKind.Absolute) == false)
                    {
                        continue;
                    }
                    var sitemapUri = AbsoluteLinkBuilder.TryCreateUri(null, sitemapUrlRef);
                    if (sitemapUri == null)
                    {
                        continue;
                    }

                    // Duplicate sitemap URLs are stored once, in first-seen order.
                    if (sitemaps.Contains(sitemapUri) == false)
                    {
                        sitemaps.Add(sitemapUri);
                    }
                    continue;

                default:
                    this.OnMessaged("Unrecognised robots.txt entry: [" + lineTrimmed + "]");
                    break;
            }
        }
    }

    private static string PreProcessDirectivePath(string directivePath)
    {
        // for paths that end in /*/* we strip off the extra /* since it is unnecessary for all
        // prefix matches and can degrade speed unnecessarily
        while (directivePath.Length > 1 && directivePath[directivePath.Length - 1] == '*')
        {
            directivePath = directivePath.Substring(0, directivePath.Length - 1);
        }
        return directivePath;
    }

    public event EventHandler<MessageEventArgs> Messaged;
    protected virtual void OnMessaged(string txt)
    {
        var e = new MessageEventArgs(txt, MessageEventArgs.MessageAlertLevel.Normal);
        if (this.Messaged != null)
        {
            this.Messaged(this, e);
        }
    }

    public List<Uri> GetSitemaps()
    {
        return sitemaps;
    }

    public class PathDirectiveItem
    {
        public string PathDirective { get; set; }
        public int LineNumber { get; set; }
        public string LineText { get; set; }
    }

    private class BotAgentGroup
    {
        public string UserAgent { get; private set; }
        public double CrawlDelay { get; set; }

        public BotAgentGroup(string userAgent)
        {
            this.UserAgent = userAgent;
            // double.MinValue means the group has no Crawl-delay of its own; CrawlDelay on
            // RobotsTxt relies on this marker.
            this.CrawlDelay = double.MinValue;
        }

        public List<PathDirectiveItem> disallowedPathItems = new List<PathDirectiveItem>();
        public List<PathDirectiveItem> allowedPathItems = new List<PathDirectiveItem>();
    }
}

internal class RobotCommand
{
    public RobotCommand(string commandLine)
    {
        // A '#' anywhere cuts the rest of the line, including a '#' inside a path or URL value.
        var indexOfHashRemark = commandLine.IndexOf('#');
        if (indexOfHashRemark == 0)
        {
            command = DirectiveType.Comment;
            return;
        }

        if (indexOfHashRemark != -1)
        {
            commandLine = commandLine.Substring(0, indexOfHashRemark);
        }

        if (commandLine.Length > 0)
        {
            // Values may contain ':' (for example sitemap URLs), so for Allow, Disallow and
            // Sitemap the pieces after the first are joined back with ':'.
            var cmdSplit = commandLine.Split(':');

            command = GetCommandType(cmdSplit[0]);

            if (cmdSplit.Length > 1)
            {
                // For other directives only the text up to the second ':' is kept as the value.
                cmdValue = cmdSplit[1].Trim();

                if (command == DirectiveType.Allow || command == DirectiveType.Disallow || command == DirectiveType.Sitemap)
                {
                    if (cmdSplit.Length > 2)
                    {
                        //add in the rest of the data for the allow/disallow statements..
                        cmdValue = cmdValue + ":" + string.Join(":", cmdSplit, 2, cmdSplit.Length - 2).Trim();
                    }
                }
            }
        }
    }

    private DirectiveType command;
    public DirectiveType Command
    {
        get
        {
            return command;
        }
    }

    private string cmdValue = string.Empty;
    public string Value
    {
        get
        {
            return cmdValue;
        }
    }

    private DirectiveType GetCommandType(string cmd)
    {
        cmd = cmd.Trim().ToLowerInvariant();
        if (string.IsNullOrEmpty(cmd) == true)
        {
            return DirectiveType.Unknown;
        }

        switch (cmd)
        {
            case "user-agent": return DirectiveType.UserAgent;
            case "disallow": return DirectiveType.Disallow;
            case "#": return DirectiveType.Comment;
            case "crawl-delay": return DirectiveType.CrawlDelay;
            case "allow": return DirectiveType.Allow;
            case "sitemap": return DirectiveType.Sitemap;

            default: return DirectiveType.Unknown;
        }
    }

}

/// <summary>
/// the types of commands that can be read in robots.txt as most relevant to Google and search engines, and what they mean specifically
/// </summary>
internal enum DirectiveType
{
    WebAgentDomain = -99,
    Unknown = -1,

    UserAgent = 0,
    Disallow = 1,

    Sitemap = 2,
    CrawlDelay = 4,
    Comment = 5,
    Allow = 6,
}
