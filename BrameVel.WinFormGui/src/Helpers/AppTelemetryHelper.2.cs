/*
 * Builds a telemetry record for each application event and sends the records to the app service
 * from a worker thread. The constructor captures the screen and viewport sizes, the product
 * version and the hardware signature. It subscribes to TheApp's event, language and edition
 * notifications, and runs the language and edition handlers once so those fields hold values
 * before the first event. Each event fills a record and, while anonymous telemetry is on, enqueues
 * it under lockTicket and asks for a worker. A worker drains the queue and exits once it is empty,
 * so the next event starts a fresh one.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.ObjectModel;
using ClientInfo = BrameVel.WinFormGui.AppServiceReference.ClientInfo;
using ScreenViewPayload = BrameVel.WinFormGui.AppServiceReference.ScreenViewPayload;

namespace BrameVel.WinFormGui.Helpers
{
    public class AppTelemetryHelper
    {
        /// <summary>
        /// Client used only by Worker to send each dequeued record.
        /// </summary>
        private readonly AppServiceHelper appService = new AppServiceHelper();

        /// <summary>
        /// Records waiting to be sent; touched only under lockTicket, since event handlers enqueue
        /// while the worker dequeues.
        /// </summary>
        private readonly Queue<AppTelemetryInfo> appTelemetryInfos = new Queue<AppTelemetryInfo>();
        private readonly string installedRelease;
        private readonly object lockTicket = new object();
        private string edition;
        private readonly string productCode;
        private readonly string hwSignature;
        private string userLanguage;
        /// <summary>
        /// Static, so it is shared by every instance and holds the value read by the most recently
        /// constructed one.
        /// </summary>
        private static string screenResolution;
        private string viewportSize;
        private string accessID;

        public AppTelemetryHelper(string accessID, ICommonUIHelper uiHelper)
        {
            screenResolution = uiHelper.GetScreenResolution();
            viewportSize = uiHelper.CalculateViewportSize();
            this.accessID = accessID;

            AppServiceHelper.InstalledProductInfo installedProductInfo = AppServiceHelper.GetInstalledProductInfo();

            productCode = installedProductInfo.Code;
            installedRelease = installedProductInfo.Version.ToString();
            hwSignature = HWHelper.GetHWSignature();

            TheApp theApp = TheApp.Instance;

            theApp.AppEvent += Instance_AppEvent;

            theApp.LanguageChanged += Instance_LanguageChanged;
            // Run directly so userLanguage holds the current UI culture before any event arrives.
            Instance_LanguageChanged(this, System.EventArgs.Empty);

            theApp.EditionChanged += Instance_EditionChanged;

            // A null argument makes the handler ask IocContainer for the current edition mediator.
            Instance_EditionChanged(this, null);
        }

        private void Instance_EditionChanged(object sender, BrameVel.Spider.ItemEventArgs<IEditionMediator> e)
        {
            // The mediator carried by the event wins; without one the container supplies it. The
            // stored text is the enum member's name.
            IEditionMediator editionMediator = (e != null && e.Item != null)
                                                   ? e.Item
                                                   : IocContainer.GetEditionMediator();

            edition = editionMediator.EditionEnum.ToString();
        }

        private void Instance_LanguageChanged(object sender, System.EventArgs e)
        {
            userLanguage = CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// True while a worker is draining the queue; StartCollectingTelemetryData tests and sets
        /// it under lockTicket, and it is cleared when the worker leaves.
        /// </summary>
        private bool workerThreadStarted;

        private void StartCollectingTelemetryData()
        {
            bool privateData = TheApp.Instance.AppState.AnonymousTelemetryData;

            // With the setting off, no worker is started.
            if (!privateData)
                return;

            lock (lockTicket)
            {
                // A running worker will send the new record too, because it stops only after it
                // finds the queue empty.
                if (workerThreadStarted)
                    return;
                workerThreadStarted = true;
            }

            // A foreground thread keeps the process alive until the worker has emptied the queue
            // and returned.
            var workerThread = new Thread(() => Worker())
                                    {
                                        IsBackground = false
                                    };
            workerThread.Start();
        }

        private void Instance_AppEvent(object sender, AppEventArgs args)
        {
            var appTelemetryInfo = new AppTelemetryInfo
            {
                AccessID = accessID,
                ApplicationVersion = installedRelease,
                ApplicationId = edition,
                HWSignature = hwSignature,
                UILanguage = userLanguage,
                HitType = args.HitType
            };

            // A hit type with no case here leaves every payload unset, so only the common fields
            // are sent.
            switch (args.HitType)
            {
                case HitType.ScreenView:
                    appTelemetryInfo.ScreenView = new ScreenViewPayload
                                                      {
                                                          ScreenName = args.ScreenName
                                                      };
                    break;
                case HitType.PageView:
                    // A slash is prefixed, so a DocumentPath of "settings" is sent as "/settings".
                    appTelemetryInfo.PageView = new PageViewPayload
                                                    {
                                                        DocumentPath = "/" + args.DocumentPath
                                                    };
                    break;
                case HitType.Event:
                    appTelemetryInfo.Event = new EventPayload
                                                 {
                                                     Action = args.Action,
                                                     Category = args.Category,
                                                     Label = args.EventLabel
                                                 };
                    break;
                case HitType.Exception:
                    appTelemetryInfo.Exception = new BrameVel.WinFormGui.AppServiceReference.ExceptionPayload
                                                     {
                                                         Description = args.ExceptionDescription,
                                                         IsFatal = args.IsExceptionFatal
                                                     };
                    break;
            }

            appTelemetryInfo.ClientInfo = new ClientInfo();
            // Blank sizes are left unset on ClientInfo instead of being sent as empty strings.
            if (!string.IsNullOrWhiteSpace(screenResolution))
            {
                appTelemetryInfo.ClientInfo.ScreenResolution = screenResolution;
            }
            if (!string.IsNullOrWhiteSpace(viewportSize))
            {
                appTelemetryInfo.ClientInfo.ViewportSize = viewportSize;
            }
            // The record is built before this check, but with telemetry off it is dropped and
            // nothing is queued.
            if (!TheApp.Instance.AppState.AnonymousTelemetryData) return;
            lock (lockTicket)
            {
                appTelemetryInfos.Enqueue(appTelemetryInfo);
            }

            // Called after the enqueue, so the record is seen either by a worker already running
            // or by the one started now.
            StartCollectingTelemetryData();
        }

        private void Worker()
        {
            lock (lockTicket)
            {
                workerThreadStarted = true;
            }

            try
            {
                // Holds only the count read in the latest pass.
                int queueSize = 0;
                AppTelemetryInfo appTelemetryInfo = null;
                while (true)
                {
                    // Takes at most one record per pass and releases the lock before the network
                    // call, so event handlers are not held up while it runs.
                    lock (lockTicket)
                    {
                        appTelemetryInfo = null;
                        if (appTelemetryInfos.Count > 0)
                            appTelemetryInfo = appTelemetryInfos.Dequeue();
                    }

                    if (appTelemetryInfo != null)
                        appService.SendAppTelemetryInfo(appTelemetryInfo);

                    // The empty check and the flag reset share one lock, so an event that enqueues
                    // after this point sees the flag cleared and starts a new worker.
                    lock (lockTicket)
                    {
                        queueSize = appTelemetryInfos.Count;
                        if (queueSize == 0)
                        {
                            workerThreadStarted = false;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every exit, including when sending throws and the exception is
                // swallowed, so a later event can start another worker; records still queued wait
                // for it.
                workerThreadStarted = false;
            }
        }
    }
}
