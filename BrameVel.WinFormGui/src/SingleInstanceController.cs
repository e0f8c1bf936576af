/*
 * Runs the WinForms application as a single instance. Startup shows the splash and waits for it to
 * load. If the network is up, it then asks the app service for updates and reconciles a paid
 * subscription with the server's answer before the base class creates the main form. When the
 * check fails or the machine is offline, it falls back to a background subscription check, but
 * only for the Professional edition. Startup and shutdown each raise an app-lifecycle event, and
 * the main form clears the splash feedback once loaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using log4net.Config;

namespace BrameVel.WinFormGui
{
    public class SingleInstanceController : WindowsFormsApplicationBase
    {
        /// <summary>
        /// Created eagerly when the type is first touched; the startup (OnStartup) runs once, from
        /// the base Run, on Mono as well.
        /// </summary>
        private static readonly SingleInstanceController instance = new SingleInstanceController ();
        private ISplashView splashView;
        private ISplash splash;
        private ProductReleaseDownloadable lastUpd;

        private SingleInstanceController()
        {
            // With single-instance mode on, a second launch does not start a new app; the running
            // instance receives OnStartupNextInstance instead.
            IsSingleInstance = true;
        }

        public static SingleInstanceController Instance
        {
            get { return instance; }
        }

        public ISplashView SplashView
        {
            set { splashView = value; }
        }

        public bool IsRunningOnMono() {
            return (System.Type.GetType ("Mono.Runtime") != null);
        }

        public bool IsUsingEto() {
            return TheApp.Instance.Eto;
        }

        public ISplash MySplash
        {
            get { return splash; }
            set { splash = value; }
        }

        protected override bool OnStartup(StartupEventArgs eventArgs)
		{
            // Log4Net
            XmlConfigurator.Configure ();

            SplashController.ShowSplashScreen (splashView);

            // Polling every 500 ms until Loaded is true ensures SplashController.Instance is read
            // only after the splash reports it is loaded; the loop has no timeout.
            while (!SplashController.Loaded)
			{
				Thread.Sleep (500);
			}
			
            splash = SplashController.Instance;
            
            // Any exception from the network and subscription steps is swallowed, and the
            // lifecycle event in finally is raised whether or not these checks succeed.
            try
            {
                var isNetworkAvailableNow = NetworkInterface.GetIsNetworkAvailable();
                if (isNetworkAvailableNow) // if network available
            {
                splash.SetFeedback (Strings.SplashChecking4Updates);

                Exception ex;

                var helper = new AppServiceHelper ();
                lastUpd = helper.CheckForUpdates (out ex);

                // The update response is stored on TheApp even when it is null.
                TheApp.Instance.LastUpdate = lastUpd;
                AppState appState = TheApp.Instance.AppState;

                // explicit Professional edition handling if connection is available we want to check the subscription
                // so that if the user played with the codes it can be switched back to OSS functionality.
                if ((appState.Subscription != null) && (appState.Subscription.Edition == Edition.Professional || appState.Subscription.Edition == Edition.ProTrial))
                {
                    if (lastUpd != null && lastUpd.SubscriptionCheckResult != null)
                    {
                        // An OK check replaces the stored subscription only when it differs, so
                        // saving and resetting the edition mediator happen only on a real change
                        // and an unchanged subscription costs no write.
                        if (lastUpd.SubscriptionCheckResult.SubscriptionCheck == SubscriptionCheck.OK)
                        {
                            if (!appState.Subscription.Equals (lastUpd.SubscriptionCheckResult.Subscription))
                            {
                                appState.Subscription = lastUpd.SubscriptionCheckResult.Subscription;
                                appState.Save ();
                                IocContainer.ResetEditionMediatorSingleton ();
                            }
                        }
                        else if (lastUpd.SubscriptionCheckResult.SubscriptionCheck != SubscriptionCheck.None 
                                && lastUpd.SubscriptionCheckResult.SubscriptionCheck != SubscriptionCheck.EmptyRequestReceived)
                        {
                            appState.Subscription = null;
                            appState.Save ();
                            IocContainer.ResetEditionMediatorSingleton ();
                        }
                    }
                    else // if the check has not been returned, try to check it in the backgorund
                    {
                        new SubscriptionHelper().StartCheckingSubscription();
                    }
                }

                if (lastUpd != null)
                {
                    // This runs for every edition, not just paid ones: the subscription's Now is
                    // taken from the response Timestamp, and the trial-advert flag is copied into
                    // AppState without a save here.
                    var sub = appState.Subscription;
                    if (null != sub)
                    {
                        sub.Now = lastUpd.Timestamp;
                    }

                    // set CanAdvertiseProTrial in appState
                    appState.CanAdvertiseProTrial = lastUpd.CanAdvertiseProTrial;
                    }
                }
                else    // network not available
                {
                    // to check professional subscription
                    var sub = TheApp.Instance.AppState.Subscription;

                    // Offline, only Professional triggers a background check; a ProTrial
                    // subscription is left as stored.
                    if (null != sub && sub.Edition == Edition.Professional)
                    {
                        new SubscriptionHelper().StartCheckingSubscription();
                    }
                }
            }
            catch (Exception)
            {
                // When any step of the check throws, the same Professional-only fallback as in the
                // offline branch applies.
                if (TheApp.Instance.AppState.Subscription != null &&
                    TheApp.Instance.AppState.Subscription.Edition == Edition.Professional)
                {
                    new SubscriptionHelper().StartCheckingSubscription();
                }
            }
            finally
            {
                TheApp.Instance.RaiseAppEvent(new AppEventArgs 
                    {
                        HitType = HitType.Event, 
                        Category = EventCategory.AppLifeCycle, 
                        Action = EventAction.ApplicationStart
                    });
            }

            // Returning the base result lets the base class go on to create the main form through
            // OnCreateMainForm.
            return base.OnStartup(eventArgs);
        }

        protected override void OnShutdown()
        {
            TheApp.Instance.RaiseAppEvent(new AppEventArgs
                {
                    HitType = HitType.Event,
                    Category = EventCategory.AppLifeCycle,
                    Action = EventAction.ApplicationEnd
                });

            base.OnShutdown();
		}

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            // This only forwards to the base; the arguments of the second launch are not used
            // here.
            base.OnStartupNextInstance(eventArgs);
        }

        protected override void OnCreateMainForm()
        {
            var main = TheApp.Instance.MainForm;

            // The null check covers MySplash having been set to null before the main form loads.
            main.Load += delegate { if (splash != null) { splash.SetFeedback(string.Empty); } };

            MainForm = main;
		}
    }
}
