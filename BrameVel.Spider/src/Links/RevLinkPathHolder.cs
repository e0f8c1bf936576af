namespace BrameVel.Spider.Links
{
    /// <summary>
    /// A struct so that a link-type function always returns a value; default gives LinkType default
    /// and a null CssPath.
    /// </summary>
    public struct RevLinkPathHolder
    {
        /// <summary>
        /// Link type
        /// </summary>
        public EnumLinkType LinkType { get; set; }

        /// <summary>
        /// Path to the link in the document
        /// </summary>
        public string CssPath { get; set; }
    }
}
