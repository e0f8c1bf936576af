/*
 * Implements ITimeProvider by returning DateTime.Now in local time.
 */
using System;

namespace BrameVel.Spider
{
    public class TimeProvider : ITimeProvider
    {
        public DateTime GetNowTime()
        {
            return DateTime.Now;
        }
    }
}
