/*
 * Html2TextFormatInfo selects which page regions HtmlToText drops or adds. PreceedingDomTextInfo
 * holds the whitespace and list-numbering state of one block, and BoolWrapper lets every nested
 * block share a single mutable first-text flag.
 */
namespace BrameVel.BL.Utils
{
    public class Html2TextFormatInfo
    {
        public bool KeepHead { get; set; }
        public bool ShowLinks { get; set; }
        public bool ShowImages { get; set; }
        public bool SkipNav { get; set; }
        public bool SkipHeader { get; set; }
        public bool SkipFooter { get; set; }
    }

    class PreceedingDomTextInfo
    {
        public readonly BoolWrapper IsFirstTextOfDocWritten;
        public PreceedingDomTextInfo(BoolWrapper isFirstTextOfDocWritten)
        {
            IsFirstTextOfDocWritten = isFirstTextOfDocWritten;
        }
        public bool WritePrecedingWhiteSpace { get; set; }
        public bool LastCharWasSpace { get; set; }
        public int ListIndex { get; set; }
    }

    /// <summary>
    /// A reference wrapper, so setting Value through one PreceedingDomTextInfo is seen by all the
    /// others that hold the same instance.
    /// </summary>
    class BoolWrapper
    {
        public bool Value { get; set; }
        public static implicit operator bool(BoolWrapper boolWrapper) { return boolWrapper.Value; }
        public static implicit operator BoolWrapper(bool boolWrapper) { return new BoolWrapper { Value = boolWrapper }; }
    }


}
