/*
 * Extension methods that decide whether an IExpirationManager has expired, using its own Now or a
 * given moment; a moment more than a day before LastVerified always counts as not expired.
 */
namespace BrameVel.BL {
    using System;

    // ReSharper disable once InconsistentNaming
    public static class ExpirationManagerTrait {
        public static bool NotExpired(this IExpirationManager @this) {
            return !IsExpired(@this, @this.Now);
        }

        public static bool IsExpired(this IExpirationManager @this, DateTime now) {
            if (now < @this.LastVerified.AddDays(-1)) {
                return false;
            }

            return @this.Expire < now;
        }
    }
}
