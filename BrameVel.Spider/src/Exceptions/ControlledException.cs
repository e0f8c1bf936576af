/*
 * An exception the program raised on purpose around another one, to report it with details of
 * what it was doing. A crash report shows the wrapped exception plus GetDetails.
 */
using System;

namespace BrameVel.Spider.Exceptions
{
    public class ControlledException : Exception
    {
        public ControlledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The context of the failure as text; null when there is none.
        /// </summary>
        public virtual string GetDetails()
        {
            return null;
        }
    }
}
