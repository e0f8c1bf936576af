/*
 * The data and message types of the app service proxy that the generated reference files lack:
 * the requests the program sends (activation, subscription, subscription check, crash report,
 * telemetry), the answers it reads (subscriptions, licensee, update release, check result) and
 * the message bodies of the operations. ProPaidSubscription also checks itself: it is valid only
 * while its check code matches its fields and it has not expired.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using BrameVel.BL;

namespace BrameVel.WinFormGui.AppServiceReference
{
    #region Data contracts

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ProPaidLicensee
    {
        /// <summary>
        /// DataContractSerializer writes members that have no Order in alphabetical order of their
        /// names. Moving these lines therefore changes nothing on the wire, but renaming one
        /// changes both the element name and where it appears.
        /// </summary>
        [DataMember] public string Name { get; set; }
        [DataMember] public string Surname { get; set; }
        [DataMember] public string EMail { get; set; }
        [DataMember] public string CompanyName { get; set; }
        [DataMember] public string VATNumber { get; set; }
        [DataMember] public string FiscalCode { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ProPaidSubscription : IProPaidSubscription
    {
        /// <summary>
        /// Backing field for Now. It stays null until a time is set, and as a private field with no
        /// DataMember it is neither sent nor received with the subscription.
        /// </summary>
        private DateTime? now;

        [DataMember] public Edition Edition { get; set; }
        [DataMember] public ProPaidLicensee Licensee { get; set; }
        [DataMember] public string LicenseSerialNumber { get; set; }
        [DataMember] public bool MailingListSubscription { get; set; }
        [DataMember] public DateTime Expire { get; set; }
        [DataMember] public DateTime LastVerified { get; set; }
        [DataMember] public string CheckCode { get; set; }

        /// <summary>
        /// The time the expiry is checked against: the service's time once an answer came, else
        /// the local clock.
        /// </summary>
        [XmlIgnore]
        public DateTime Now
        {
            // When no time was set, each read takes the clock afresh, so two reads during one
            // check can return slightly different times.
            get { return now ?? DateTime.Now; }
            set { now = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this computed array out of XmlSerializer output, and
        /// DataContractSerializer skips it too because it has no DataMember.
        /// </summary>
        [XmlIgnore]
        public string[] FieldsToCreateCheckCode
        {
            get
            {
                // The element order matters because Equals compares these arrays element by
                // element, so reordering or adding an entry changes which subscriptions count as
                // equal. Both dates are turned into UTC and then into the round-trip "o" format,
                // so the same instant held as a local time or as a UTC time gives the same string.
                // A value of unspecified kind is treated as local by ToUniversalTime. A null
                // Licensee gives a null last element instead of an exception.
                return new[]
                {
                    LicenseSerialNumber, Edition.ToString(), Expire.ToUniversalTime().ToString("o"), LastVerified.ToUniversalTime().ToString("o"),
                    Licensee != null ? Licensee.EMail : null
                };
            }
        }

        /// <summary>
        /// The &amp;&amp; stops at the first false, so NotExpired runs only after CheckCodeIsValid
        /// has returned true.
        /// </summary>
        public bool IsValid()
        {
            return this.CheckCodeIsValid() && this.NotExpired();
        }

        /// <summary>
        /// Two subscriptions are equal when their check codes match and every entry of
        /// FieldsToCreateCheckCode matches in order. MailingListSubscription, the licensee's other
        /// details and Now play no part. SequenceEqual uses the default string comparer, which
        /// counts two nulls as equal. Any object that is not a ProPaidSubscription, null included,
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ProPaidSubscription;
            return other != null && other.CheckCode == CheckCode && FieldsToCreateCheckCode.SequenceEqual(other.FieldsToCreateCheckCode);
        }

        /// <summary>
        /// Hashing only CheckCode stays consistent with Equals, because objects that Equals accepts
        /// always share a check code. A null code hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return CheckCode != null ? CheckCode.GetHashCode() : 0;
        }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ProTrialSubscription
    {
        /// <summary>
        /// DataMember writes a member even when it is null, as a nil element, unless
        /// EmitDefaultValue = false is set. None of the data contracts here set it, so a missing
        /// Subscription still appears in the XML.
        /// </summary>
        [DataMember] public ProTrialSubscriptionResult Result { get; set; }
        [DataMember] public ProPaidSubscription Subscription { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class Subscription
    {
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SubscriptionCheckResult
    {
        [DataMember] public SubscriptionCheck SubscriptionCheck { get; set; }
        [DataMember] public ProPaidSubscription Subscription { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ProductReleaseDownloadable
    {
        [DataMember] public string ProductVersion { get; set; }
        [DataMember] public bool IsReleaseDownloadable { get; set; }
        [DataMember] public DateTime Timestamp { get; set; }
        [DataMember] public bool CanAdvertiseProTrial { get; set; }
        /// <summary>
        /// A release answer can nest a whole subscription check result, so reading it can
        /// deserialize a ProPaidSubscription two levels down.
        /// </summary>
        [DataMember] public SubscriptionCheckResult SubscriptionCheckResult { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ActivationCodeRequest
    {
        /// <summary>
        /// GetActivationCodeRequestBody and GetProTrialSubscriptionRequestBody both wrap this same
        /// type, so a change here alters both requests.
        /// </summary>
        [DataMember] public string Name { get; set; }
        [DataMember] public string Surname { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public Edition Edition { get; set; }
        [DataMember] public string HWSignature { get; set; }
        [DataMember] public string UILanguage { get; set; }
        [DataMember] public bool MailingListSubscription { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SubscriptionRequest
    {
        /// <summary>
        /// GetSubscriptionRequestBody and GetSubscription2RequestBody both wrap this type, so both
        /// operations take the same request shape.
        /// </summary>
        [DataMember] public string LicenseSerialNumber { get; set; }
        [DataMember] public string HWSignature { get; set; }
        [DataMember] public string UILanguage { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SubscriptionCheckRequest
    {
        [DataMember] public string HWSignature { get; set; }
        /// <summary>
        /// The subscription is sent whole, including CheckCode, LastVerified and Expire, the values
        /// its own FieldsToCreateCheckCode is built from.
        /// </summary>
        [DataMember] public ProPaidSubscription Subscription { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class AnonymizedStatsItem
    {
        /// <summary>
        /// Passed as the second argument of TrackProTrialActivationCodeUse at the end of the client
        /// class.
        /// </summary>
        [DataMember] public string HWSignature { get; set; }
        [DataMember] public string OSDescription { get; set; }
        [DataMember] public string OSPlatform { get; set; }
        [DataMember] public string OSVersion { get; set; }
        [DataMember] public string OSServicePack { get; set; }
        [DataMember] public string OSLanguage { get; set; }
        [DataMember] public string ClrVersion { get; set; }
        [DataMember] public string IEVersion { get; set; }
        [DataMember] public int ProcessorCount { get; set; }
        [DataMember] public bool Is64BitOperatingSystem { get; set; }
        [DataMember] public bool Is64BitProcess { get; set; }
        [DataMember] public string UsrNation { get; set; }
        [DataMember] public string UsrLanguage { get; set; }
        [DataMember] public string AppUILanguage { get; set; }
        [DataMember] public string DotNetFileVersion { get; set; }
        [DataMember] public string TargetFrameworkName { get; set; }
        [DataMember] public string ScreenResolution { get; set; }
        [DataMember] public string PlatformSerialNumber { get; set; }
        [DataMember] public string PlatformUUID { get; set; }
        [DataMember] public string SystemVolumeSerial { get; set; }
        [DataMember] public long SystemVolumeTotalSize { get; set; }
        [DataMember] public string MachineName { get; set; }
        [DataMember] public Edition Edition { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class CrashInfo
    {
        /// <summary>
        /// Sent inside SubmitCrashInfoRequestBody, whose member is left out of the message when it
        /// is null.
        /// </summary>
        [DataMember] public string ProductCode { get; set; }
        [DataMember] public string ProductVersion { get; set; }
        [DataMember] public string HWSignature { get; set; }
        [DataMember] public string ExceptionType { get; set; }
        [DataMember] public string ExceptionMessage { get; set; }
        [DataMember] public string StackTrace { get; set; }
        [DataMember] public bool Controlled { get; set; }
        [DataMember] public string FullExString { get; set; }
        [DataMember] public long WorkingSet { get; set; }
        [DataMember] public string EMail { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Details { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class AppTelemetryInfo
    {
        [DataMember] public string AccessID { get; set; }
        [DataMember] public string ApplicationId { get; set; }
        [DataMember] public string ApplicationVersion { get; set; }
        [DataMember] public string HWSignature { get; set; }
        [DataMember] public string UILanguage { get; set; }
        [DataMember] public HitType HitType { get; set; }
        /// <summary>
        /// Each of these payload members is written even when null, because none sets
        /// EmitDefaultValue = false.
        /// </summary>
        [DataMember] public ScreenViewPayload ScreenView { get; set; }
        [DataMember] public PageViewPayload PageView { get; set; }
        [DataMember] public EventPayload Event { get; set; }
        [DataMember] public ExceptionPayload Exception { get; set; }
        [DataMember] public ClientInfo ClientInfo { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ScreenViewPayload
    {
        [DataMember] public string ScreenName { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class PageViewPayload
    {
        [DataMember] public string DocumentPath { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class EventPayload
    {
        [DataMember] public EventCategory Category { get; set; }
        [DataMember] public EventAction Action { get; set; }
        [DataMember] public string Label { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ExceptionPayload
    {
        [DataMember] public string Description { get; set; }
        [DataMember] public bool IsFatal { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class ClientInfo
    {
        [DataMember] public string ScreenResolution { get; set; }
        [DataMember] public string ViewportSize { get; set; }
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SetupTelemetryInfo
    {
    }

    #endregion

    #region Message bodies

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetActivationCodeRequestBody
    {
        /// <summary>
        /// EmitDefaultValue = false leaves a null member out of the message entirely instead of
        /// writing a nil element. Order = 0 places it first in the body.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public ActivationCodeRequest activationCodeRequest;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetProTrialSubscriptionRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public ActivationCodeRequest activationCodeRequest;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetProTrialSubscriptionResponseBody
    {
        /// <summary>
        /// The trial answer is unwrapped from this field. If the element is absent from the
        /// response, the field is left null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public ProTrialSubscription GetProTrialSubscriptionResult;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetSubscriptionRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public SubscriptionRequest subscriptionRequest;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetSubscriptionResponseBody
    {
        /// <summary>
        /// GetSubscription and GetSubscription2 both return a ProPaidSubscription, each in its own
        /// response body with its own result name.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public ProPaidSubscription GetSubscriptionResult;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetSubscription2RequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public SubscriptionRequest subscriptionRequest;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class GetSubscription2ResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public ProPaidSubscription GetSubscription2Result;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SendMessageRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public string hwSignature;
        /// <summary>
        /// Orders 0, 1 and 2 fix the sequence hwSignature, msg, replyTo. The alphabetical default
        /// would happen to give the same sequence here, but the explicit orders keep it stable if
        /// members are renamed.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 1)] public string msg;
        [DataMember(EmitDefaultValue = false, Order = 2)] public string replyTo;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SendMessageResponseBody
    {
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SendSetupTelemetryRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public SetupTelemetryInfo setupTelemetryInfo;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SendSetupTelemetryResponseBody
    {
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SetMaintenanceStateResponseBody
    {
        /// <summary>
        /// Without EmitDefaultValue = false, a false result is still written, so this element is
        /// always present in the response.
        /// </summary>
        [DataMember(Order = 0)] public bool SetMaintenanceStateResult;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SubmitCrashInfoRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public CrashInfo crashInfo;
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SubmitCrashInfoResponseBody
    {
    }

    [DataContract(Namespace = "http://bramevel.com/")]
    public partial class SendAppTelemetryResponseBody
    {
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetSubscription2Request
    {
        /// <summary>
        /// With IsWrapped = false no extra wrapper element is added. The body member itself becomes
        /// the element named GetSubscription2 in this namespace, directly inside the SOAP body.
        /// </summary>
        [MessageBodyMember(Name = "GetSubscription2", Namespace = "http://bramevel.com/", Order = 0)]
        public GetSubscription2RequestBody Body;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetSubscription2Response
    {
        /// <summary>
        /// In the same way, the response body is read from the element named
        /// GetSubscription2Response.
        /// </summary>
        [MessageBodyMember(Name = "GetSubscription2Response", Namespace = "http://bramevel.com/", Order = 0)]
        public GetSubscription2ResponseBody Body;
    }

    #endregion

    /// <summary>
    /// The operations of the service contract that the generated client lacks.
    /// </summary>
    public partial class AppServiceSoapClient
    {
        /// <summary>
        /// This is an explicit interface implementation, reachable only through an AppServiceSoap
        /// reference. It passes the message straight to the channel.
        /// </summary>
        GetSubscription2Response AppServiceSoap.GetSubscription2(GetSubscription2Request request)
        {
            return Channel.GetSubscription2(request);
        }

        /// <summary>
        /// Builds the wrapped request, calls the explicit member through a cast of this, and
        /// unwraps Body.GetSubscription2Result. If that member was missing from the response, the
        /// method returns null.
        /// </summary>
        public ProPaidSubscription GetSubscription2(SubscriptionRequest subscriptionRequest)
        {
            var inValue = new GetSubscription2Request { Body = new GetSubscription2RequestBody { subscriptionRequest = subscriptionRequest } };
            return ((AppServiceSoap)this).GetSubscription2(inValue).Body.GetSubscription2Result;
        }

        /// <summary>
        /// Follows the same forwarding pattern as GetSubscription2, handing the message to the
        /// channel unchanged.
        /// </summary>
        TrackProTrialActivationCodeUseResponse AppServiceSoap.TrackProTrialActivationCodeUse(TrackProTrialActivationCodeUseRequest request)
        {
            return Channel.TrackProTrialActivationCodeUse(request);
        }

        /// <summary>
        /// Passes both arguments to the request body's constructor, installed release first. The
        /// response returned by the channel is discarded, so the caller gets no result back.
        /// </summary>
        public void TrackProTrialActivationCodeUse(string installedRelease, AnonymizedStatsItem anonymizedStatsItem)
        {
            var inValue = new TrackProTrialActivationCodeUseRequest(new TrackProTrialActivationCodeUseRequestBody(installedRelease, anonymizedStatsItem));
            ((AppServiceSoap)this).TrackProTrialActivationCodeUse(inValue);
        }
    }
}
