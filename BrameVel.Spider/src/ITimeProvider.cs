/*
 * Puts the current time behind GetNowTime, so any implementation can supply it.
 */
namespace BrameVel.Spider
{
    using System;

    public interface ITimeProvider
    {
        DateTime GetNowTime();
    }
}
