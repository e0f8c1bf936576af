/*
 * Wraps the vendor's SOAP web service for update checks, trial and paid licence requests, licence
 * checks, crash reports, telemetry and messages. Every call follows one pattern: loop over the
 * endpoint list, build a fresh client through GetApi for that attempt, run the call under the
 * en-US UI culture, restore the caller's culture in finally, and retry failures until the last
 * endpoint. There, each method throws, records or drops the error in its own way. GetApi builds a
 * BasicHttpBinding with fixed sizes and timeouts, applies the user's proxy settings from app
 * state, and turns on transport security with certificate checking for https endpoints.
 */
using System;
using System.ServiceModel;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Threading;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.Spider.Exceptions;
using System.Text;
using BrameVel.Spider.Helper;
using System.Collections;
using System.Globalization;
using BrameVel.WinFormGui.EditionMediators;
using System.Reflection;
using BrameVel.BL.ConfigObjects;

namespace BrameVel.WinFormGui.Helpers
{
    /// <summary>
    /// Plain data holder describing one tracked event or exception, with no logic of its own.
    /// </summary>
    public class AppEventArgs : EventArgs
    {
        public HitType HitType { get; set; }

        public EventCategory Category { get; set; }

        public EventAction Action { get; set; }

        public string EventLabel { get; set; }

        public string DocumentPath { get; set; }

        public string ScreenName { get; set; }

        public string ExceptionDescription { get; set; }

        public bool IsExceptionFatal { get; set; }
    }

    public class AppServiceHelper
    {
        /// <summary>
        /// Equals the number of endpoints, so attempt k (1-based) uses wsUrls[k-1]; with one URL
        /// there is exactly one attempt and no retry.
        /// </summary>
        static readonly int maxAttempts;
        static readonly string[] wsUrls = new string[]
        {
            System.Configuration.ConfigurationManager.AppSettings["AppServiceUrl"] ?? "https://appservice.example/AppService.asmx"
        };

        /// <summary>
        /// Runs after the static field initializers, so wsUrls is already set when its length is
        /// read.
        /// </summary>
        static AppServiceHelper()
        {
            maxAttempts = wsUrls.Length;
        }

        /// <summary>
        /// Takes the version from the entry assembly and switches the product code to the Mac
        /// variant on Unix-like platforms.
        /// </summary>
        internal static InstalledProductInfo GetInstalledProductInfo()
        {
            var thisAssemblyName = Assembly.GetEntryAssembly().GetName();
            var thisAssemblyVersion = thisAssemblyName.Version;
            

            var productInfo = new InstalledProductInfo { Code = "BrameVel", Version = thisAssemblyVersion };

            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Unix:
                case PlatformID.MacOSX:
                case (PlatformID)128: // legacy Mono value for Unix
                    productInfo.Code = "BrameVel.Mac";
                    break;
            }

            return productInfo;
        }

