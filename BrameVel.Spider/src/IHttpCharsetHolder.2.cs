/*
 * Read-only view of a response's content type, charset and Encoding.
 */
using System.Text;

namespace BrameVel.Spider
{
    public interface IHttpCharsetHolder
    {
        string ContentType { get; }
        string CharacterSet { get; }
        bool CharsetInHeader { get; }
        Encoding Encoding { get; }
    }
}
