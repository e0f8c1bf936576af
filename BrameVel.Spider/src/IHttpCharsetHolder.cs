/*
 * Exposes the Content-Type value, its charset, whether the header carried one, and the matching
 * Encoding.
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
