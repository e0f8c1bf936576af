/*
 * A view asked the project database for a crawl session and got none back.
 */
using System;

namespace BrameVel.Spider.Exceptions
{
    public class NullCrawlingSessionExtractedException : Exception
    {
        public NullCrawlingSessionExtractedException()
            : base("The crawl session could not be read from the project.")
        {
        }
    }
}
