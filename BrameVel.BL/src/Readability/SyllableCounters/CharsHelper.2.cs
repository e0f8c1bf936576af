/*
 * Extension helpers that read one character lowercased with the invariant culture and test it
 * against a fixed vowel list; the syllabilizer makes its vowel and consonant decisions through
 * them.
 */
using System;
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public static class CharsHelper
    {
        private const string vowels = 
            "aeiouäæǽöœüàáâãåǻāăąǎªαάảạầấẫẩậằắẵẳặаèéêëēĕėęěέεẽẻẹềếễểệеэìíîïĩīĭǐįıηήίιϊỉịиыїòóôõōŏǒőơøǿºοόωώỏọồốỗổộờớỡởợоùúûũūŭůűųưǔǖǘǚǜυύϋủụừứữửựуæǽœёєЇїюя";

        public static char CharAtLower(this StringBuilder text, int index)
        {
            return Char.ToLowerInvariant(text[index]) ;
        }

        public static char CharAtLower(this string text, int index)
        {
            return Char.ToLowerInvariant(text[index]);
        }

        /// <summary>
        /// Lowercases first so uppercase input matches the list's lowercase entries.
        /// </summary>
        public static bool IsVowel(this char c)
        {
            return vowels.IndexOf(Char.ToLowerInvariant(c)) >= 0;
        }
    }
}
