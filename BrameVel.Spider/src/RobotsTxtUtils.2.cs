/*
 * Rebuilds robots.txt objects for a crawling session from pages already stored in the database.
 * GetSessionRobotsTxtList loads the session's saved robot pages and turns each one into a
 * RobotsTxt through CreateRobotsTxt. CreateRobotsTxt takes an instance from the supplied factory,
 * parses the stored text into it and copies the fetch metadata across. GetSessionRobotsTxtDic
 * indexes those objects by scheme plus authority. GetRobotsTxt instead obtains an instance from
 * the IoC container.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
static public class RobotsTxtUtils 
{
	public static Dictionary<string,IRobotsTxt> GetSessionRobotsTxtDic(DBBuilder dbBuilder,
		CrawlingSession crawlingSession, Func<RobotsTxt> botCtor)
	{
		List<IRobotsTxt> installedRobots = GetSessionRobotsTxtList(dbBuilder, crawlingSession, botCtor);
		Dictionary<string, IRobotsTxt> robotsDic = new Dictionary<string, IRobotsTxt>(StringComparer.InvariantCultureIgnoreCase);
		foreach( IRobotsTxt bot in installedRobots)
		{
			robotsDic[bot.Uri.GetLeftPart(UriPartial.Authority)] = bot;
		}
		return robotsDic;
	}

    /// <summary>
	/// Returns robotsTxt from database storage
	/// </summary>
	/// <param name="dbBuilder"></param>
	/// <param name="crawlingSession"></param>
	/// <param name="botCtor"></param>
	public static List<IRobotsTxt> GetSessionRobotsTxtList(DBBuilder dbBuilder,
        CrawlingSession crawlingSession,  Func<RobotsTxt> botCtor)
    {

        var savedRobotsTxt = dbBuilder.GetSessionBotPages(crawlingSession);
        List<IRobotsTxt> robotsCache = new List<IRobotsTxt>();

        foreach (var crawledRobotPage in savedRobotsTxt)
        {
            RobotsTxt robotProps = CreateRobotsTxt(botCtor, crawledRobotPage);
            robotsCache.Add(robotProps);
        }

        return robotsCache;

    }

    /// <summary>
    /// Instanciates robots object from crawledPage
    /// </summary>
    /// <param name="botCtor"></param>
    /// <param name="page"></param>
    public static RobotsTxt CreateRobotsTxt(Func<RobotsTxt> botCtor, CrawledPage page)
    {
        string content = page.GetContentText();
        var robotProps = botCtor.Invoke();
        // Contents are parsed first and the stored metadata is copied afterwards. The factory is
        // invoked once per page, so it has to return a new object on each call or every list entry
        // would be the same instance.
        robotProps.ParseContents(content);
        robotProps.Uri = page.GetPageFullUri();
        robotProps.UriLeftPart = page.UriLeftPart;
        robotProps.FetchDate = page.FetchDate;
        robotProps.FetchTime = page.FetchTime;
        robotProps.TTFB = page.TTFB;
        robotProps.ContentLength = page.ContentLength;
        robotProps.Truncated = page.Truncated;
        robotProps.BytesRead = page.Bytes;
        robotProps.StatusCode = page.StatusCode;
        robotProps.ContentType = page.ContentType;
        robotProps.CharacterSetBom = page.CharacterSetBom;
        robotProps.CharacterSetHttp = page.CharacterSetHttp;
        robotProps.CharacterSet = page.CharacterSet;
        robotProps.Headers = page.Headers;

        return robotProps;
    }

	/// <summary>
	/// Gets the robot props from ioc container
	/// </summary>
	/// <param name="botIdentifier"></param>
	/// <returns></returns>
	public static RobotsTxt GetRobotsTxt(BotIdentifier botIdentifier)
	{
		var robotProps = (RobotsTxt)IocContainer.CreateRobotsTxt(botIdentifier);
		return robotProps;

	}
}
}
