/*
 * Counts syllables for languages with no counter of their own: each run of consecutive vowels
 * (plain or accented, as CharsHelper knows them) is one syllable, and a non-empty word has at
 * least one.
 */
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public class SyllablesCounterGeneric : ISyllablesCounter
    {
        public int Count(string word)
        {
            int count = 0;
            bool lastWasVowel = false;
            foreach (char c in word)
            {
                bool isVowel = c.IsVowel();
                if (isVowel && !lastWasVowel)
                    count++;
                lastWasVowel = isVowel;
            }
            if (word.Length > 0 && count == 0)
                count = 1;
            return count;
        }

        public int Count(StringBuilder word)
        {
            return Count(word.ToString());
        }
    }
}
