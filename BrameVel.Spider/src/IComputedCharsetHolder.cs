/*
 * Holds raw content and its parsed HTML next to the character sets found in the byte-order mark,
 * the HTTP header and the meta tag, plus a resolved CharacterSet. Only Content is read-only.
 */
namespace BrameVel.Spider
{
    using HtmlAgilityPack;

    public interface IComputedCharsetHolder
    {
        byte[] Content { get; }
        HtmlDocument HtmlDom { get; set; }
        string CharacterSetBom { get; set; }
        string CharacterSetHttp { get; set; }
        string CharacterSetMeta { get; set; }
        string CharacterSet { get; set; }
    }
}
