/*
 * Names a crawler identity: BotName picks the robots.txt group and the meta robots tag, BotAgent
 * is sent as the User-Agent header and BotFrom, when set, as the From header. Instances are fixed
 * and shared, so callers compare them by reference; KnownBots lists the ones a user can pick.
 */
using System.Collections.Generic;

namespace BrameVel.Spider
{
    public class BotIdentifier
    {
        public static readonly BotIdentifier Pigafetta = new BotIdentifier("Pigafetta", "Pigafetta",
            "Mozilla/5.0 (compatible; Pigafetta/1.0)", null);

        public static readonly BotIdentifier Googlebot = new BotIdentifier("Googlebot", "Googlebot",
            "Mozilla/5.0 (compatible; Googlebot/2.1; +http://www.google.com/bot.html)", null);

        public static readonly BotIdentifier Bingbot = new BotIdentifier("Bingbot", "bingbot",
            "Mozilla/5.0 (compatible; bingbot/2.0; +http://www.bing.com/bingbot.htm)", null);

        /// <summary>
        /// A new list on each call, so a caller may change it freely.
        /// </summary>
        public static List<BotIdentifier> KnownBots
        {
            get { return new List<BotIdentifier> { Pigafetta, Googlebot, Bingbot }; }
        }

        public BotIdentifier(string friendlyName, string botName, string botAgent, string botFrom)
        {
            FriendlyName = friendlyName;
            BotName = botName;
            BotAgent = botAgent;
            BotFrom = botFrom;
        }

        public string FriendlyName { get; private set; }

        public string BotName { get; private set; }

        public string BotAgent { get; private set; }

        public string BotFrom { get; private set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }
}
