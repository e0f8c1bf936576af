/*
 * Exception that carries a pro-trial subscription result from the service reference, so a catcher
 * can read Result.
 */
using O = BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.FrameworkForms
{
  internal class ProTrialException : System.Exception
  {
    public O.ProTrialSubscriptionResult Result { get; private set; }

    public ProTrialException(O.ProTrialSubscriptionResult proTrialSubscriptionResult)
    {
      Result = proTrialSubscriptionResult;
    }
  }
}
