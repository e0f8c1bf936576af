/*
 * Data types of the app service's SOAP client (AppService): the setup telemetry record that
 * BrameVelBA posts, and the types of the other operations, which the setup does not call and
 * which carry no fields here.
 */
namespace BrameVel.Bootstrapper.VSSService {
    using System.Xml.Serialization;

    /// <summary>
    /// One finished setup run: the machine's signature, the product version, the operation, the
    /// engine's result in hexadecimal, "key=value" lines and, after a failure, the zipped logs.
    /// </summary>
    [XmlType(Namespace="http://appservice.example/")]
    public class SetupTelemetryInfo {
        public string HWSignature { get; set; }
        public string ProductVersion { get; set; }
        public SetupOperation SetupOperation { get; set; }
        public string Result { get; set; }
        public string[] TelemetryData { get; set; }
        [XmlElement(DataType="base64Binary")]
        public byte[] LogFilesZip { get; set; }
    }

    [XmlType(Namespace="http://appservice.example/")]
    public class CrashInfo {
    }

    [XmlType(Namespace="http://appservice.example/")]
    public class AnonymizedStatsItem {
    }

    [XmlType(Namespace="http://appservice.example/")]
    public class ProductReleaseDownloadable {
    }

    public class GetLatestUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetLatestUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }
}
