/*
 * Counts the syllables of one word for a given language; both overloads give the same count for
 * the same text.
 */
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public interface ISyllablesCounter
    {
        int Count(string word);
        int Count(StringBuilder word);
    }
}
