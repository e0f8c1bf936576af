/*
 * The program's app service clients against the stand-in on loopback: the GUI's generated SOAP
 * client (subscription check, update check, trial registration, activation, feedback) and the
 * setup's web service client (setup telemetry).
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using Setup = BrameVel.Bootstrapper.VSSService;
using BrameVel.ServiceStandIns;
using BrameVel.WinFormGui.AppServiceReference;
using Xunit;

namespace BrameVel.Tests.Services
{
    public class AppServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// server and client, and Dispose shuts both down afterwards.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, new string[0]);
        private readonly AppServiceSoapClient client;

        public AppServiceTests()
        {
            // The endpoint is given in code with a plain BasicHttpBinding, so the client needs no
            // endpoint entry in the configuration file.
            client = new AppServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(new Uri(server.Address, "AppService.asmx")));
        }

        public void Dispose()
        {
            // Abort is used rather than Close because Close throws on a faulted channel, which
            // would keep the server from being disposed.
            client.Abort();
            server.Dispose();
        }

        [Fact]
        public void SubscriptionCheck_FindsNoPaidSubscription()
        {
            // Even a subscription that the client presents as paid and valid for a year is
            // answered with NoSubscriptionsFound and no subscription object.
            var paid = new ProPaidSubscription { Edition = Edition.Professional, LicenseSerialNumber = "SN-1", Expire = DateTime.UtcNow.AddYears(1) };

            SubscriptionCheckResult result = client.CheckSubscription(new SubscriptionCheckRequest { HWSignature = "HW", Subscription = paid });

            Assert.Equal(SubscriptionCheck.NoSubscriptionsFound, result.SubscriptionCheck);
            Assert.Null(result.Subscription);
        }

        [Fact]
        public void CheckForUpdates_OffersNoNewerRelease()
        {
            // The answer repeats the version that was asked about. It offers neither a download
            // nor a trial advert, and its subscription check is anything other than OK.
            ProductReleaseDownloadable latest = client.GetLatestUpdate("BrameVel", "3.1.0", new AnonymizedStatsItem { HWSignature = "HW" }, null);

            Assert.False(latest.IsReleaseDownloadable);
            Assert.False(latest.CanAdvertiseProTrial);
            Assert.Equal("3.1.0", latest.ProductVersion);
            Assert.NotEqual(SubscriptionCheck.OK, latest.SubscriptionCheckResult.SubscriptionCheck);
        }

        [Fact]
        public void TrialRegistrationAndActivationCode_AreRefused()
        {
            var request = new ActivationCodeRequest { Name = "Ann", Email = "ann@example.org", Edition = Edition.ProTrial, HWSignature = "HW" };

            // Both the trial registration and the activation by serial number are refused. The
            // trial comes back marked ProTrialNotValid with no subscription, and the activation
            // comes back as null.
            ProTrialSubscription trial = client.GetProTrialSubscription(request);
            ProPaidSubscription activated = client.GetSubscription2(new SubscriptionRequest { LicenseSerialNumber = "SN-1", HWSignature = "HW" });

            Assert.Equal(ProTrialSubscriptionResult.ProTrialNotValid, trial.Result);
            Assert.Null(trial.Subscription);
            Assert.Null(activated);
        }

        [Fact]
        public void SetupTelemetry_ReachesTheService()
        {
            // The setup reads the address from its settings (BootstrapperCore.config); here the
            // test puts the stand-in's address there.
            var settings = (ApplicationSettingsBase)typeof(Setup.AppService).Assembly
                .GetType("BrameVel.Bootstrapper.Properties.Settings").GetProperty("Default").GetValue(null);
            // The address is written to the shared Default settings instance in memory before the
            // service object is created, because that object takes its address from these
            // settings.
            settings["BrameVel_BA_VSSService_AppService"] = new Uri(server.Address, "AppService.asmx").ToString();
            var service = new Setup.AppService();

            service.SendSetupTelemetry(new Setup.SetupTelemetryInfo
            {
                HWSignature = "HW-7", ProductVersion = "3.1.0", SetupOperation = Setup.SetupOperation.Install,
                Result = "0", TelemetryData = new[] { "A=3" }
            });

            // Single fails the test if the server recorded no telemetry call or more than one. The
            // recorded line carries the fields as name=value pairs, including the items of
            // TelemetryData.
            string line = server.Received.Single(l => l.Contains("SendSetupTelemetry"));
            Assert.Contains("HWSignature=HW-7", line);
            Assert.Contains("SetupOperation=Install", line);
            Assert.Contains("A=3", line);
        }
    }
}
