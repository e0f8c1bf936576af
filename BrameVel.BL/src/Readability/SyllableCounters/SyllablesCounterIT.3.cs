/*
 * Counts syllables in a word by taking the length of the list SyllabilizerIT returns, and caches
 * each count in a static dictionary shared by all instances; the StringBuilder overload converts
 * and reuses the string path.
 */
using System.Text;
using BrameVel.BL.Readability;
using BrameVel.BL.Readability.SyllableCounters;
using System.Collections.Generic;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public partial class SyllablesCounterIT : ISyllablesCounter
    {
        /// <summary>
        /// Keys are compared with the default case-sensitive comparer, so "Casa" and "casa" are
        /// cached separately.
        /// </summary>
        private static Dictionary<string, int> dic = new Dictionary<string, int>();
        public int Count(string word)
        {
            return SyllableCount(word);
        }

        public int Count(StringBuilder word)
        {
            return Count(word.ToString());
        }
        private int SyllableCount(string word) {
            if (dic.ContainsKey(word)) {
                return dic[word];
            }
            // On a cache miss, the count is the number of syllables in the returned list.
            int count = SyllabilizerIT.Syllabilize(word).Count;
            dic[word] = count;
            return count;
        }
    }
}
