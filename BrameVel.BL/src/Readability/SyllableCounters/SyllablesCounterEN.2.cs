/*
 * Gives SyllablesCounterEN, an ISyllablesCounter, a public constructor that takes no arguments and
 * does nothing.
 */
using System.Web;
using BrameVel.BL.Constants;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public sealed partial class SyllablesCounterEN : ISyllablesCounter
    {
        public SyllablesCounterEN() { }
    }
}
