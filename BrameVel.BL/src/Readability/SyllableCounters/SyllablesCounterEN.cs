/*
 * Looks up a word's syllable count in a fixed table of irregular words; otherwise it counts runs
 * of consecutive vowels and adjusts two-group words with a silent ending. Both public overloads
 * lead to the same static routine, and every instance shares the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public sealed partial class SyllablesCounterEN : ISyllablesCounter
    {
 
        /// <summary>
        /// Keys match exactly and case-sensitively, so callers must pass lowercase words, except
        /// "I", which is stored in uppercase.
        /// </summary>
        static Dictionary<string, int> dic = new Dictionary<string, int>()
            {
                {"money", 2},
                {"high", 2},
                {"forest", 2},
                {"likely", 2},
                {"different", 3},
                {"little", 2},
                {"technology", 4},
                {"every", 2},
                {"narrow", 2},
                {"interest", 3},
                {"attention", 3},
                {"picture", 2},
                {"beauty", 2},
                {"tomato", 3},
                {"potato", 3},
                {"several", 3},
                {"buy", 1},
                {"child", 1},
                {"children", 2},
                {"walk", 1},
                {"walked", 1},
                {"renew", 2},
                {"airy", 2},
                {"cruel", 2},
                {"spirit", 2},
                {"mediocre", 4},
                {"structure", 2},
                {"trouble", 2},
                {"youre", 2},
                {"toilet", 2},
                {"violet", 3},
                {"biology", 4},
                {"chocolate", 3},
                {"anywhere", 3},
                {"everywhere", 4},
                { "I",1}
    
            };

      
        
        public int Count(string word)
        {
            return SyllableCount(word);

        }
        public int Count(StringBuilder word)
        {
            return Count(word.ToString());
        }
        
        private static int SyllableCount(string word)
        {
            if (dic.ContainsKey(word))
                return dic[word];

            bool lastWasVowel = false;
            // Only lowercase vowels count, and y always counts as a vowel, so "by" gives one
            // group.
            char[] arr = new[] { 'a', 'e', 'i', 'o', 'u', 'y' };
            int count = 0;
            foreach (char c in word)
            {
                if (arr.Contains(c))
                {
                    // Don't count diphthongs as separate syllables
                    if (!lastWasVowel) count++;
                    lastWasVowel = true;
                }
                else
                {
                    lastWasVowel = false;
                }
            }
            // Remove es, it's _usually? silent
            if (count == 2)
              if (word.EndsWith("e")  && !word.EndsWith("le")|| word.EndsWith("es") || word.EndsWith("ed"))
                {
                    count--;
                }
           
            // A non-empty word with no vowel letters, such as "nth", still counts as one syllable,
            // while an empty string returns 0.
            if (word.Length > 0 && count == 0) count = 1;

            return count;
        }
    }
}
