using System;

namespace BrameVel.Spider
{
    /// <summary>
    /// Provides the date and time on this computer
    /// </summary>
    public interface ITimeProvider
    {
        /// <summary>
        /// Gets a System.DateTime object that is set to the current date and time on this computer, expressed as the local time.
        /// </summary>
        /// <returns></returns>
        DateTime GetNowTime();
    }
}
