/*
 * The Spider's string table: display texts for crawl statuses, page types, columns and property
 * names, read from the embedded resources "BrameVel.Spider.LocStrings" under the current UI
 * culture (or Culture when set). A key missing from the table reads as null.
 */
namespace BrameVel.Spider {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Holds only static members, and its constructor is internal, so code outside the assembly
    /// cannot create an instance. Every text is read through the shared ResourceManager and Culture
    /// below.
    /// </summary>
    public class LocStrings {

        /// <summary>
        /// Null until ResourceManager is first read, then built once and kept, so every later
        /// lookup shares the same manager and its per-culture cache.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Static and shared by every property, so setting Culture from any caller changes the text
        /// every later read returns, process-wide. Null until set.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Instances hold no state; all members are static.
        /// </summary>
        internal LocStrings() {
        }

        /// <summary>
        /// Every string property goes through this getter, so the first property read also creates
        /// the manager.
        /// </summary>
        public static ResourceManager ResourceManager {
            get {
                // ReferenceEquals tests the field for null without calling any equality operator.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's name in this assembly. If
                    // no neutral resources are found under it, GetString throws
                    // MissingManifestResourceException instead of returning null.
                    resourceMan = new ResourceManager("BrameVel.Spider.LocStrings", typeof(LocStrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting null goes back to the default lookup. A set culture falls back through its
        /// parents to the neutral resources, e.g. de-AT tries de-AT, then de, then neutral.
        /// </summary>
        public static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each property looks its key up again on every read, so a Culture change between two
        /// reads shows in the second.
        /// </summary>
        public static string BlockingDirectiveDetail {
            get { return ResourceManager.GetString("BlockingDirectiveDetail", resourceCulture); }
        }

        /// <summary>
        /// The key string is the property name written out, e.g. ColumnName_PageURL reads
        /// "ColumnName_PageURL". Renaming a property without the key, or the reverse, makes it read
        /// a different entry or null.
        /// </summary>
        public static string ColumnName_PageURL {
            get { return ResourceManager.GetString("ColumnName_PageURL", resourceCulture); }
        }

        public static string ColumnName_SourceURL {
            get { return ResourceManager.GetString("ColumnName_SourceURL", resourceCulture); }
        }

        public static string ColumnName_URL {
            get { return ResourceManager.GetString("ColumnName_URL", resourceCulture); }
        }

        public static string DescriptionH1Nr {
            get { return ResourceManager.GetString("DescriptionH1Nr", resourceCulture); }
        }

        public static string DisplayNameCanonicalPathDecoded {
            get { return ResourceManager.GetString("DisplayNameCanonicalPathDecoded", resourceCulture); }
        }

        public static string DisplayNameFirstH1 {
            get { return ResourceManager.GetString("DisplayNameFirstH1", resourceCulture); }
        }

        public static string DisplayNameMetaDescription {
            get { return ResourceManager.GetString("DisplayNameMetaDescription", resourceCulture); }
        }

        public static string DisplayNameTitle {
            get { return ResourceManager.GetString("DisplayNameTitle", resourceCulture); }
        }

        /// <summary>
        /// The Enum-prefixed keys carry the enum type and member names, so EnumPageTypeRobotsTxt
        /// pairs with EnumPageType.RobotsTxt.
        /// </summary>
        public static string EnumLinkType_Unknown {
            get { return ResourceManager.GetString("EnumLinkType_Unknown", resourceCulture); }
        }

        public static string EnumPageTypePage {
            get { return ResourceManager.GetString("EnumPageTypePage", resourceCulture); }
        }

        public static string EnumPageTypeRobotsTxt {
            get { return ResourceManager.GetString("EnumPageTypeRobotsTxt", resourceCulture); }
        }

        public static string EnumPageTypeUnknown {
            get { return ResourceManager.GetString("EnumPageTypeUnknown", resourceCulture); }
        }

        public static string EnumPageTypeXmlSitemap {
            get { return ResourceManager.GetString("EnumPageTypeXmlSitemap", resourceCulture); }
        }

        /// <summary>
        /// The NonExploredReason texts share one prefix and are listed alphabetically, like every
        /// property in this class.
        /// </summary>
        public static string NonExploredReasonBlockedByCustomDisallowCrawlOption {
            get { return ResourceManager.GetString("NonExploredReasonBlockedByCustomDisallowCrawlOption", resourceCulture); }
        }

        public static string NonExploredReasonBlockedByRobotsTxt {
            get { return ResourceManager.GetString("NonExploredReasonBlockedByRobotsTxt", resourceCulture); }
        }

        public static string NonExploredReasonCacheEntryNotFound {
            get { return ResourceManager.GetString("NonExploredReasonCacheEntryNotFound", resourceCulture); }
        }

        /// <summary>
        /// Many of these keys carry the names of WebExceptionStatus members, such as
        /// ConnectFailure, NameResolutionFailure, Timeout and TrustFailure. Nothing shown here maps
        /// a status to its key.
        /// </summary>
        public static string NonExploredReasonConnectFailure {
            get { return ResourceManager.GetString("NonExploredReasonConnectFailure", resourceCulture); }
        }

        public static string NonExploredReasonConnectionClosed {
            get { return ResourceManager.GetString("NonExploredReasonConnectionClosed", resourceCulture); }
        }

        public static string NonExploredReasonCrawled {
            get { return ResourceManager.GetString("NonExploredReasonCrawled", resourceCulture); }
        }

        public static string NonExploredReasonExceedingSitemapLimit {
            get { return ResourceManager.GetString("NonExploredReasonExceedingSitemapLimit", resourceCulture); }
        }

        public static string NonExploredReasonExceedingSitemapLocLength {
            get { return ResourceManager.GetString("NonExploredReasonExceedingSitemapLocLength", resourceCulture); }
        }

        public static string NonExploredReasonKeepAliveFailure {
            get { return ResourceManager.GetString("NonExploredReasonKeepAliveFailure", resourceCulture); }
        }

        public static string NonExploredReasonMessageLengthLimitExceeded {
            get { return ResourceManager.GetString("NonExploredReasonMessageLengthLimitExceeded", resourceCulture); }
        }

        public static string NonExploredReasonNameResolutionFailure {
            get { return ResourceManager.GetString("NonExploredReasonNameResolutionFailure", resourceCulture); }
        }

        public static string NonExploredReasonOutOfSessionUrl {
            get { return ResourceManager.GetString("NonExploredReasonOutOfSessionUrl", resourceCulture); }
        }

        public static string NonExploredReasonOutOfSitemapAuthority {
            get { return ResourceManager.GetString("NonExploredReasonOutOfSitemapAuthority", resourceCulture); }
        }

        public static string NonExploredReasonOutOfSitemapFolder {
            get { return ResourceManager.GetString("NonExploredReasonOutOfSitemapFolder", resourceCulture); }
        }

        /// <summary>
        /// Pending and Queued have keys of their own, so their two texts can differ.
        /// </summary>
        public static string NonExploredReasonPending {
            get { return ResourceManager.GetString("NonExploredReasonPending", resourceCulture); }
        }

        public static string NonExploredReasonPipelineFailure {
            get { return ResourceManager.GetString("NonExploredReasonPipelineFailure", resourceCulture); }
        }

        public static string NonExploredReasonProtocolError {
            get { return ResourceManager.GetString("NonExploredReasonProtocolError", resourceCulture); }
        }

        public static string NonExploredReasonProxyNameResolutionFailure {
            get { return ResourceManager.GetString("NonExploredReasonProxyNameResolutionFailure", resourceCulture); }
        }

        public static string NonExploredReasonQueued {
            get { return ResourceManager.GetString("NonExploredReasonQueued", resourceCulture); }
        }

        public static string NonExploredReasonReceiveFailure {
            get { return ResourceManager.GetString("NonExploredReasonReceiveFailure", resourceCulture); }
        }

        public static string NonExploredReasonRedirectToExternalUrl {
            get { return ResourceManager.GetString("NonExploredReasonRedirectToExternalUrl", resourceCulture); }
        }

        public static string NonExploredReasonRequestCanceled {
            get { return ResourceManager.GetString("NonExploredReasonRequestCanceled", resourceCulture); }
        }

        public static string NonExploredReasonRequestProhibitedByCachePolicy {
            get { return ResourceManager.GetString("NonExploredReasonRequestProhibitedByCachePolicy", resourceCulture); }
        }

        public static string NonExploredReasonRequestProhibitedByProxy {
            get { return ResourceManager.GetString("NonExploredReasonRequestProhibitedByProxy", resourceCulture); }
        }

        public static string NonExploredReasonSecureChannelFailure {
            get { return ResourceManager.GetString("NonExploredReasonSecureChannelFailure", resourceCulture); }
        }

        public static string NonExploredReasonSendFailure {
            get { return ResourceManager.GetString("NonExploredReasonSendFailure", resourceCulture); }
        }

        public static string NonExploredReasonServerProtocolViolation {
            get { return ResourceManager.GetString("NonExploredReasonServerProtocolViolation", resourceCulture); }
        }

        /// <summary>
        /// A Success key sits among the NonExploredReason texts, so that prefix does not only cover
        /// failures.
        /// </summary>
        public static string NonExploredReasonSuccess {
            get { return ResourceManager.GetString("NonExploredReasonSuccess", resourceCulture); }
        }

        public static string NonExploredReasonTimeout {
            get { return ResourceManager.GetString("NonExploredReasonTimeout", resourceCulture); }
        }

        public static string NonExploredReasonTooDeep {
            get { return ResourceManager.GetString("NonExploredReasonTooDeep", resourceCulture); }
        }

        public static string NonExploredReasonTrustFailure {
            get { return ResourceManager.GetString("NonExploredReasonTrustFailure", resourceCulture); }
        }

        public static string NonExploredReasonUnknownError {
            get { return ResourceManager.GetString("NonExploredReasonUnknownError", resourceCulture); }
        }

        /// <summary>
        /// The table ends here. A new text needs both an entry in the embedded resources and a
        /// property here with the same key.
        /// </summary>
        public static string NonExploredReasonWithinSpiderTrapPath {
            get { return ResourceManager.GetString("NonExploredReasonWithinSpiderTrapPath", resourceCulture); }
        }
    }
}
