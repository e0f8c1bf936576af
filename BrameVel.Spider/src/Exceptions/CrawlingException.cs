/*
 * A crawl could not start or go on, for example for settings that name nothing to crawl.
 */
using System;

namespace BrameVel.Spider.Exceptions
{
    public class CrawlingException : Exception
    {
        public CrawlingException(string message)
            : base(message)
        {
        }
    }
}
