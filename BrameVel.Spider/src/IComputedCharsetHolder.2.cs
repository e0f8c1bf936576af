/*
 * Holds the fetched bytes, the parsed HtmlAgilityPack document, writable BOM, HTTP and meta
 * charsets, and a resulting CharacterSet.
 */
using HtmlAgilityPack;

namespace BrameVel.Spider
{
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
