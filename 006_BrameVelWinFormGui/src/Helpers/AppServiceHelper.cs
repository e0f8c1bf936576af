/*
 * Talks to a remote SOAP application service for update checks, trial and paid subscription
 * requests, subscription checks, crash reports, user messages and telemetry. Each public call
 * builds its request object and then loops up to maxAttempts times. On each attempt it asks GetApi
 * for a client bound to the endpoint chosen for that attempt number, so a failure on one host
 * moves on to the next. Around every call the thread's UI culture is switched to en-US and then
 * restored in a finally block. GetApi also changes state shared by the whole process: the default
 * proxy's credentials and the server certificate validation callback.
 */
#region Using Directives

using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.AppServiceReference;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography.X509Certificates;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Crawl;
using BrameVel.BL;

#endregion

namespace BrameVel.WinFormGui.Helpers
{
	public class AppServiceHelper
	{
		/// <summary>
		/// Number of tries per request. GetApi maps attempts 1 to 4 to endpoints, and any attempt
		/// number above 4 would fall back to the primary endpoint.
		/// </summary>
		const int maxAttempts = 4;

		/// <summary>
		/// Product code and version as read from the assembly name; used for update checks, crash
		/// reports and telemetry.
		/// </summary>
		internal class InstalledProductInfo
		{
			public string		Code		{ get; set; }
			public Version		Version		{ get; set; }
		}

		/// <summary>
		/// The values come from the assembly holding this class, whatever the entry assembly of the
		/// process is.
		/// </summary>
		internal static InstalledProductInfo GetInstalledProductInfo()
		{
			Assembly assembly =  Assembly.GetExecutingAssembly();
			AssemblyName assemblyName = assembly.GetName();
			Version version = assemblyName.Version;

			InstalledProductInfo installedProductInfo = new InstalledProductInfo
			{
				Code = assemblyName.Name,
				Version = version
			};

			return installedProductInfo;
		}

		/// <summary>
		/// Sends the installed code and version, plus a snapshot of machine and locale data, and
		/// returns the latest release the service reports. Unlike the other calls, any exception on
		/// an attempt just moves to the next endpoint, and nothing is thrown after the last one;
		/// the caller gets a non-downloadable result instead. A release stays downloadable only
		/// when its version is strictly newer than the installed one.
		/// </summary>
		public ProductReleaseDownloadable CheckForUpdates()
		{
			InstalledProductInfo ipi = GetInstalledProductInfo();
			Version version = ipi.Version;
			string code = ipi.Code;
			string installedReleaseString = ipi.Version.ToString();

			string rootPath = Path.GetPathRoot(Environment.SystemDirectory);
			// Both stay 0 when the volume serial or drive size cannot be read; those errors are
			// swallowed so the update check still runs.
			uint volumeSerial = 0;
			long volumeSize = 0;
			try
			{
				volumeSerial = HWHelper.GetVolumeSerial(rootPath);
			}
			catch
			{
			}
			DriveInfo rootDrive;
			try
			{
				rootDrive = new DriveInfo(rootPath);
				volumeSize = rootDrive.TotalSize;
			}
			catch
			{
			}

            var editionMediator = IocContainer.GetEditionMediator();

			// Machine, OS, runtime, locale and edition data sent along with the update request.
			AnonymizedStatsItem asi = new AnonymizedStatsItem()
			{
				HWSignature = HWHelper.GetHWSignature(),
                OSDescription = Environment.OSVersion.VersionString,
                OSPlatform = Environment.OSVersion.Platform.ToString(),
                OSVersion = Environment.OSVersion.Version.ToString(),
                OSServicePack = Environment.OSVersion.ServicePack,
                OSLanguage = CultureInfo.InstalledUICulture.Name,
				ClrVersion = Environment.Version.ToString(),
				IEVersion = HWHelper.GetInstalledIEVersion(),
				ProcessorCount = Environment.ProcessorCount,
                Is64BitOperatingSystem = HWHelper.Is64BitOperatingSystem(),
				Is64BitProcess = HWHelper.Is64BitProcess(),
                UsrNation = RegionInfo.CurrentRegion.TwoLetterISORegionName,
                UsrLanguage = CultureInfo.CurrentCulture.Name,
                AppUILanguage = CultureInfo.CurrentUICulture.Name,
                SystemVolumeSerial = volumeSerial,
                SystemVolumeTotalSize = volumeSize,
                MachineName = Environment.MachineName,
                Edition = editionMediator.EditionEnum,
                Binaries = HWHelper.GetBinaries(),
			};


			// Stays null if all four attempts throw, which selects the fallback result below.
			ProductReleaseDownloadable pr = null;
			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");

					// A call that returns ends the loop through the break.
					pr = api.GetLatestUpdate(code, installedReleaseString, asi, TheApp.Instance.AppState.Subscription);

					break;
				}
				catch (CommunicationException)
				{
				}
				catch (TimeoutException)
				{
				}
				catch (Exception)
				{
				}
				finally
				{
					// Runs on success and on failure alike, so the caller's UI culture is back in
					// place before the next attempt or the return.
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}

