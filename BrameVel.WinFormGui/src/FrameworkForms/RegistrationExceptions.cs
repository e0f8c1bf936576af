/*
 * Failures of a trial registration: no network to reach the app service, or the service answered
 * without a subscription.
 */
using System;

namespace BrameVel.WinFormGui.FrameworkForms
{
    class NoNetworkAvailableException : Exception
    {
    }

    class NoSubscriptionReceivedException : Exception
    {
    }
}
