/*
 * Splits an Italian word into syllables in one left-to-right pass. Each character is appended to a
 * buffer, and a chain of tests then decides whether to close the buffer as a syllable. The tests
 * look at the current character, the next one or two, and what the buffer already holds. They
 * compare lowercased characters, while the buffer keeps the original case, and the vowel test
 * comes from CharsHelper. The two private helpers look ahead: one finds clusters that must open
 * the next syllable, the other whether the next character would end a syllable itself.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public class SyllabilizerIT
    {
        /// <summary>Method for syllabification.</summary>
        public static List<string> Syllabilize(string word)
        {
            // Concatenating the returned syllables gives back the word unchanged; an empty word
            // yields an empty list and a null one throws.
            List<string> syllables = new List<string>();
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];
                bool cIsVowel = c.IsVowel();
                sb.Append(c);

                char cLow = char.ToLowerInvariant(c);
                // The last character is only appended; it always ends up in the final syllable
                // flushed after the loop.
                if (word.Length > i + 1)
                {
                    char cLowNext = word.CharAtLower(i + 1);
                    bool nextIsVowel = cLowNext.IsVowel();
                    // A vowel that closes a consonant-vowel or consonant-vowel-vowel buffer,
                    // before a single consonant and a vowel, ends the syllable and leaves that
                    // consonant to open the next one, so 'casa' cuts after 'ca'.
                    bool separateVowelPair = (sb.Length == 2 && !char.ToLowerInvariant(sb[0]).IsVowel()) && cIsVowel;
                    bool separateVowelTriple = sb.Length == 3 && !char.ToLowerInvariant(sb[0]).IsVowel() && char.ToLowerInvariant(sb[1]).IsVowel() && cIsVowel;
                    if ((separateVowelPair || separateVowelTriple) && word.Length > i + 2 && !nextIsVowel && word.CharAtLower(i + 2).IsVowel())
                    {
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if ((sb.Length == 3 && !char.ToLowerInvariant(sb[1]).IsVowel()) && cIsVowel && word.Length > i + 2 && !nextIsVowel && word.CharAtLower(i + 2).IsVowel())
                    {
                        // Three-letter buffers with a consonant in the middle, such as 'tre' in
                        // 'treno', are cut the same way.
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (cLow == cLowNext && !cIsVowel || (cLow == 'c' && cLowNext == 'q'))
                    {
                        // Doubled consonants and 'cq' split down the middle: 'gatto' gives 'gat'
                        // and 'to'.
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (((cLow == 'l' || cLow == 'r' || cLow == 'm' || cLow == 'n') && !nextIsVowel))
                    {
                        // l, r, m or n before a consonant closes the syllable: 'porta' gives
                        // 'por'.
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (!cIsVowel && !nextIsVowel && cLow != cLowNext && (cLowNext != 'l' && cLowNext != 'r' || "bcdfgptv".IndexOf(cLow) == -1) &&
                                ((cLow != 's' || nextIsVowel)
                                    && (cLow != 'g' || cLowNext != 'n') && (cLow != 'c' || cLowNext != 'h') && (cLow != 'g' || cLowNext != 'h')
                                    ))
                    {
                        // Two different consonants split unless the first is s, the pair is gn, ch
                        // or gh, or a stop from bcdfgptv comes before l or r: 'ritmo' gives 'rit'
                        // and 'mo'.
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (cIsVowel && WhatFollowsIsIndivisibleStartOfSyllable(word, i, cLow, cIsVowel, cLowNext, nextIsVowel))
                    {
                        // 'pasta' cuts after 'pa', because s plus a consonant must open the next
                        // syllable.
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (i == 0 && cIsVowel && word.Length >= 3 && !nextIsVowel && word.CharAtLower(2).IsVowel())
                    {
                        // A word-initial vowel before a single consonant and a vowel stands alone:
                        // 'amore' starts with 'a'.
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (i == 1 && cIsVowel && word.CharAtLower(0).IsVowel())
                    {
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                    else if (cIsVowel && (sb.Length == 3 || sb.Length == 4) && !nextIsVowel && !NextNeedsToBeSplit(word, i, cLowNext, nextIsVowel))
                    {
                        // A vowel after two or three consonants, as in 'stra' of 'strada', closes
                        // the syllable when the next consonant does not end a syllable itself.
                        bool needsBreak = false;
                        bool v1 = sb.CharAtLower(0).IsVowel();
                        bool v2 = sb.CharAtLower(1).IsVowel();
                        bool v3 = false;
                        if (sb.Length == 3 && !v1 && !v2)
                        {
                            needsBreak = true;
                        }
                        if (!needsBreak && sb.Length == 4)
                        {
                            v3 = sb.CharAtLower(2).IsVowel();
                            if (!v1 && !v2 && !v3)
                            {
                                needsBreak = true;
                            }
                        }
                        if (needsBreak)
                        {
                            syllables.Add(sb.ToString());
                            sb.Clear();
                            continue;
                        }
                    }

                    // Catches buffers that open with two consonants and end in a vowel but were
                    // not cut above, such as four letters whose third is a vowel.
                    if (cIsVowel && !nextIsVowel && sb.Length > 2 && !char.ToLowerInvariant(sb[0]).IsVowel() && !char.ToLowerInvariant(sb[1]).IsVowel() && !NextNeedsToBeSplit(word, i, cLowNext, nextIsVowel))
                    {
                        syllables.Add(sb.ToString());
                        sb.Clear();
                    }
                }
                else
                {
                    // last char
                }
            }
            // Flushes the remainder, which always holds the word's last character, as the final
            // syllable.
            if (sb.Length != 0)
                syllables.Add(sb.ToString());
            return syllables;
        }

        /// <summary>
        /// True when the character after position i would end a syllable on its own, so it belongs
        /// with the current syllable and the cut waits; also true when that character is the word's
        /// last.
        /// </summary>
        private static bool NextNeedsToBeSplit(string word, int i, char cLow1, bool cLow1IsVowel)
        {
            if (word.Length == i + 2)
                return true;

            char cLow2 = word.CharAtLower(i + 2);
            bool c2IsVowel = cLow2.IsVowel();

            if ((cLow1 == cLow2 && !cLow1IsVowel) || (cLow1 == 'c' && cLow2 == 'q' ||
                ((cLow1 == 'l' || cLow1 == 'r' || cLow1 == 'm' || cLow1 == 'n') && !c2IsVowel) ||
                (!cLow1IsVowel && !c2IsVowel && cLow1 != cLow2 && (cLow2 != 'l' && cLow2 != 'r' || "bcdfgptv".IndexOf(cLow1) == -1) &&
                                ((cLow1 != 's' || c2IsVowel)
                                    && (cLow1 != 'g' || cLow2 != 'n') && (cLow1 != 'c' || cLow2 != 'h') && (cLow1 != 'g' || cLow2 != 'h')
                                    )) ||
                (cLow1IsVowel && WhatFollowsIsIndivisibleStartOfSyllable(word, i, cLow1, cLow1IsVowel, cLow2, c2IsVowel))))
            { return true; }
            else { return false; }
        }

        /// <summary>
        /// True when what follows the vowel at i must begin the next syllable: s plus another
        /// consonant, gli, gn before a vowel, sce/sci, che/chi, ghe/ghi, or a stop from bcdfgptv
        /// before l or r; too little lookahead gives false.
        /// </summary>
        private static bool WhatFollowsIsIndivisibleStartOfSyllable(string word, int i, char cLow, bool charIsVowel, char cLowNext, bool nextIsVowel)
        {
            if (word.Length < i + 3)
                return false;

            char cLow2 = cLowNext;
            char cLow3 = word.CharAtLower(i + 2);
            bool c3IsVowel = cLow3.IsVowel();
            if (cLow2 == 's' && cLow3 != 's' && !c3IsVowel)
            {
                return true;
            }
            if (word.Length < i + 4)
                return false;

            char c4 = word.CharAtLower(i + 3);
            bool c4IsVowel = c4.IsVowel();
            if ((cLow2 == 'g' && cLow3 == 'l' && c4 == 'i') || (cLow2 == 'g' && cLow3 == 'n' && c4IsVowel) ||
                (cLow2 == 's' && cLow3 == 'c' && (c4 == 'e' || c4 =='i')) ||
                (cLow2 == 'c' && cLow3 == 'h' && (c4 == 'e' || c4 =='i')) ||
                 (cLow2 == 'g' && cLow3 == 'h' && (c4 == 'e' || c4 =='i')))
            {
                return true;
            }
            else if ((cLow3 == 'l' || cLow3 == 'r') && "bcdfgptv".IndexOf(cLow2) != -1) { return true; }
            else 
                return false;
        }
    }
}