			// Fallback when no endpoint answered: marked not downloadable and stamped with today's
			// local date at midnight.
			if (pr == null)
			{
				return new ProductReleaseDownloadable
				{
					IsReleaseDownloadable = false,
					Timestamp = DateTime.Now.Date
				};
			}

			Version webVersion = new Version(pr.ProductVersion);
			if (webVersion <= version)
			{
				pr.IsReleaseDownloadable = false;
			}

			return pr;
		}
		
		/// <summary>
		/// Requests a Pro trial for the given user and edition, tied to this machine's hardware
		/// signature. Only a CommunicationException moves on to the next endpoint, and the one from
		/// the last attempt is rethrown. Any other exception, including a TimeoutException, leaves
		/// the method at once.
		/// </summary>
		public ProTrialSubscription GetProTrialSubscription(string name, string surname, string email, Edition edition, string uiLanguage, bool mailingListSubscription)
		{
			ActivationCodeRequest acr = new ActivationCodeRequest
			{
				Name = name,
				Surname = surname,
				Email = email,
				Edition = edition,
				HWSignature = HWHelper.GetHWSignature(),
				UILanguage = uiLanguage,
				MailingListSubscription = mailingListSubscription
			};

			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
					return api.GetProTrialSubscription(acr);
				}
				catch (CommunicationException)
				{
					// On the fourth failure the caught exception is rethrown with its original
					// stack trace.
					if(attempt == maxAttempts)
						throw;
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}

