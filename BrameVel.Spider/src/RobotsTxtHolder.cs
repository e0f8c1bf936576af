/*
 * One entry of a RobotsTxtBag: the robots.txt of one authority (scheme, host and port). RobotsTxt
 * is null until the file has been fetched and parsed.
 */
namespace BrameVel.Spider
{
    public class RobotsTxtHolder
    {
        public RobotsTxtHolder(string uriLeftPart)
        {
            UriLeftPart = uriLeftPart;
        }

        public string UriLeftPart { get; private set; }

        public IRobotsTxt RobotsTxt { get; internal set; }
    }
}
