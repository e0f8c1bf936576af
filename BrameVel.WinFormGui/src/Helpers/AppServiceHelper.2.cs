/*
 * Wraps calls to a remote SOAP service in one retry pattern. Each attempt gets a fresh client for
 * the next URL in wsUrls from GetApi, switches the thread's UI culture to en-US, makes the call,
 * and restores the culture in a finally block. GetApi applies the proxy settings from application
 * state and, for https, turns on transport security with a certificate check. Most methods retry
 * only on CommunicationException and rethrow it from the last attempt;
 * TrackProTrialActivationCodeUse swallows all failures, and CheckForUpdates reports the last
 * failure through an out parameter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using BrameVel.BL.ConfigObjects;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Helpers
{
    /// <summary>
    /// Provides methods for comunicating with BrameVel web service.
    /// </summary>
    /// <remarks>Each time a method wants to access the web service (transport), sets the UI culture.</remarks>
    public class AppServiceHelper
    {
        // Both an https (preferred) and an http url are provided for the web service;
        // each attempt uses the next url in the list.
        private static readonly int maxAttempts;
        /// <summary>
        /// The list is ordered by attempt: GetApi maps attempt n to index n - 1, so adding a URL
        /// here adds one attempt to every call loop.
        /// </summary>
        private static readonly string[] wsUrls = {
                                                      @"https://appservice.example/AppService.asmx",
                                                      @"http://appservice.example/AppService.asmx"
                                                  };

        /// <summary>
        /// Deriving maxAttempts from the URL list keeps the attempt loops from indexing past its
        /// end. Static field initializers run before this body, so wsUrls is already set here.
        /// </summary>
        static AppServiceHelper()
        {
            maxAttempts = wsUrls.Length;
        }

        /// <summary>
        /// Takes the version from the entry assembly and starts from the default product code. It
        /// replaces the code with a separate one when the runtime reports a Unix-like platform.
        /// </summary>
        internal static InstalledProductInfo GetInstalledProductInfo()
        {
            var assemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName();
            var version = assemblyName.Version;
            var ret = new InstalledProductInfo {Code = "BrameVel", Version = version};

            // Switches on the int value so a raw platform number with no named PlatformID member
            // can share a case with the named ones.
            switch ((int) Environment.OSVersion.Platform)
            {
                case (int) PlatformID.Unix:
                case (int) PlatformID.MacOSX:
                case 128: // Unix value as of mono 1.x
                    ret.Code = "BrameVel.Mac";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Communicates to the service that an Activation code from the trial version has been used
        /// from the PRO version, for analytics.
        /// </summary>
        public void TrackProTrialActivationCodeUse()
        {
            // The stats item and release string are computed once and reused by every attempt.
            AnonymizedStatsItem anonymizedStatsItem = GetAnonymizedStatsItem();
            InstalledProductInfo installedProductInfo = GetInstalledProductInfo();

            var installedRelease = installedProductInfo.Version.ToString();

            // Every exception is swallowed, so if all URLs fail the method returns normally and
            // the caller gets no sign that tracking was lost. A success breaks out and skips the
            // remaining URLs.
            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                // The culture is captured per attempt and restored in finally. The caller's thread
                // therefore keeps its own UI culture whether the call succeeds, throws, or breaks
                // out of the loop.
                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.TrackProTrialActivationCodeUse(installedRelease, anonymizedStatsItem);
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
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
        }

        /// <summary>
        /// Never returns null. It returns the service reply when one arrives, or else a placeholder
        /// marked not downloadable. occurredException stays null unless every attempt failed; it
        /// then holds only the last attempt's failure, and earlier failures are dropped.
        /// </summary>
        public ProductReleaseDownloadable CheckForUpdates(out Exception occurredException)
        {
            occurredException = null;
            InstalledProductInfo installedProductInfo = GetInstalledProductInfo();
            Version installedVersion = installedProductInfo.Version;
            string productCode = installedProductInfo.Code;
            var installedRelease = installedProductInfo.Version.ToString();

            AnonymizedStatsItem anonymizedStatsItem = GetAnonymizedStatsItem();

            ProductReleaseDownloadable productReleaseDownloadable = null;

            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    // Along with the stats, the current subscription from application state is
                    // sent with the request.
                    productReleaseDownloadable = api.GetLatestUpdate(productCode, installedRelease,
                                                                     anonymizedStatsItem,
                                                                     TheApp.Instance.AppState.Subscription);
                    break;
                }
                catch (ProtocolException protocolException)
                {
                    // ProtocolException derives from CommunicationException, so its catch must
                    // stay ahead of the general one. When it wraps a WebException, the inner
                    // exception is reported instead, exposing the HTTP-level failure.
                    if (attempt == maxAttempts)
                    {
                        occurredException = protocolException;
                        var webException = protocolException.InnerException as WebException;
                        if (webException != null)
                        {
                            occurredException = webException;
                        }
                    }
                }
                catch (CommunicationException communicationException)
                {
                    if (attempt == maxAttempts)
                    {
                        occurredException = communicationException;
                    }
                }
                catch (TimeoutException timeoutException)
                {
                    if (attempt == maxAttempts)
                    {
                        occurredException = timeoutException;
                    }
                }
                catch (Exception exception)
                {
                    if (attempt == maxAttempts)
                    {
                        occurredException = exception;
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }

            // No reply arrived after all attempts, so the placeholder is stamped with today's
            // local date at midnight.
            if (productReleaseDownloadable == null)
            {
                productReleaseDownloadable = new ProductReleaseDownloadable
                                                 {
                                                     IsReleaseDownloadable = false,
                                                     Timestamp = DateTime.Now.Date
                                                 };
            }
            else
            {
                // Versions compare by component, not as text. A latest release of 2.10.0 against
                // installed 2.9.0 stays downloadable. An equal or older release, such as 2.1.0
                // against 2.1.0, is marked not downloadable whatever the service said.
                var latestReleaseVersion = new Version(productReleaseDownloadable.ProductVersion);
                if (latestReleaseVersion <= installedVersion)
                {
                    productReleaseDownloadable.IsReleaseDownloadable = false;
                }
            }
            return productReleaseDownloadable;
        }

        /// <summary>
        /// Gathers machine and environment details for the service. The system drive's volume
        /// serial and total size stay 0 when their lookups throw, so an unreadable drive does not
        /// stop the report. The drive root is taken from the system directory; for example, a
        /// system directory under C:\ gives C:\.
        /// </summary>
        private static AnonymizedStatsItem GetAnonymizedStatsItem()
        {
            uint systemVolumeSerial = 0;
            long systemVolumeTotalSize = 0;
            string systemDirName = Environment.SystemDirectory;
            string systemRootName = Path.GetPathRoot(systemDirName);
            try
            {
                systemVolumeSerial = HWHelper.GetVolumeSerial(systemRootName);
            }
            catch
            {
            }

            DriveInfo systemRootDrive;
            try
            {
                systemRootDrive = new DriveInfo(systemRootName);
                systemVolumeTotalSize = systemRootDrive.TotalSize;
            }
            catch
            {
            }

            // The edition is read from the mediator registered in the IoC container, so the
            // container must be set up before any update check or tracking call.
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            var anonymizedStatsItem = new AnonymizedStatsItem
                                          {
                                              HWSignature = HWHelper.GetHWSignature(),
                                              OSDescription = OSInfo.OSDescription,
                                              OSPlatform = OSInfo.OSPlatform,
                                              OSVersion = OSInfo.OSVersion,
                                              OSServicePack = OSInfo.OSServicePack,
                                              OSLanguage = CultureInfo.InstalledUICulture.Name,
                                              ClrVersion = Environment.Version.ToString(),
                                              IEVersion = HWHelper.GetInstalledIEVersion(),
                                              ProcessorCount = Environment.ProcessorCount,
                                              Is64BitOperatingSystem = HWHelper.Is64BitOperatingSystem(),
                                              Is64BitProcess = HWHelper.Is64BitProcess(),
                                              UsrNation = RegionInfo.CurrentRegion.TwoLetterISORegionName,
                                              UsrLanguage = CultureInfo.CurrentCulture.Name,
                                              AppUILanguage = CultureInfo.CurrentUICulture.Name,
                                              DotNetFileVersion = HWHelper.GetDotNetFileVersion(),
                                              TargetFrameworkName = HWHelper.GetTargetFrameworkName(),
                                              SystemVolumeSerial = systemVolumeSerial,
                                              SystemVolumeTotalSize = systemVolumeTotalSize,
                                              MachineName = Environment.MachineName,
                                              Edition = editionMediator.EditionEnum,
                                              Binaries = HWHelper.GetBinaries()
                                          };
            return anonymizedStatsItem;
        }

        /// <summary>
        /// Sends a trial activation request built from the user's details and this machine's
        /// hardware signature. Only CommunicationException moves on to the next URL, and the last
        /// attempt rethrows it. Any other exception, TimeoutException included, propagates at once
        /// without trying the remaining URL.
        /// </summary>
        public ProTrialSubscription GetProTrialSubscription(
            string name,
            string surname,
            string email,
            Edition edition,
            string uiLanguage,
            bool mailingListSubscription)
        {
            var activationCodeRequest = new ActivationCodeRequest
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
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;

                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    ProTrialSubscription activationCode = api.GetProTrialSubscription(activationCodeRequest);
                    return activationCode;
                }
                catch (CommunicationException)
                {
                    if (attempt == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same retry rule as GetProTrialSubscription, but the hardware signature comes
        /// from the caller instead of this machine, and the request goes to the service's
        /// GetSubscription2 operation.
        /// </summary>
        public ProPaidSubscription GetSubscription(string licenseSerialNumber, string hwSignature, string uiLanguage)
        {
            var activationCodeRequest = new SubscriptionRequest
                                            {
                                                LicenseSerialNumber = licenseSerialNumber,
                                                HWSignature = hwSignature,
                                                UILanguage = uiLanguage
                                            };
            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;

                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    ProPaidSubscription activationCode = api.GetSubscription2(activationCodeRequest);
                    return activationCode;
                }
                catch (CommunicationException)
                {
                    if (attempt == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks the service to validate a paid subscription against this machine's hardware
        /// signature. It retries only on CommunicationException and rethrows it from the last
        /// attempt.
        /// </summary>
        public SubscriptionCheckResult CheckSubscription(ProPaidSubscription subscription)
        {
            var subscriptionCheckRequest = new SubscriptionCheckRequest
                                               {
                                                   HWSignature = HWHelper.GetHWSignature(),
                                                   Subscription = subscription
                                               };
            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;

                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    SubscriptionCheckResult isSubscriptionValid = api.CheckSubscription(subscriptionCheckRequest);
                    return isSubscriptionValid;
                }
                catch (CommunicationException)
                {
                    if (attempt == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Reports an exception to the service with product code, version, hardware signature,
        /// working set and the user's contact text. It retries only on CommunicationException and
        /// rethrows it from the last attempt.
        /// </summary>
        public void SubmitExceptionToCrashServer(Exception ex, string eMail, string description)
        {
            InstalledProductInfo installedProductInfo = GetInstalledProductInfo();
            var exType = ex.GetType().ToString();
            string exMessage = ex.Message;
            string exStackTrace = ex.StackTrace;
            string details = null;

            // The full text always comes from the outer exception, so the server keeps the wrapper
            // even when the fields below describe the inner one.
            string fullExString = ex.ToString();

            // For a ControlledException that wraps another exception, type, message and stack
            // trace describe the wrapped one, and its details are added. Controlled is true for
            // any ControlledException, with or without an inner exception.
            var controlledEx = ex as ControlledException;
            if (controlledEx != null && controlledEx.InnerException != null)
            {
                exType = controlledEx.InnerException.GetType().ToString();
                exMessage = controlledEx.InnerException.Message;
                exStackTrace = controlledEx.InnerException.StackTrace;
                details = controlledEx.GetDetails();
            }
            bool isControlled = controlledEx != null;

            var crashInfo = new CrashInfo
                                {
                                    ProductCode = installedProductInfo.Code,
                                    ProductVersion = installedProductInfo.Version.ToString(),
                                    HWSignature = HWHelper.GetHWSignature(),
                                    ExceptionType = exType,
                                    ExceptionMessage = exMessage,
                                    StackTrace = exStackTrace,
                                    Controlled = isControlled,
                                    FullExString = fullExString,
                                    WorkingSet = Environment.WorkingSet,
                                    EMail = eMail,
                                    Description = description,
                                    Details = details
                                };

            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.SubmitCrashInfo(crashInfo);
                    break;
                }
                catch (CommunicationException)
                {
                    if (attempt == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
        }

        /// <summary>
        /// The hardware signature is read once and sent with the message on each attempt. Only
        /// CommunicationException is retried, and the last one is rethrown.
        /// </summary>
        internal void SendMessage(string message, string replyTo)
        {
            string currentHw = HWHelper.GetHWSignature();
            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    api.SendMessage(currentHw, message, replyTo);
                    break;
                }
                catch (CommunicationException)
                {
                    if (attempt == maxAttempts)
                        throw;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
        }

        /// <summary>
        /// Holds the product code and version sent with update checks and crash reports.
        /// </summary>
        internal class InstalledProductInfo
        {
            /// <summary>
            /// Gets or sets the version.
            /// </summary>
            /// <value>The version.</value>
            public Version Version { get; set; }

            /// <summary>
            /// Gets or sets the product code.
            /// </summary>
            /// <value>The product code.</value>
            public string Code { get; set; }
        }

        /// <summary>
        /// Builds a new SOAP client for the URL chosen by the 1-based attempt. Order matters here:
        /// SetProxy runs before the security mode is set, so the mode it writes for a custom proxy
        /// is overwritten below. That mode is then restored for http URLs only, which leaves https
        /// at Transport.
        /// </summary>
        private static AppServiceSoapClient GetApi(int attempt)
        {
            string wsUrl = wsUrls[attempt - 1];
            var binding = new BasicHttpBinding();
            // 512 * 1024 = 524288 bytes caps both the buffer and any received message; a larger
            // reply makes the call fail.
            int maxStringContentLength = 512 * 1024; // 512 KB
            binding.MaxBufferSize = maxStringContentLength;
            binding.MaxReceivedMessageSize = maxStringContentLength;
            // Each phase of the exchange is limited to 15 seconds, so an unresponsive URL fails
            // within a bounded time instead of hanging.
            binding.CloseTimeout = new TimeSpan(0, 0, 15);
            binding.OpenTimeout = new TimeSpan(0, 0, 15);
            binding.ReceiveTimeout = new TimeSpan(0, 0, 15);
            binding.SendTimeout = new TimeSpan(0, 0, 15);
            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            binding.MaxBufferPoolSize = 512 * 1024;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.TransferMode = TransferMode.Buffered;

            ProxySettings proxySettings = TheApp.Instance.AppState.ProxySettings;

            SetProxy(binding, proxySettings);

            // The mode starts at None and becomes Transport only for an https URL; only that case
            // registers the certificate check.
            binding.Security.Mode = BasicHttpSecurityMode.None;
            if (wsUrl.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase)) // BrameVel ws in https
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;

                // The validation callback is process-wide. Removing it before adding it keeps
                // exactly one copy registered, however many clients are built.
                ServicePointManager.ServerCertificateValidationCallback -= ValidateRemoteCertificate;
                ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            }

            // These credential types are reset to None here and overridden below when a custom
            // proxy is used.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            var endpoint = new EndpointAddress(wsUrl);
            var api = new AppServiceSoapClient(binding, endpoint);

            if (proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.CustomProxy)
            {
                binding.UseDefaultWebProxy = false;
                if (wsUrl.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase))
                {
                    // With "Mode = BasicHttpSecurityMode.TransportCredentialOnly" the custom proxy
                    // also works for the http ws.
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                }

                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;

                if (!string.IsNullOrEmpty(proxySettings.UserName))
                {
                    if (api.ClientCredentials != null)
                    {
                        string fullUserName = proxySettings.UserName;
                        if (!string.IsNullOrEmpty(proxySettings.DomainName))
                        {
                            fullUserName = proxySettings.DomainName + "\\" + proxySettings.UserName;
                        }
                        api.ClientCredentials.UserName.UserName = fullUserName;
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
        /// UseDefaultWebProxy is true only for the system proxy. That case also replaces the
        /// process-wide WebRequest.DefaultWebProxy with the system proxy, using the logged-on
        /// user's network credentials. A custom proxy sets the address only when one is configured,
        /// and an unknown usage value throws ArgumentOutOfRangeException.
        /// </summary>
        private static void SetProxy(BasicHttpBinding binding, ProxySettings proxySettings)
        {
            binding.UseDefaultWebProxy = proxySettings.ProxyUsage == ProxySettings.EnumProxyUsage.SystemProxy;

            switch (proxySettings.ProxyUsage)
            {
                case ProxySettings.EnumProxyUsage.SystemProxy:
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    break;
                case ProxySettings.EnumProxyUsage.CustomProxy:
                    // With "Mode = BasicHttpSecurityMode.TransportCredentialOnly" the custom proxy
                    // also works for the http ws.
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                    binding.UseDefaultWebProxy = false;

                    if (!string.IsNullOrEmpty(proxySettings.ProxyAddress))
                    {
                        binding.ProxyAddress = new Uri(proxySettings.ProxyAddress);
                    }
                    break;
                case ProxySettings.EnumProxyUsage.NoProxy:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("proxySettings");
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reported no errors at all.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain,
                                                      System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Follows the same pattern as SendMessage: break on success, retry on
        /// CommunicationException, and rethrow it from the last attempt.
        /// </summary>
        public void SendAppTelemetryInfo(AppTelemetryInfo appTelemetryInfo)
        {
            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                var api = GetApi(attempt);

                CultureInfo originalUiCultureInfo = CultureInfo.CurrentUICulture;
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
                    Thread.CurrentThread.CurrentUICulture = originalUiCultureInfo;
                }
            }
        }
    }
}
