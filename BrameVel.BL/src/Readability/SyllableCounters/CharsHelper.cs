/*
 * Gives lowercased character access for strings and StringBuilders, plus a vowel test that
 * lowercases first and accepts plain and accented Latin vowels as well as Greek and Cyrillic vowel
 * letters.
 */
using System;
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public static class CharsHelper
    {
        const string vowels = "aeiouäæǽöœüàáâãåǻāăąǎªαάảạầấẫẩậằắẵẳặаèéêëēĕėęěέεẽẻẹềếễểệеэìíîïĩīĭǐįıηήίιϊỉịиыїòóôõōŏǒőơøǿºοόωώỏọồốỗổộờớỡởợоùúûũūŭůűųưǔǖǘǚǜυύϋủụừứữửựуæǽœёєЇїюя";

        public static char CharAtLower(this System.Text.StringBuilder text, int index)
        {
            return char.ToLowerInvariant(text[index]);
        }

        public static char CharAtLower(this string text, int index)
        {
            return char.ToLowerInvariant(text[index]);
        }

        public static bool IsVowel(this char c)
        {
            return vowels.IndexOf(char.ToLowerInvariant(c)) != -1;
        }
    }
}
