/*
 * Decides whether an IExpirationManager's check has expired: a time more than one day before
 * LastVerified is never expired, otherwise a time later than Expire is; NotExpired applies this
 * rule to the manager's own Now.
 */
using System;

namespace BrameVel.BL
{
    /// <summary>
    /// Extension mthods for IExpirationManager
    /// </summary>
    public static class ExpirationManagerTrait
    {
        /// <summary>
        /// Indicates wether check was not yet expired
        /// </summary>
        public static bool NotExpired(this IExpirationManager @this)
        {
            return !IsExpired(@this, @this.Now);
        }

        public static bool IsExpired(this IExpirationManager @this, DateTime now)
        {
            if (now < @this.LastVerified.AddDays(-1))
            {
                return false;
            }
            else
            {
                return @this.Expire < now;
            }
        }
    }

}
