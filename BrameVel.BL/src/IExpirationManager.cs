/*
 * Contract exposing a last-verified time, a current time and an expiry time.
 */
namespace BrameVel.BL
{
    using System;

    public interface IExpirationManager
    {
        DateTime LastVerified { get; }
        DateTime Now { get; }
        DateTime Expire { get; }
    }

}
