/*
 * Rebuilds robots.txt objects from the robots pages stored for a crawling session. Each stored
 * page's text is parsed into a new RobotsTxt from the supplied factory, and the page's fetch
 * metadata, status, encodings and headers are copied onto it. The dictionary form keys the results
 * by scheme and authority without regard to case.
 */
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using System.Collections.Generic;
using System;

namespace BrameVel.Spider
{
	public static class RobotsTxtUtils
	{
		public static Dictionary<string, IRobotsTxt> GetSessionRobotsTxtDic(DBBuilder dbBuilder, CrawlingSession crawlingSession, Func<RobotsTxt> botCtor)
		{
			List<IRobotsTxt> botList = GetSessionRobotsTxtList(dbBuilder, crawlingSession, botCtor);

			var bots = new Dictionary<string, IRobotsTxt>(StringComparer.InvariantCultureIgnoreCase);
			foreach (IRobotsTxt robotsTxt in botList)
			{
				bots[robotsTxt.Uri.GetLeftPart(UriPartial.Authority)] = robotsTxt;
			}
			return bots;
		}

		public static List<IRobotsTxt> GetSessionRobotsTxtList(DBBuilder dbBuilder, CrawlingSession crawlingSession, Func<RobotsTxt> botCtor)
		{
			List<CrawledPage> botPages = dbBuilder.GetSessionBotPages(crawlingSession);

			var result = new List<IRobotsTxt>();

			foreach (var page in botPages)
			{
				var bot = CreateRobotsTxt(botCtor, page);
				result.Add(bot);
			}

			return result;
		}

		public static RobotsTxt CreateRobotsTxt(Func<RobotsTxt> botCtor, CrawledPage page)
		{
			string content = page.GetContentText();
			// Every page's content and metadata are written onto the object botCtor returns, so a
			// factory that handed back one shared instance would leave every list entry holding
			// the last page's data.
			RobotsTxt bot = botCtor();
			bot.ParseContents(content);
			
			bot.Uri = page.GetPageFullUri();
			bot.UriLeftPart = page.UriLeftPart;
			bot.FetchDate = page.FetchDate;
			bot.FetchTime = page.FetchTime;
			bot.TTFB = page.TTFB;
			bot.ContentLength = page.ContentLength;
			bot.Truncated = page.Truncated;
			bot.BytesRead = page.Bytes;
			bot.StatusCode = page.StatusCode;
			bot.ContentType = page.ContentType;
			bot.CharacterSetBom = page.CharacterSetBom;
			bot.CharacterSetHttp = page.CharacterSetHttp;
			bot.CharacterSet = page.CharacterSet;
			bot.Headers = page.Headers;
			return bot;
		}

		public static RobotsTxt GetRobotsTxt(BotIdentifier botIdentifier)
		{
			// The cast throws InvalidCastException if the container returns any other IRobotsTxt
			// implementation.
			IRobotsTxt bot = IocContainer.CreateRobotsTxt(botIdentifier);
			return (RobotsTxt) bot;
		}
	}
}