        /// <summary>
        /// Every exception is swallowed, so if all attempts fail, nothing is reported to the
        /// caller.
        /// </summary>
        public void TrackProTrialActivationCodeUse()
        {
            var anonymizedStatsItem = GetAnonymizedStatsItem();

            var productInfo = GetInstalledProductInfo();
            var productVersion = productInfo.Version.ToString();

            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                // Captured before switching, so the finally block restores the caller's culture
                // even when the call throws.
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.TrackProTrialActivationCodeUse(productVersion, anonymizedStatsItem);
                    return;
                }
                catch (CommunicationException) { }
                catch (TimeoutException) { }
                catch (Exception)
                {
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }
        }

        /// <summary>
        /// Only failures on the last attempt are reported through occurredException; earlier ones
        /// are discarded. ProtocolException derives from CommunicationException, so it has to be
        /// caught first. When it wraps a WebException, that inner exception is reported instead.
        /// </summary>
        public ProductReleaseDownloadable CheckForUpdates(out Exception occurredException)
        {
            occurredException = null;

            var productInfo = GetInstalledProductInfo();
            var thisAssemblyVersion = productInfo.Version;
            var thisAssemblyCode = productInfo.Code;
            var thisAssemblyVersionString = productInfo.Version.ToString();
            var anonymizedStatsItem = GetAnonymizedStatsItem();

            ProductReleaseDownloadable result = null;
            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    result = api.GetLatestUpdate(thisAssemblyCode, thisAssemblyVersionString, anonymizedStatsItem, ObjectModel.TheApp.Instance.AppState.Subscription);
                    break;
                }
                catch (ProtocolException exxx)
                {
                    if (k == maxAttempts)
                    {
                        occurredException = exxx;
                        var webEx = exxx.InnerException as WebException;
                        if (webEx != null)
                        {
                            occurredException = webEx;
                        }
                    }
                }
                catch (CommunicationException cmEx)
                {
                    if (k == maxAttempts)
                    {
                        occurredException = cmEx;
                    }
                }
                catch (TimeoutException toEx)
                {
                    if (k == maxAttempts)
                    {
                        occurredException = toEx;
                    }
                }
                catch (Exception ex)
                {
                    if (k == maxAttempts)
                    {
                        occurredException = ex;
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }

            // Also reached when the service itself returned null; the caller then gets a
            // non-downloadable stub stamped with today's date.
            if (result == null)
            {
                return new ProductReleaseDownloadable
                            {
                                IsReleaseDownloadable = false,
                                Timestamp = DateTime.Now.Date
                            };
            }

            var productVersion = new Version(result.ProductVersion);
            if (productVersion <= thisAssemblyVersion)
            {
                result.IsReleaseDownloadable = false;
            }

            return result;
        }

        /// <summary>
        /// Reads the hardware signature elements once and uses them both for the signature and for
        /// the separate fields. The screen resolution comes from TheApp's UI helper, so the app
        /// object must already exist.
        /// </summary>
        static AnonymizedStatsItem GetAnonymizedStatsItem()
        {
            var hwSignatureElements = HWHelper.GetHWSignatureElements();
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            return new AnonymizedStatsItem
            {
                HWSignature = HWHelper.GetHWSignature(hwSignatureElements),

                OSDescription = BrameVel.Spider.Helper.OSInfo.OSDescription,
                OSPlatform = BrameVel.Spider.Helper.OSInfo.OSPlatform,
                OSVersion = BrameVel.Spider.Helper.OSInfo.OSVersion,
                OSServicePack = BrameVel.Spider.Helper.OSInfo.OSServicePack,
                OSLanguage = System.Globalization.CultureInfo.InstalledUICulture.Name,
                ClrVersion = Environment.Version.ToString(),
                IEVersion = HWHelper.GetInstalledIEVersion(),
                ProcessorCount = Environment.ProcessorCount,
                Is64BitOperatingSystem = HWHelper.Is64BitOperatingSystem(),
                Is64BitProcess = HWHelper.Is64BitProcess(),
                UsrNation = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName,
                UsrLanguage = System.Globalization.CultureInfo.CurrentCulture.Name,
                AppUILanguage = System.Globalization.CultureInfo.CurrentUICulture.Name,
                DotNetFileVersion = HWHelper.GetDotNetFileVersion(),
                TargetFrameworkName = HWHelper.GetTargetFrameworkName(),
                ScreenResolution = BrameVel.WinFormGui.ObjectModel.TheApp.Instance.CommonUIHelper.GetScreenResolution(),

                PlatformSerialNumber = hwSignatureElements.PlatformSerialNumber,
                PlatformUUID = hwSignatureElements.PlatformUUID,
                SystemVolumeSerial = hwSignatureElements.SystemVolumeSerial,
                SystemVolumeTotalSize = hwSignatureElements.SystemVolumeTotalSize,
                MachineName = hwSignatureElements.MachineName,

                Edition = editionMediator.EditionEnum
            };
        }

        /// <summary>
        /// A CommunicationException is retried and rethrown only on the last endpoint. Other
        /// exception types, such as TimeoutException, leave at once without trying the next
        /// endpoint.
        /// </summary>
        public ProTrialSubscription GetProTrialSubscription(
            string name, string surname, string email,
            Edition edition, string uiLanguage,
            bool mailingListSubscription)
        {
            var request = new ActivationCodeRequest
            {
                Name = name,
                Surname = surname,
                Email = email,
                Edition = edition,
                HWSignature = HWHelper.GetHWSignature(),
                UILanguage = uiLanguage,
                MailingListSubscription = mailingListSubscription
            };

            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    return api.GetProTrialSubscription(request);
                }
                catch (CommunicationException)
                {
                    if (k == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }

            // Reached only when the loop does not run at all, that is, with an empty endpoint
            // list.
            return null;
        }

        /// <summary>
        /// Same retry pattern, calling GetSubscription2. The hardware signature is supplied by the
        /// caller here, not computed.
        /// </summary>
        public ProPaidSubscription GetSubscription(string licenseSerialNumber, string hwSignature, string uiLanguage)
        {
            var request = new SubscriptionRequest
            {
                LicenseSerialNumber = licenseSerialNumber,
                HWSignature = hwSignature,
                UILanguage = uiLanguage
            };
            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    return api.GetSubscription2(request);
                }
                catch (CommunicationException)
                {
                    if (k == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends the current machine's hardware signature along with the stored subscription, using
        /// the same retry and rethrow pattern.
        /// </summary>
        public SubscriptionCheckResult CheckSubscription(ProPaidSubscription subscription)
        {
            var request = new SubscriptionCheckRequest
            {
                HWSignature = HWHelper.GetHWSignature(),
                Subscription = subscription
            };

            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    return api.CheckSubscription(request);
                }
                catch (CommunicationException)
                {
                    if (k == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }

            return null;
        }

        public void SubmitExceptionToCrashServer(Exception ex, string eMail, string description)
        {
            var productInfo = GetInstalledProductInfo();

            var exceptionType = ex.GetType().ToString();
            var exceptionMessage = ex.Message;
            var stackTrace = ex.StackTrace;
            string details = null;

            // For a ControlledException that has an inner exception, the inner exception's type,
            // message and stack are reported, with GetDetails as details. Controlled is true for
            // any ControlledException, even one without an inner exception.
            var ex2 = ex as ControlledException;
            if ((ex2 != null) && (ex2.InnerException != null))
            {
                exceptionType = ex2.InnerException.GetType().ToString();
                exceptionMessage = ex2.InnerException.Message;
                stackTrace = ex2.InnerException.StackTrace;
                details = ex2.GetDetails();
            }

            bool controlled = ex2 != null;

            // Only the outer exception's Data is serialised, one "key:\tvalue" line per entry,
            // with null keys skipped and null values shown as "[null]". For example {Url: "u",
            // Depth: null} gives "Url:\tu" and "Depth:\t[null]", appended after any GetDetails
            // text.
            if ((ex.Data != null) && (ex.Data.Count > 0))
            {
                var sb = new StringBuilder();
                foreach (DictionaryEntry item in ex.Data)
                {
                    if (item.Key == null)
                        continue;
                    string value = item.Value != null ? item.Value.ToString() : "[null]";
                    sb.AppendLine(string.Format("{0}:\t{1}", item.Key, value));
                }
                if (details == null)
                {
                    details = sb.ToString();
                }
                else
                {
                    details += sb.ToString();
                }
            }

            var crashInfo = new CrashInfo
            {
                ProductCode = productInfo.Code,
                ProductVersion = productInfo.Version.ToString(),
                HWSignature = HWHelper.GetHWSignature(),

                ExceptionType = exceptionType,
                ExceptionMessage = exceptionMessage,
                StackTrace = stackTrace,
                Controlled = controlled,
                FullExString = ex.ToString(),

                WorkingSet = Environment.WorkingSet,
                EMail = eMail,
                Description = description,
                Details = details
            };

            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.SubmitCrashInfo(crashInfo);
                    break;
                }
                catch (CommunicationException)
                {
                    if (k == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }
        }

        internal class InstalledProductInfo
        {
            public string Code { get; set; }

            public Version Version { get; set; }
        }

        /// <summary>
        /// Builds a new binding and client on every attempt: 512 KB buffers and message limit,
        /// 15-second open, close, send and receive timeouts, text encoding and buffered transfer.
        /// </summary>
        private static AppServiceSoapClient GetApi(int attempt)
        {
            string selectedUrl = wsUrls[attempt - 1];

            var binding = new BasicHttpBinding();

            int bufferSize = 512 * 1024;
            binding.MaxBufferSize = bufferSize;
            binding.MaxReceivedMessageSize = bufferSize;
            binding.CloseTimeout = new TimeSpan(0, 0, 15);
            binding.OpenTimeout = new TimeSpan(0, 0, 15);
            binding.ReceiveTimeout = new TimeSpan(0, 0, 15);
            binding.SendTimeout = new TimeSpan(0, 0, 15);
            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            binding.MaxBufferPoolSize = 1L * 512 * 1024;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.TransferMode = TransferMode.Buffered;

            var proxySettings = ObjectModel.TheApp.Instance.AppState.ProxySettings;
            // SetProxy may set Security.Mode, but the next line overwrites it. The proxy branch
            // further down sets the credential-only mode again, for http endpoints only.
            SetProxy(binding, proxySettings);

            binding.Security.Mode = BasicHttpSecurityMode.None;
            if (selectedUrl.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
                // Removing before adding keeps exactly one copy of the handler on the process-wide
                // ServicePointManager callback, however often GetApi runs. Because the callback is
                // global, it applies to every HTTPS connection in the process.
                ServicePointManager.ServerCertificateValidationCallback -= ValidateRemoteCertificate;
                ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            }
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            var endpointAddr = new EndpointAddress(selectedUrl);
            var api = new AppServiceSoapClient(binding, endpointAddr);

            // For an explicit proxy, the proxy authenticates with Basic credentials and the
            // service endpoint uses no client credentials.
            if (proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.Proxy)
            {
                binding.UseDefaultWebProxy = false;
                if (selectedUrl.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase))
                {
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                }
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;

                if (!string.IsNullOrEmpty(proxySettings.UserName))
                {
                    if (api.ClientCredentials != null)
                    {
                        string finalUserName = proxySettings.UserName;
                        if (!string.IsNullOrEmpty(proxySettings.DomainName))
                        {
                            finalUserName = proxySettings.DomainName + "\\" + proxySettings.UserName;
                        }
                        api.ClientCredentials.UserName.UserName = finalUserName;
                        api.ClientCredentials.UserName.Password = proxySettings.Password;
                        api.ClientCredentials.Windows.ClientCredential.Domain = proxySettings.DomainName;
                        api.ClientCredentials.Windows.ClientCredential.UserName = proxySettings.UserName;
                        api.ClientCredentials.Windows.ClientCredential.Password = proxySettings.Password;
                        api.ClientCredentials.HttpDigest.ClientCredential.Domain = proxySettings.DomainName;
                        api.ClientCredentials.HttpDigest.ClientCredential.UserName = proxySettings.UserName;
                        api.ClientCredentials.HttpDigest.ClientCredential.Password = proxySettings.Password;
                    }
                }
            }
            return api;
        }

        /// <summary>
        /// Default uses the system proxy with the default network credentials and sets it globally
        /// on WebRequest.DefaultWebProxy. None leaves UseDefaultWebProxy false with no address, so
        /// the connection is direct. Proxy sets the address only when one is given. Any other enum
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        private static void SetProxy(BasicHttpBinding binding, ProxySettings proxySettings)
        {
            binding.UseDefaultWebProxy = proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.Default;
            switch (proxySettings.ProxyUsage)
            {
                case ProxySettings.EnumProxyUsage.Default:
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    break;
                case ProxySettings.EnumProxyUsage.None:
                    break;
                case ProxySettings.EnumProxyUsage.Proxy:
                    {
                        binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        binding.UseDefaultWebProxy = false;
                        if (!string.IsNullOrEmpty(proxySettings.ProxyAddress))
                        {
                            binding.ProxyAddress = new Uri(proxySettings.ProxyAddress);
                        }
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("proxySettings");
            }
        }

        /// <summary>
        /// Accepts the server certificate only when the SSL policy check reported no errors.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Same retry pattern; the telemetry object is sent as given, and a CommunicationException
        /// is rethrown only on the last endpoint.
        /// </summary>
        public void SendAppTelemetryInfo(AppTelemetryInfo appTelemetryInfo)
        {
            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.SendAppTelemetry(appTelemetryInfo);
                    return;
                }
                catch (CommunicationException)
                {
                    if (k == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }
        }

        /// <summary>
        /// Attaches this machine's hardware signature to the message and reply-to value. It retries
        /// on CommunicationException and rethrows it on the last endpoint.
        /// </summary>
        internal void SendMessage(string message, string replyTo)
        {
            var hWSignature = HWHelper.GetHWSignature();
            for (int k = 1; k <= maxAttempts; k++)
            {
                var api = GetApi(k);
                var currentCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.SendMessage(hWSignature, message, replyTo);
                    return;
                }
                catch (CommunicationException)
                {
                    if (k == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
            }
        }
    }
}
