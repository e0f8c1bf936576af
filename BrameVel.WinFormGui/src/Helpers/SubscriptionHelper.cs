/*
 * Re-checks the stored paid subscription once against the app service on a background thread,
 * keeping any changed copy the service returns or clearing it on any non-OK result. Saving the app
 * state is always sent to the thread that built the helper, whose synchronization context the
 * constructor captures.
 */
using log4net;
using System;
using System.ServiceModel;
using System.Threading;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.Helpers
{
 public class SubscriptionHelper
 {
  static ILog subscriptionHelperLogger = LogManager.GetLogger("SubscriptionLogger");

  SynchronizationContext syncCtx;
  private readonly Random rnd = new Random();
  readonly AppServiceHelper appService = new AppServiceHelper();

  public SubscriptionHelper()
  {
   // With no current context, a new Windows Forms one is made instead.
   this.syncCtx = SynchronizationContext.Current;
   if (this.syncCtx == null)
    this.syncCtx = new System.Windows.Forms.WindowsFormsSynchronizationContext();
  }


  public void StartCheckingSubscription()
  {
   ProPaidSubscription subscr = TheApp.Instance.AppState.Subscription;


   // Only Professional and ProTrial editions are checked; a null subscription starts no thread.
   bool ok =
    subscr != null && (
     subscr.Edition == Edition.Professional ||
     subscr.Edition == Edition.ProTrial);

   if (ok)
   {
    System.Threading.Thread thread = new Thread(() => Worker());
    thread.IsBackground = true;
    thread.Start();

   }

  }


  void SaveAppStateSynch()
  {
   // Send blocks the worker until the save has run on the captured thread.
   syncCtx.Send(obj => TheApp.Instance.AppState.Save(), null);
  }

  void Worker()
  {
   bool ok = false;
   // Retries, after another random wait of about 161 to 210 seconds, only when the check throws.
   while (!ok)
   {
    try
    {
     Thread.Sleep(rnd.Next(161234, 209934));

     AppState st = TheApp.Instance.AppState;

     SubscriptionCheckResult checkRes = appService.CheckSubscription(st.Subscription);

     if (checkRes.SubscriptionCheck == SubscriptionCheck.OK)
     {
      // Saves only when the service returns a subscription that differs from the stored one.
      if (!st.Subscription.Equals(checkRes.Subscription))
      {
       st.Subscription = checkRes.Subscription;
       SaveAppStateSynch();
      }
     }
     else if (checkRes.SubscriptionCheck != SubscriptionCheck.OK)
     {
      st.Subscription = null;
      SaveAppStateSynch();
     }

     ok = true;
    }
    catch (Exception ex)
    {
     subscriptionHelperLogger.Error("Error checking subscription", ex);
    }
   }
  }
 }
}
