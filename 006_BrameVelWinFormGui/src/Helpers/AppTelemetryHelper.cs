/*
 * Turns application events into telemetry records and sends them to the application service on a
 * separate thread. The event handler builds a record from cached product, edition, language and
 * screen data. When the user has opted in, it adds the record to a queue guarded by lockTicket.
 * StartCollectingTelemetryData then starts a worker unless one is already flagged as running. The
 * worker drains the queue one record at a time and clears the flag under the same lock once the
 * queue is empty.
 */
#region Using Directives

using System;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Spider.Crawl;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;

#endregion

namespace BrameVel.WinFormGui.Helpers
{
	public class AppTelemetryHelper
	{
		readonly AppServiceHelper appService = new AppServiceHelper();
		/// <summary>
		/// Pending records, shared between the UI event handler and the worker; every access here
		/// happens under lockTicket.
		/// </summary>
		readonly Queue<AppTelemetryInfo> appTelemetryInfos = new Queue<AppTelemetryInfo>();

		/// <summary>
		/// True while a worker is running or about to start; decides whether a new thread is
		/// needed.
		/// </summary>
		bool workerThreadStarted;
		readonly string installedRelease;
		string edition;
		readonly string productCode;
		readonly string hwSignature;
		string userLanguage;
		string accessID;

		readonly object lockTicket = new object();
		
		/// <summary>
		/// Product code, version and hardware signature are read once here. Language and edition
		/// are read once now and are then refreshed by their change events.
		/// </summary>
		public AppTelemetryHelper(string accessID)
		{
			this.accessID = accessID;

			AppServiceHelper.InstalledProductInfo ipi = AppServiceHelper.GetInstalledProductInfo();

			productCode = ipi.Code;
			installedRelease = ipi.Version.ToString();
			hwSignature = HWHelper.GetHWSignature();

			TheApp instance = TheApp.Instance;
			instance.AppEvent += this.Instance_AppEvent;

			this.Instance_LanguageChanged(this, EventArgs.Empty);
			instance.LanguageChanged += this.Instance_LanguageChanged;

			this.Instance_EditionChanged(this, EventArgs.Empty);
			instance.EditionChanged += this.Instance_EditionChanged;
		}

        void Instance_EditionChanged(object sender, EventArgs e)
		{
			this.edition = IocContainer.GetEditionMediator().EditionEnum.ToString();
		}

		void Instance_LanguageChanged(object sender, EventArgs e)
		{
			this.userLanguage = CultureInfo.CurrentUICulture.Name;
		}

        private void StartCollectingTelemetryData()
        {
            bool anonymousTelemetryData = TheApp.Instance.AppState.AnonymousTelemetryData;
            if(!anonymousTelemetryData)
                return;

            bool needStartWorker;
            lock (lockTicket)
            {
                // The flag is set here under the lock, so two quick events cannot both see
                // false and start two workers; the queue lock keeps dequeues consistent.
                needStartWorker = !workerThreadStarted;
                workerThreadStarted = true;
            }
            if (!needStartWorker)
                return;

            Thread workerThread = new Thread(() => Worker());
            // A foreground thread, so the process stays alive until the worker leaves its loop.
            workerThread.IsBackground = false;
            workerThread.Start();
        }

		/// <summary>
		/// Example: a 1920 by 1080 primary screen gives "1920x1080". Any failure yields an empty
		/// string, which leaves the field unset.
		/// </summary>
		private static string InitScreenResolution()
		{
			try
			{
				Screen primaryScreen = Screen.PrimaryScreen;
				Rectangle bounds = primaryScreen.Bounds;
				return string.Format("{0}x{1}", bounds.Width, bounds.Height);
			}
			catch(Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Builds the record before checking the opt-in setting; when telemetry is off, the record
		/// is dropped and nothing is queued. Hit types without a case below get no payload.
		/// </summary>
		void Instance_AppEvent(object sender, AppEventArgs args)
		{
			AppTelemetryInfo appEvent = new AppTelemetryInfo
			{
				AccessID = accessID,
				ApplicationVersion = installedRelease,
				ApplicationId = edition,
				HWSignature = hwSignature,
				UILanguage = userLanguage,
				HitType = args.HitType
			};

			switch (args.HitType)
			{
				case HitType.ScreenView:
					appEvent.ScreenView = new ScreenViewPayload { ScreenName = args.ScreenName };
					break;
				case HitType.PageView:
					// The path gets a leading slash: "Settings" becomes "/Settings".
					appEvent.PageView = new PageViewPayload { DocumentPath = "/" + args.DocumentPath };
					break;
				case HitType.Event:
                    appEvent.Event = new BrameVel.WinFormGui.AppServiceReference.EventPayload { Action = args.Action, Category = args.Category, Label = args.EventLabel };
					break;
				case HitType.Exception:
					appEvent.Exception = new ExceptionPayload { Description = args.ExceptionDescription, IsFatal = args.IsExceptionFatal };
					break;
			}
			
			appEvent.ClientInfo = new ClientInfo();

			if (!string.IsNullOrWhiteSpace(screenResolution))
			{
				appEvent.ClientInfo.ScreenResolution = screenResolution;
			}
			// Measured again on every event, unlike the screen resolution, which is computed once.
			var viewSize = CalculateViewportSize();
			if (!string.IsNullOrWhiteSpace(viewSize))
			{
				appEvent.ClientInfo.ViewportSize = viewSize;
			}


			if (!TheApp.Instance.AppState.AnonymousTelemetryData)
				return;

			lock (lockTicket)
			{
				appTelemetryInfos.Enqueue(appEvent);
			}

            StartCollectingTelemetryData();
        }

		/// <summary>
		/// Uses the active form's outer size. With no active form, it falls back to the first open
		/// form whose exact type is MainForm, and otherwise returns an empty string.
		/// </summary>
		static string CalculateViewportSize()
		{
			try
			{

				Form activeForm = Form.ActiveForm;
				if (activeForm != null)
				{
					Size size = activeForm.Size;
					return string.Format("{0}x{1}", size.Width, size.Height);
				}

				// proviamo a calcolare le dimensioni basandoci sulla View
                foreach (Form form in Application.OpenForms)
				{
					if (form.GetType() == typeof(MainForm))
					{
						activeForm = form;
						break;
					}
				}

				if (activeForm != null)
				{
					Size size = activeForm.Size;
					return string.Format("{0}x{1}", size.Width, size.Height);
				}

				return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Sends records one by one. If a send throws after all endpoints fail, the outer catch
		/// ends the worker; records still queued wait until the next event starts a new one.
		/// </summary>
		void Worker()
		{
			try
			{
				lock(lockTicket)
				{
					workerThreadStarted = true;
				}

				int count;
				AppTelemetryInfo appEvent = null;
				while (true)
				{
					appEvent = null;
					lock (lockTicket)
					{
						if (appTelemetryInfos.Count > 0)
						{
							appEvent = appTelemetryInfos.Dequeue();
						}
					}

					// appEvent is reset on each pass, so when the queue is briefly empty nothing
					// is sent.
					if (appEvent != null)
					{
                        appService.SendAppTelemetryInfo(appEvent);
					}

					// The empty check and the flag reset share one lock, so an event that enqueues
					// afterwards sees false and starts a new worker.
					lock (lockTicket)
					{
						count = appTelemetryInfos.Count;
						if (count == 0)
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
				workerThreadStarted = false;
			}
		}


		/// <summary>
		/// Computed once when the type is initialized, so a later change of screen or resolution is
		/// not reflected.
		/// </summary>
		static readonly string screenResolution = InitScreenResolution();
	}
}
