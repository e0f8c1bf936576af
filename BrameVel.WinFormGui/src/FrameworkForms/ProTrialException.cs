/*
 * Exception that carries the ProTrialSubscriptionResult of a trial subscription attempt in its
 * Result property.
 */
using System;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.FrameworkForms
{
    class ProTrialException:Exception
    {
        public ProTrialSubscriptionResult Result { get; private set; }

        public ProTrialException(ProTrialSubscriptionResult proTrialSubscriptionResult)
        {
            this.Result = proTrialSubscriptionResult;
        }
    }
}
