/*
 * Estimates English syllables: a word found in the shared dic table returns its stored count;
 * otherwise vowel groups are counted and then adjusted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace BrameVel.BL.Readability.SyllableCounters
{
    public sealed partial class SyllablesCounterEN : ISyllablesCounter
    {
        private static Dictionary<string, int> dic;

        public int Count(string word)
        {
            return SyllableCount(word);
        }

        public int Count(StringBuilder word)
        {
            // Delegates to the string overload so both paths use the same lookup and heuristic.
            return Count(word.ToString());
        }

        private static int SyllableCount(string word)
        {
            if (dic.ContainsKey(word))
            {
                return dic[word];
            }

            bool previousWasVowel = false;
            char[] vowels = new char[6] { 'a', 'e', 'i', 'o', 'u', 'y' };
            int count = 0;
            char current;
            char letter;
            string text = word;
            // Each run of consecutive vowels adds one; matching is case-sensitive, so only
            // lowercase vowels count.
            for (int i = 0; i < text.Length; i++)
            {
                current = text[i];
                letter = current;
                if (vowels.Contains(letter))
                {
                    if (!previousWasVowel)
                    {
                        count++;
                    }

                    previousWasVowel = true;
                }
                else
                {
                    previousWasVowel = false;
                }
            }

            // Only two-group words lose one: "cake" drops to 1, while "table" keeps 2 because it
            // ends in "le".
            if (count == 2 && ((word.EndsWith("e") && !word.EndsWith("le")) || word.EndsWith("es") || word.EndsWith("ed")))
            {
                count--;
            }

            // A nonempty word with no vowels still counts as one syllable; an empty word returns
            // 0.
            if (word.Length > 0 && count == 0)
            {
                count = 1;
            }

            return count;
        }
    }

}
