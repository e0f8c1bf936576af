/*
 * Counts syllables by splitting the word with SyllabilizerIT.Syllabilize and caching each count in
 * a static dictionary, which every instance shares.
 */
using System.Collections.Generic;
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public partial class SyllablesCounterIT : ISyllablesCounter
    {
        /// <summary>
        /// Keys are exact strings, so "Casa" and "casa" are cached separately.
        /// </summary>
        static Dictionary<string, int> dic = new Dictionary<string, int>();

        public int Count(string word)
        {
            return SyllableCount(word);
        }

        public int Count(StringBuilder word)
        {
            return Count(word.ToString());
        }

        private int SyllableCount(string word)
        {
            if (dic.ContainsKey(word)) return dic[word];
            else
            {
                // The count is the number of pieces the split returns.
                int s = SyllabilizerIT.Syllabilize(word).Count;
                dic[word] = s;
                return s;
            }
        }
    }
}
