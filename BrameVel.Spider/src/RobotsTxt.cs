/*
 * Downloads a site's robots.txt over HTTP, parses it into per-agent groups of allow and disallow
 * path directives, crawl delays and one shared sitemap list, then answers whether a URL may be
 * crawled. ParseFromUrl fetches the file through GetUrlContent and passes the text to
 * ParseContents, which clears all earlier state first. IsUrlAllowed reads the stored StatusCode,
 * Location and Uri together with the groups dictionary, so it gives meaningful answers only after
 * a parse. It uses the group for the exact bot name, otherwise the '*' group. Both robots rules
 * and user-defined blocks are matched through PathMatchesDirective.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

using BrameVel.Spider.DB;

namespace BrameVel.Spider
{
	public class RobotsTxt : IRobotsTxt
	{
		#region Constructor
		public RobotsTxt(BotIdentifier botIdentifier)
		{
			this.botIdentifier = botIdentifier;
		}
		#endregion

		/// <summary>The "bot name used to identify the bot"</summary>
		public BotIdentifier BotIdentifier { get { return botIdentifier; } }
		private readonly BotIdentifier botIdentifier;

		/// <summary>The crawling session parameters</summary>
		public CrawlingSessionParameters CrawlParams { get; set; }

		public void Clear()
		{
			groups.Clear();
			sitemaps.Clear();

			// Clear also nulls UriLeftPart and Uri, so anything that needs them must set them
			// after parsing, as ParseFromUrl does.
			UriLeftPart = null;
			Uri = null;
		}
		public string UriLeftPart { get; set; }

		public Uri Uri { get; set; }
		/// <summary>The original text that was parsed</summary>
		public string OriginalText { get; private set; }
		/// <summary>The original bytes that was parsed</summary>
		public byte[] Content { get; private set; }

		#region Download Information
		/// <summary>The HTTP status code received from the host</summary>
		public HttpStatusCode StatusCode { get; set; }
		/// <summary>When <see cref="StatusCode"/> is HTTP Redirect (301,302) this contains the redirected URL (value of "Location" HTTP header)</summary>
		/// <remarks>The redirected URL might be absolute or relative</remarks>
		public string Location { get; set; }
		/// <summary>The value of the ContentType HTTP header received</summary>
		public string ContentType { get; internal set; }
		/// <summary>Character set if BOM-bytes were found at the start of the content</summary>
		/// <remarks>Don't confuse with <see cref="ContentLength"/></remarks>
		public string CharacterSetBom { get; internal set; }
		/// <summary>Character set if it could be derived from an HTTP Header</summary>
		/// <remarks>Don't confuse with <see cref="ContentLength"/></remarks>
		public string CharacterSetHttp { get; internal set; }
		/// <summary>Character set of the content (decoded)</summary>
		/// <remarks>Don't confuse with <see cref="ContentLength"/></remarks>
		public string CharacterSet { get; internal set; }

		/// <summary>The HTTP headers as received from the web-server (all crlf lines)</summary>
		public string Headers { get; internal set; }
		/// <summary>The time the content took to download (or fail, or time out). Includes TTFB time</summary>
		public TimeSpan FetchTime { get; internal set; }
		/// <summary>The date when the content was downloaded.</summary>
		public DateTime FetchDate { get; internal set; }
		/// <summary>The time to first byte when the content was downloaded (from request to first byte of response)</summary>
		public TimeSpan TTFB { get; internal set; }
		/// <summary>True when a partial page is returned by the server or when -CutOffKb is used</summary>
		public bool Truncated { get; internal set; }
		/// <summary>The downloaded content length. For HEAD this is the content-length header value, not
		/// the number of bytes downloaded (which is zero) </summary>
		public long ContentLength { get; internal set; }
		/// <summary>The number of bytes read.</summary>
		public long BytesRead { get; internal set; }
		#endregion


		/// <summary>Crawl delay in Seconds</summary>
		/// <remarks>Between 0.0 and 2.0 seconds</remarks>
		public double CrawlDelay
		{
			get
			{
				double crDelay;
				// Double.MinValue is the marker BotAgentGroup uses for "no Crawl-delay seen". The
				// '*' fallback happens only when no group for the bot name exists, so a named
				// group without its own Crawl-delay yields defCrawlDelay rather than the '*'
				// group's value.
				double delay = Double.MinValue;
				if (groups.TryGetValue(botIdentifier.BotName, out BotAgentGroup g) == false)
				{
					groups.TryGetValue("*", out g);
				}
				if (g != null) delay = g.CrawlDelay;
				crDelay = (delay == Double.MinValue) ? defCrawlDelay : delay;
				return crDelay;
			}
		}

		/// <summary>
		/// Downloads one URL with a fetcher configured from CrawlParams, records status, timing and
		/// encoding details on this instance, and returns the decoded text. CrawlParams must be set
		/// beforehand because AcceptLanguage and CredentialCache are read from it here.
		/// </summary>
		private string GetUrlContent(string url, string[] paramsToSkip)
		{
			byte[] contentBytes;
			string sContent;
			Encoding bomEncoding;
			Encoding useEncoding;


			OnMessaged("Access URL: " + url);
			OnMessaged("User Agent: " + botIdentifier.BotAgent);




			var fetcher = IocContainer.GetHttpFetcher(botIdentifier, paramsToSkip);

			// Redirects are not followed, so a 301/302 shows up in StatusCode and Location, which
			// IsUrlAllowed inspects for its redirect-as-404 options.
			fetcher.MaxRedirects = 0;
			fetcher.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.PlainText; // We want the raw content not its character encoded form
			fetcher.UseCompression = false; // Hosts will rarely compress a robots.txt file because its so small
			fetcher.AcceptLanguage = CrawlParams.AcceptLanguage;
			fetcher.CredentialCache = CrawlParams.CredentialCache;

			fetcher.CrawlParams = CrawlParams;


			var uri = new Uri(url);

			contentBytes = fetcher.GetUrlContent(uri);

			// Does the file have a BOM (byte Order Mark) at the start of it?
			bomEncoding = EncodingHelper.GetEncodingFromBom(contentBytes);
			// A BOM takes precedence over the charset the fetcher derived, and CharacterSet below
			// follows the same choice.
			useEncoding = (bomEncoding != null) ? bomEncoding : fetcher.Encoding; // When no BOM use the encoding detected/specified by the fetcher
			sContent = EncodingHelper.StringFromBytesBomSafe(contentBytes, useEncoding);


			// set stuff
			Content = contentBytes;
			// Content and OriginalText keep the body even for error responses, although only an
			// OK-like status returns the text for parsing.
			this.OriginalText = sContent;


			StatusCode = fetcher.StatusCode;
			Location = fetcher.Location;
			exception = fetcher.Exception;
			ContentType = fetcher.ContentType;

			FetchTime = fetcher.FetchTime;
			FetchDate = fetcher.FetchDate;
			TTFB = fetcher.TTFB;
			ContentLength = fetcher.ContentLength;
			Truncated = fetcher.Truncated;
			BytesRead = fetcher.BytesRead;

			CharacterSetBom = (bomEncoding != null) ? bomEncoding.WebName : null;
			CharacterSetHttp = (fetcher.CharsetInHeader) ? fetcher.CharacterSet : null;
			CharacterSet = (bomEncoding != null)
								? bomEncoding.WebName
								: fetcher.CharacterSet;

			Headers = fetcher.Headers;

			// A null result makes ParseContents leave the groups empty, and IsUrlAllowed then
			// decides from StatusCode alone.
			return HttpFetcher.IsOKLikeResponse(fetcher.StatusCode)
						? sContent
						: null;
		}

		/// <summary>
		/// Returns if a URL is within a block defined by the user.
		/// I.e used in a "-block /myBlockedPath" crawling session param
		/// </summary>
		/// <param name="checkUrl">URL to test if it's within the user defined block</param>
		/// <param name="blockedPath"></param>
		/// <param name="comparisonType"></param>
		/// <returns></returns>
		public static bool IsWithinCustomDisallowedPath(Uri checkUrl, string blockedPath, StringComparison comparisonType)
		{
			// PathAndQuery is used, so a query string takes part in the match while any fragment
			// does not.
			string path = checkUrl.PathAndQuery;
			return IsWithinCustomDisallowedPath(path, blockedPath, comparisonType);
		}

		/// <summary>
		/// Returns if a URL is within a block defined by the user.
		/// I.e used in a "-block /myBlockedPath" crawling session param
		/// </summary>
		/// <param name="path"></param>
		/// <param name="blockedPath"></param>
		/// <param name="comparisonType"></param>
		/// <returns></returns>
		public static bool IsWithinCustomDisallowedPath(string path, string blockedPath, StringComparison comparisonType)
		{
			if (String.IsNullOrEmpty(blockedPath))
				return false;

			blockedPath = PreProcessDirectivePath(blockedPath);

			if (String.IsNullOrEmpty(blockedPath))
				return false;

			bool foundMatch = PathMatchesDirective(path, blockedPath, comparisonType);

			return foundMatch;
		}

		public bool IsUrlAllowed(Uri checkUrl, CrawlingSessionParameters crawlParams = null)
		{
			return IsUrlAllowed(checkUrl, out PathDirectiveItem blockingDirective, crawlParams);
		}
		public bool IsUrlAllowed(Uri checkUrl, out PathDirectiveItem blockingDirective, CrawlingSessionParameters crawlParams = null)
		{
			// The checks run in a fixed order: first the robots.txt status, then the authority of
			// checkUrl, then the disallow and allow lists.
			blockingDirective = null;

			if (HttpFetcher.IsNotFoundResponse(StatusCode))
				return true; // if robots.txt returns 404 then I can access anything

			if (HttpFetcher.IsOKLikeResponse(StatusCode) == false)
			{
				// With a null crawlParams none of the 404 treatments apply, so any status that is
				// neither not-found nor OK-like blocks every URL.
				bool consider404 = false;

				if (crawlParams != null &&
					crawlParams.TreatRobotsTxt4xxAs404 && HttpFetcher.Is4xxResponse(StatusCode))
				{
					consider404 = true;
				}

				// Uri is needed to resolve a relative Location. GetLeftPart(Authority) includes
				// the scheme, so a redirect from http to https on the same host counts as another
				// domain below.
				if (consider404 == false &&
					Uri != null && crawlParams != null && (crawlParams.TreatRobotsTxtRed2RootAs404 || crawlParams.TreatRobotsTxtRedCrossAs404) &&
					HttpFetcher.IsRedirect(StatusCode) && String.IsNullOrEmpty(Location) == false)
				{
					// TreatRobotsTxtRed2RootAs404 - Or In other words "any redirect to the root of the site"
					// I can access anything in this case.

					// or 'TreatRobotsTxtRedCrossAs404' - Cross domain redirect - possible estoric not handled
					// redirection scenario. I can access anything in this case.

					// or 'TreatRobotsTxtRedCrossAs404' - Same domain but non-robots redirect - possible estoric not handled
					// redirection scenario. I can access anything in this case.

					Uri locationUri = AbsoluteLinkBuilder.GetAbsoluteUri(Uri, Location);


					if (locationUri != null)
					{
						bool sameDomain =
							String.Compare(Uri.GetLeftPart(UriPartial.Authority), locationUri.GetLeftPart(UriPartial.Authority),
								StringComparison.InvariantCultureIgnoreCase) == 0;

						// The root test uses PathAndQuery, so a Location of '/?x=1' is not treated
						// as a redirect to the root.
						if (crawlParams.TreatRobotsTxtRed2RootAs404 && sameDomain &&
							locationUri.PathAndQuery == "/")
						{
							consider404 = true;
						}
						else if (crawlParams.TreatRobotsTxtRedCrossAs404 && sameDomain == false &&
							locationUri.PathAndQuery == "/robots.txt")
						{
							// A cross-domain target must be exactly '/robots.txt' with no query.
							// The same-domain case below compares AbsolutePath and therefore
							// ignores a query string.
							consider404 = true;
						}
						else if (crawlParams.TreatRobotsTxtRedCrossAs404 && sameDomain &&
							locationUri.AbsolutePath != "/robots.txt")
						{
							consider404 = true;
						}
					}
				}

				if (consider404 == false)
					return false; // If the site has a real robots.txt file then never allow urls not checked against it
			}

			// Uri is null when ParseContents was called directly, and in that case URLs on every
			// host are tested against these rules.
			if (Uri != null &&
				String.Compare(Uri.GetLeftPart(UriPartial.Authority), checkUrl.GetLeftPart(UriPartial.Authority),
								StringComparison.InvariantCultureIgnoreCase) != 0)
			{
				// Rule doesn't apply because it's from another domain
				return true;
			}

			// The lookup is case-insensitive because the groups dictionary uses
			// InvariantCultureIgnoreCase.
			if (groups.TryGetValue(botIdentifier.BotName, out BotAgentGroup rec) == false)
			{
				groups.TryGetValue("*", out rec);
			}

			if (rec == null)
				return true; // No rule for me than I can access it

			if (rec.disallowedPathItems.Count == 0)
				return true; // There are no exclusion rules, so I can access it

			string path = checkUrl.PathAndQuery;
			StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase;

			// The robots.txt file itself is reported as not allowed only when the group has at
			// least one disallow rule; the earlier returns let it through otherwise.
			if (path == "/robots.txt")
				return false;

			// Disallow items are tried in file order. The first one that still matches after the
			// allow overrides is returned as blockingDirective.
			foreach (PathDirectiveItem item in rec.disallowedPathItems)
			{
				// Try for matching directive
				string testPath = item.PathDirective;
				bool foundMatch = PathMatchesDirective(path, testPath, comparisonType);

				if (foundMatch && rec.allowedPathItems.Count > 0)
				{
					// Try for an overriding allow directive
					foreach (PathDirectiveItem itemAllow in rec.allowedPathItems)
					{
						// Example: with Disallow '/a' and Allow '/a/b', the path '/a/b/c' matches
						// the disallow. The allow is 4 characters against 2 and also matches, so
						// the URL is allowed. An allow shorter than the disallow is skipped even
						// when it matches.
						string allowTestPath = itemAllow.PathDirective;

						// The allow directive must be at least as long as the disallow
						// http://code.google.com/web/controlcrawlindex/docs/robots_txt.html#directives
						if (allowTestPath.Length < testPath.Length)
							continue;

						bool foundAllowMatch = PathMatchesDirective(path, allowTestPath, comparisonType);

						if (foundAllowMatch)
						{
							// If there is a longest matching allowed directive then its allowed
							foundMatch = false;
							break;
						}
					}
				}

				if (foundMatch)
				{
					OnMessaged("User-agent: " + botIdentifier.BotName + " is NOT allowed access to URL: " + path);

					// Found a failure
					blockingDirective = item;
					return false;
				}
			}


			// Non domain specific rules got this far, assuming no blocking entries in robots.txt then allow it.
			OnMessaged("User-agent: " + botIdentifier.BotName + " is allowed access to URL: " + path);

			return true;
		}

		/// <summary>
		/// Matches one path against one directive using the caller's comparison. Callers pass
		/// directives that have already had trailing '*' removed.
		/// </summary>
		private static bool PathMatchesDirective(string path, string directivePath, StringComparison comparison)
		{
			// Directives are comprised of
			// Directive Permission (allow/disallow) - Full URL/Directory or Pattern or "Matches All"
			// 
			// Pattern = Full URL/Directory with the '*' character anywhere in the line to match any number of any characters
			// 
			// Additional rules can be added like "$" to show the end of the line.
			// Rules are documented here - http://code.google.com/web/controlcrawlindex/docs/robots_txt.html

			int nPos;
			var splitAt = new char[] { '*' };


			if (directivePath.IndexOf('*') == -1)
			{
				// There are no special characters in this path (like '*') so we're checking for a full match
				// http://code.google.com/web/controlcrawlindex/docs/robots_txt.html#directives

				if (directivePath.Length > 0 && directivePath[directivePath.Length - 1] == '$')
				{
					// This directive requires an exact match from the beginning to the end
					string exactPath = directivePath.Substring(0, directivePath.Length - 1);
					// Example: '/a$' matches only '/a'; both '/a/' and '/a?x' fail. In this branch
					// '$' counts only as the final character.
					return String.Compare(path, exactPath, comparison) == 0;
				}

				// Simple case where the rule doesn't  have a '$' to match the end of the line.
				if (path.Length < directivePath.Length)
					return false;   // If the disallow has a longer length than the path then they can't match

				// This is a plain prefix match, so '/img' matches '/img', '/img/x.png' and
				// '/images'; no directory boundary is required.
				nPos = String.Compare(path, 0, directivePath, 0, directivePath.Length, comparison);
				if (nPos == 0)
					return true;

				return false;
			}
            else
            {
                // If a '*' is in the path the we're doing a pattern match with a '*' somewhere in the line
                // The '*' will match any number of sub-directories (i.e "any characters and length")
                // http://code.google.com/web/controlcrawlindex/docs/getting_to_know_google_bot.html#how-google-interprets-the-robots-txt-specification

                string[] parts = directivePath.Split(splitAt);
                int nIndex = 0;

                // Each part is searched with IndexOf from the end of the previous match, so the
                // parts must appear in order. A leading '*' gives an empty first part, which
                // matches at index 0. Example: '/p*.php$' on '/p/x.php' finds '/p' at 0 (index 2)
                // and '.php' at 4 (index 8). That equals the length, so it matches. On
                // '/p/x.php?q=1' the index 8 falls short of 12, so it fails.
                for (int n = 0 ; n < parts.Length ; n++)
                {
                    string part = parts[n];
                    bool lastPart = (n == (parts.Length - 1));
                    bool hasEndOfLineMarker = false;

                    // Parts can have end-of-line marks in them ('$') for instance:
                    // if in pattern 'a*b*$c' then 'c' is [last] part with an end-of-line marker

                    // Check if last part has an end-of-line '$' marker
                    if (lastPart && part.Length > 0 && part[part.Length - 1] == '$')
                    {
                        // Strip out the '$'
                        part = part.Substring(0, part.Length - 1);

                        hasEndOfLineMarker = true;
                    }

                    // We've already reached the end of the URL path before processing all the pattern parts
                    if (nIndex >= path.Length && part.Length > 0)
                        return false;

                    int nRetPos = path.IndexOf(part, nIndex, comparison);
                    // Not found if -1, the part can't match
                    if (nRetPos == -1)
                        return false;

                    nIndex = nRetPos + part.Length;

                    // if that was the last part then check if we must be at the end of the line
                    if (lastPart && hasEndOfLineMarker)
                        return (nIndex == path.Length);
                }

				// All parts were found
				return true;
			}
        }

		/// <summary>
		/// Fetches '/robots.txt' from the authority of currentUri. The whole robots URL is
		/// lower-cased before the request.
		/// </summary>
		public void ParseFromUrl(Uri currentUri, string[] paramsToSkip)
		{
			string baseUrl = currentUri.GetLeftPart(UriPartial.Authority);
			string robotsTxtUrl = (baseUrl + "/robots.txt").ToLowerInvariant();
			string content = GetUrlContent(robotsTxtUrl, paramsToSkip);
			ParseContents(content);

			// These are set after ParseContents because its Clear call resets both of them.
			UriLeftPart = currentUri.GetLeftPart(UriPartial.Authority).ToLowerInvariant();
			Uri = new Uri(robotsTxtUrl);
		}
		public bool Parsed { get; private set; }
		/// <summary>
		/// Rebuilds all groups and sitemaps from the text. Parsed becomes true even for null or
		/// empty text; that leaves no groups, so every same-host URL is allowed when the status is
		/// OK-like.
		/// </summary>
		public void ParseContents(string fileContents)
		{
			Clear();

			this.OriginalText = fileContents;
			Parsed = true;

			if (fileContents == null || fileContents.Length == 0)
				return;

			// '\r\n' is listed first so a CRLF ending splits once instead of producing an extra
			// empty line; blank lines are skipped anyway.
			string[] strLineEnd = new string[] { "\r\n", "\r", "\n" }; // Possible line ends defined in order or precedence
			string[] lines = fileContents.Split(strLineEnd, StringSplitOptions.None);

			BotAgentGroup currentAgentGroup = null;
			// Line numbers count every physical line, blank ones included, starting at 1, so
			// PathDirectiveItem.LineNumber points into OriginalText.
			int nLineNumber = 0;

			foreach (string line in lines)
			{
				nLineNumber++;
				string fixedLine = line.Trim();

				if (fixedLine.Length == 0)
				{
					continue;
				}

				OnMessaged("Line = " + fixedLine);

				RobotCommand cmd = new RobotCommand(fixedLine);

				OnMessaged(string.Format("Command = {0}{1}Value = {2}", cmd.Command, Environment.NewLine, cmd.Value));

				switch (cmd.Command)
				{
					case DirectiveType.Comment:
						break;
					case DirectiveType.UserAgent:
						string botName = cmd.Value;

						currentAgentGroup = null;
						// A User-agent name seen again reuses its existing group, so rules from
						// separate blocks for the same agent accumulate. Names compare
						// case-insensitively.
						if (!groups.TryGetValue(botName, out currentAgentGroup))
						{
							currentAgentGroup = new BotAgentGroup(botName);
							groups[botName] = currentAgentGroup;
						}
						break;
					case DirectiveType.Disallow:
					case DirectiveType.Allow:
						string path = cmd.Value;

						// Allow and Disallow lines that come before any User-agent belong to no
						// group and are only reported.
						if (currentAgentGroup != null)
						{
							// Check path only contains Directives like http://code.google.com/web/controlcrawlindex/docs/robots_txt.html#directives)
							// i.e no other special characters
							path = PreProcessDirectivePath(path);

							// A blank value such as 'Disallow:' adds no item, so the group gains
							// no restriction from it.
							if (path.Length > 0)
							{
								var item = new PathDirectiveItem()
								{
									PathDirective = path,
									LineNumber = nLineNumber,
									LineText = fixedLine
								};

								if (cmd.Command == DirectiveType.Disallow)
								{
									currentAgentGroup.disallowedPathItems.Add(item);
									OnMessaged("DISALLOW " + path);
								}
								else
								{
									currentAgentGroup.allowedPathItems.Add(item);
									OnMessaged("ALLOW " + path);
								}
							}
							else
							{
								OnMessaged("ALLOW ALL URLS - BLANK");
							}
						}
						else
						{
							if (cmd.Command == DirectiveType.Disallow)
								OnMessaged("DISALLOW " + path + " for another user-agent");
							else
								OnMessaged("Allow " + path + " for another user-agent");
						}
						break;
					case DirectiveType.CrawlDelay:
						{
							double delay = 0;

							// NumberStyles allows only a decimal point, so '1.5' parses but '-1'
							// or '1e2' fail and leave 0. The result is then clamped to 0–2
							// seconds, so '5' becomes 2.
							Double.TryParse(cmd.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out delay);

							if (delay == Double.MinValue)
								delay = 0;

							if (delay > 2)
								delay = 2;

							if (delay < 0)
								delay = 0;

							// A Crawl-delay before any User-agent is discarded, and a later one in
							// the same group overwrites an earlier one.
							if (currentAgentGroup != null)
								currentAgentGroup.CrawlDelay = delay;
						}
						break;
					case DirectiveType.Sitemap:
						{
							string location = cmd.Value;

							// Sitemaps apply to the whole file regardless of the current group,
							// and only absolute, well-formed URLs are stored. Contains compares
							// Uri values, so a repeated location is stored once.
							if (Uri.IsWellFormedUriString(location, UriKind.Absolute))
							{
								Uri sitemap = AbsoluteLinkBuilder.TryCreateUri(null, location);
								if (sitemap != null && sitemaps.Contains(sitemap) == false)
									sitemaps.Add(sitemap);
							}

							break;
						}
					default:
						OnMessaged("Unrecognised robots.txt entry: [" + fixedLine + "]");
						break;
				}
			}
		}

		// http://code.google.com/web/controlcrawlindex/docs/robots_txt.html#example-1
		/// <summary>Removes '*' (and repeated * audits) from an expression - that don't match anything
		/// when at the end of a rule/expression</summary>
		/// <param name="directivePath"></param>
		/// <returns></returns>
		private static string PreProcessDirectivePath(string directivePath)
		{
			// The '*' will match any number of sub-directories (i.e "any characters and length")
			// http://code.google.com/web/controlcrawlindex/docs/getting_to_know_google_bot.html#how-google-interprets-the-robots-txt-specification
			while (directivePath.Length > 1 && directivePath[directivePath.Length - 1] == '*')
			{
				directivePath = directivePath.Substring(0, directivePath.Length - 1);
			}

			return directivePath;
		}

		/// <summary>
		/// Holds the rule set for one agent. CrawlDelay starts at Double.MinValue to mean "not
		/// specified", which the outer CrawlDelay property replaces with defCrawlDelay.
		/// </summary>
		class BotAgentGroup
		{
			public BotAgentGroup(string userAgent)
			{
				this.UserAgent = userAgent;
				CrawlDelay = Double.MinValue;
			}

			public string UserAgent { get; private set; }

			public List<PathDirectiveItem> disallowedPathItems = new List<PathDirectiveItem>(); // disallow list
			public List<PathDirectiveItem> allowedPathItems = new List<PathDirectiveItem>(); // allow list

			public double CrawlDelay { get; set; }
		}
		/// <summary>
		/// Holds one stored directive, after trailing '*' removal, together with its source line,
		/// so a caller of IsUrlAllowed can trace which line blocked a URL.
		/// </summary>
		public class PathDirectiveItem
		{
			public string PathDirective { get; set; }
			public int LineNumber { get; set; }
			public string LineText { get; set; }
		}

		private const double minCrawlDelay = 0;
		/// <summary>
		/// CrawlDelay returns this value when no group applies or the group has no Crawl-delay.
		/// Parsing clamps delays to this same 0–2 range.
		/// </summary>
		public const double defCrawlDelay = 0;
		public const double maxCrawlDelay = 2;

		private Exception exception;

		private List<Uri> sitemaps = new List<Uri>();

		/// <summary>
		/// Keyed by user-agent token with case-insensitive comparison; '*' is the fallback key.
		/// </summary>
		private Dictionary<string, BotAgentGroup> groups = new Dictionary<string, BotAgentGroup>(StringComparer.InvariantCultureIgnoreCase);


		public event EventHandler<MessageEventArgs> Messaged;
		protected virtual void OnMessaged(string txt)
		{
			var args = new MessageEventArgs(txt, MessageEventArgs.MessageAlertLevel.Normal);
			// Raised for each non-blank parsed line and each URL decision that reaches the
			// disallow list. With no subscriber, nothing happens.
			Messaged?.Invoke(this, args);
		}

		public List<Uri> GetSitemaps()
		{
			// Returns the internal list itself, so changes made by the caller affect this
			// instance, and a later parse clears it.
			return sitemaps;
		}
	}
}
