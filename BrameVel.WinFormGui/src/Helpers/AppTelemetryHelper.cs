/*
 * Turns application events into telemetry records and sends them to the app service on a separate
 * thread. The constructor captures the fixed context: screen and viewport size, product code and
 * version, and hardware signature. It then subscribes to the app's event, language and edition
 * notifications, and calls the last two handlers once so their fields are filled before the first
 * event. Each event builds a record, enqueues it under lockTicket and asks for a worker. The
 * worker sends records one at a time and exits once the queue is empty, so a later event starts a
 * fresh worker. No worker starts while the anonymous telemetry setting is off.
 */
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.Spider;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.EditionMediators;
using System.Globalization;
using System.Threading;


namespace BrameVel.WinFormGui.Helpers
{
    public class AppTelemetryHelper
    {
        /// <summary>
        /// Service client used only by the worker thread to send each record.
        /// </summary>
        private readonly AppServiceHelper appService = new AppServiceHelper();

        /// <summary>
        /// Static, so every instance shares the value set by the most recently constructed one.
        /// </summary>
        private static string screenResolution;
        private string viewportSize;
        /// <summary>
        /// True while a worker is draining the queue; set and tested under lockTicket, and cleared
        /// again when the worker leaves.
        /// </summary>
        private bool workerThreadStarted;

        private readonly string installedRelease;
        private string edition;
        private readonly string productCode;
        private readonly string hwSignature;
        private string userLanguage;
        private string accessID;

        /// <summary>
        /// Pending records; every access goes through lockTicket because event handlers enqueue
        /// while the worker dequeues.
        /// </summary>
        private readonly Queue<AppTelemetryInfo> appTelemetryInfos = new Queue<AppTelemetryInfo>();
        private readonly object lockTicket = new object();

        public AppTelemetryHelper(string accessID, ICommonUIHelper uiHelper)
        {
            screenResolution = uiHelper.GetScreenResolution();
            viewportSize = uiHelper.CalculateViewportSize();
            this.accessID = accessID;

            AppServiceHelper.InstalledProductInfo installedProductInfo = AppServiceHelper.GetInstalledProductInfo();
            productCode = installedProductInfo.Code;
            installedRelease = installedProductInfo.Version.ToString();
            hwSignature = HWHelper.GetHWSignature();

            var theApp = TheApp.Instance;
            theApp.AppEvent += Instance_AppEvent;
            theApp.LanguageChanged += Instance_LanguageChanged;
            // Called directly so userLanguage holds the current UI culture before any event
            // arrives.
            Instance_LanguageChanged(this, EventArgs.Empty);
            theApp.EditionChanged += Instance_EditionChanged;
            // A null argument makes the handler fall back to the edition mediator from the
            // container.
            Instance_EditionChanged(this, null);
        }

        private void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
        {
            // Prefers the mediator carried by the event and otherwise asks the container for the
            // current one; the stored value is the enum name.
            var ed = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();
            edition = ed.EditionEnum.ToString();
        }

        private void Instance_LanguageChanged(object sender, EventArgs e)
        {
            userLanguage = CultureInfo.CurrentUICulture.Name; // same as: Thread.CurrentThread.CurrentUICulture.Name
        }

        private void StartCollectingTelemetryData()
        {
            bool anonymousTelemetryData = TheApp.Instance.AppState.AnonymousTelemetryData;
            // The caller enqueues nothing while the setting is off.
            if (!anonymousTelemetryData) return;

            lock (lockTicket)
            {
                // A running worker will pick up the new record, because it only stops after it
                // sees an empty queue.
                if (workerThreadStarted) return;
                workerThreadStarted = true;
            }

            var t = new Thread(() => Worker());
            // Foreground thread, so the process keeps running until the worker has drained the
            // queue.
            t.IsBackground = false;
            t.Start();
        }

        /// <summary>
        /// Runs for every application event; the common fields come from values captured at
        /// construction and kept current by the language and edition handlers.
        /// </summary>
        private void Instance_AppEvent(object sender, AppEventArgs args)
        {
            var appTelemetryInfo = new AppTelemetryInfo()
            {
                AccessID = accessID,
                ApplicationVersion = installedRelease,
                ApplicationId = edition,
                HWSignature = hwSignature,
                UILanguage = userLanguage,
                HitType = args.HitType
            };

            // set payload
            switch (args.HitType)
            {
                case HitType.ScreenView:
                    appTelemetryInfo.ScreenView = new ScreenViewPayload() { ScreenName = args.ScreenName };
                    break;
                case HitType.PageView:
                    // A slash is prefixed, so a DocumentPath of "reports" is sent as "/reports".
                    appTelemetryInfo.PageView = new PageViewPayload() { DocumentPath = "/" + args.DocumentPath };
                    break;
                case HitType.Event:
                    appTelemetryInfo.Event = new EventPayload() { Action = args.Action, Category = args.Category, Label = args.EventLabel };
                    break;
                case HitType.Exception:
                    appTelemetryInfo.Exception = new ExceptionPayload() { Description = args.ExceptionDescription, IsFatal = args.IsExceptionFatal };
                    break;
            }

            // set client info
            appTelemetryInfo.ClientInfo = new ClientInfo();
            // Blank values are left unset on ClientInfo rather than sent as empty strings.
            if (!string.IsNullOrWhiteSpace(screenResolution))
            {
                appTelemetryInfo.ClientInfo.ScreenResolution = screenResolution;
            }
            if (!string.IsNullOrWhiteSpace(viewportSize))
            {
                appTelemetryInfo.ClientInfo.ViewportSize = viewportSize;
            }

            if (!TheApp.Instance.AppState.AnonymousTelemetryData) return;

            // Queue this request; it'll be sent by the worker thread
            lock (lockTicket)
            {
                appTelemetryInfos.Enqueue(appTelemetryInfo);
            }

            // Called after enqueueing, so the new record is seen either by a running worker or by
            // the one started here.
            StartCollectingTelemetryData();
        }

        /// <summary>
        /// Each pass dequeues at most one record, sends it outside the lock so producers are never
        /// blocked by the network call, then stops if the queue is empty.
        /// </summary>
        private void Worker()
        {
            lock (lockTicket)
            {
                workerThreadStarted = true;
            }

            try
            {
                int telemetryCount = 0;
                AppTelemetryInfo appTelemetryInfo=null;

                while (true)
                {
                    lock (lockTicket)
                    {
                        appTelemetryInfo = null;
                        if (appTelemetryInfos.Count > 0)
                        {
                            appTelemetryInfo = appTelemetryInfos.Dequeue();
                        }
                    }

                    if(appTelemetryInfo!=null)
                      appService.SendAppTelemetryInfo(appTelemetryInfo);

                    lock (lockTicket)
                    {
                        telemetryCount = appTelemetryInfos.Count;
                        // The empty check and the flag reset share one lock, so an event that
                        // enqueues after this point finds the flag cleared and starts a new
                        // worker.
                        if (telemetryCount == 0)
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
                // Clears the flag even when sending throws, so a later event can start a new
                // worker; records still queued wait for that worker.
                workerThreadStarted = false;
            }
        }

    }
}