			return null;
		}

		/// <summary>
		/// Uses the same retry scheme as GetProTrialSubscription, but the hardware signature is
		/// supplied by the caller rather than read here.
		/// </summary>
		public ProPaidSubscription GetSubscription(string licenseSerialNumber, string hwSignature, string uiLanguage)
		{
			SubscriptionRequest sr = new SubscriptionRequest()
			{
				LicenseSerialNumber = licenseSerialNumber,
				HWSignature = hwSignature,
				UILanguage = uiLanguage
			};

			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
					return api.GetSubscription(sr);
				}
				catch (CommunicationException)
				{
					if (attempt == maxAttempts)
						throw;
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}

			return null;
		}

		/// <summary>
		/// Sends a stored paid subscription together with this machine's current hardware signature
		/// for the service to check. It retries as GetProTrialSubscription does.
		/// </summary>
		public SubscriptionCheckResult CheckSubscription(ProPaidSubscription subscription)
		{
			SubscriptionCheckRequest scr = new SubscriptionCheckRequest()
			{
				HWSignature = HWHelper.GetHWSignature(),
				Subscription = subscription
			};
			
			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
					return api.CheckSubscription(scr);
				}
				catch (CommunicationException)
				{
					if (attempt == maxAttempts)
						throw;
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds a crash report from the exception and the user's e-mail and description, then
		/// submits it. It retries like the other calls and throws the last CommunicationException
		/// if every endpoint fails. ex must not be null, since its type is read first.
		/// </summary>
		public void SubmitExceptionToCrashServer(Exception ex, string eMail, string description)
		{
			// get product info
			InstalledProductInfo ipi = GetInstalledProductInfo();

			// get exception info
			var exceptionType = ex.GetType().ToString();
			var exceptionMessage = ex.Message;
			var stackTrace = ex.StackTrace;
			string details = null;
			var fullExString = ex.ToString();
			// For a ControlledException with an inner exception, the reported type, message and
			// stack trace are the inner one's, and its details are added. FullExString keeps the
			// outer exception's full text either way.
			ControlledException coEx = ex as ControlledException;
			if (coEx != null && coEx.InnerException != null)
			{
				exceptionType = coEx.InnerException.GetType().ToString();
				exceptionMessage = coEx.InnerException.Message;
				stackTrace = coEx.InnerException.StackTrace;
				details = coEx.GetDetails();
			}
			// True for any ControlledException, with or without an inner exception.
			bool controlled = coEx != null;

			CrashInfo ci = new CrashInfo
			{
				ProductCode = ipi.Code,
				ProductVersion = ipi.Version.ToString(),
				HWSignature = HWHelper.GetHWSignature(),

				ExceptionType = exceptionType,
				ExceptionMessage = exceptionMessage,
				StackTrace = stackTrace,
				Controlled = controlled,
				FullExString = fullExString,
				WorkingSet = Environment.WorkingSet,

				EMail = eMail,
				Description = description,

				Details = details,
			};

			// submit
			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
					api.SubmitCrashInfo(ci);
					// Submission returns nothing, so success simply ends the loop.
					break;
				}
				catch (CommunicationException)
				{
					if (attempt == maxAttempts)
						throw;
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}
		}

		/// <summary>
		/// Sends a free-text message with a reply address, tagged with the hardware signature;
		/// retried like the other calls.
		/// </summary>
		internal void SendMessage(string message, string replyTo)
		{
			string hwSignature = HWHelper.GetHWSignature();

			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
					api.SendMessage(hwSignature, message, replyTo);
					break;
				}
				catch (CommunicationException)
				{
					if (attempt == maxAttempts)
						throw;
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}
		}

		/// <summary>
		/// Builds a new client for one attempt. Attempts 2 and 4 use the same secondary host,
		/// attempt 3 uses a mirror, and attempt 1 or any other number uses the primary host. Each
		/// call also reconfigures process-wide networking state, so its effects reach beyond the
		/// returned client.
		/// </summary>
		static AppServiceSoapClient GetApi(int attempt)
		{
            string uri = "https://appservice-primary.example/AppService.asmx";

			if (attempt == 2)
			{
				uri = "https://product-site.example/AppService.asmx";
			}
			else if (attempt == 3)
			{
				uri = "https://product-mirror.example/AppService.asmx";
			}
			else if (attempt == 4)
			{
				uri = "https://product-site.example/AppService.asmx";
			}

			// binding
			BasicHttpBinding myBinding = new BasicHttpBinding();
			// 512 KB (524,288 bytes) is used both as the buffer and as the largest message
			// accepted; a larger response is rejected.
			int bindingBufferSize = 1024 * 512;
			myBinding.MaxBufferSize = bindingBufferSize;
			myBinding.MaxReceivedMessageSize = bindingBufferSize;
			// Each phase of the exchange is limited to 15 seconds.
			myBinding.CloseTimeout = new TimeSpan(0, 0, 15);
			myBinding.OpenTimeout = new TimeSpan(0, 0, 15);
			myBinding.ReceiveTimeout = new TimeSpan(0, 0, 15);
			myBinding.SendTimeout = new TimeSpan(0, 0, 15);
			myBinding.AllowCookies = false;
			myBinding.BypassProxyOnLocal = false;
			myBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
			// 0x80000 equals the same 524,288 bytes as the buffer size above.
			myBinding.MaxBufferPoolSize = 0x80000L;
			myBinding.MessageEncoding = WSMessageEncoding.Text;
			myBinding.TransferMode = TransferMode.Buffered;
			myBinding.UseDefaultWebProxy = true;

			// aggiungiamo default credential all'elenco delle credenziali che potrebbero essere usate per autenticarsi al server proxy
			WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

			myBinding.Security.Mode = BasicHttpSecurityMode.None;

			// All four endpoints here use https, so transport security is turned on for every
			// attempt.
			if (uri.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
			{
				myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

				// Removing the handler before adding it keeps this one handler registered only
				// once on the global callback, however many clients are built.
				System.Net.ServicePointManager.ServerCertificateValidationCallback -= ValidateRemoteCertificate;
				System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
			}

			myBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
			myBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;

			myBinding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

			EndpointAddress myEndpoint = new EndpointAddress(uri);
			AppServiceSoapClient api = new AppServiceSoapClient(myBinding, myEndpoint);

			return api;
		}

		/// <summary>
		/// Accepts the server certificate only when the platform reported no SSL policy errors. Any
		/// reported error, such as a name mismatch or an untrusted chain, rejects the connection.
		/// </summary>
		private static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			// If the certificate is a valid, signed certificate, return true.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		/// <summary>
		/// Sends one telemetry record, retrying like the other calls and rethrowing after the last
		/// endpoint fails; the telemetry worker thread calls it.
		/// </summary>
		public void SendAppTelemetryInfo(BrameVel.WinFormGui.AppServiceReference.AppTelemetryInfo appTelemetryInfo)
		{
			for (int attempt = 1; attempt <= maxAttempts; attempt++)
			{
				AppServiceSoapClient api = GetApi(attempt);

				// forza l'uso della lingua inglese per le stringhe ritornate dal web service
				var prevCulture = CultureInfo.CurrentUICulture;
				try
				{
					Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
					api.SendAppTelemetry(appTelemetryInfo);
					break;
				}
				catch (CommunicationException)
				{
					if (attempt == maxAttempts)
						throw;
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = prevCulture;
				}
			}
		}
	}
}
