/*
 * Splits a word into syllables by Italian hyphenation rules. It walks the word left to right,
 * appends each letter to a pending syllable, looks one to three letters ahead, and closes the
 * syllable when a rule fires. The rules run in a fixed order, and the consonant-pair rules end the
 * step with continue. WhatFollowsIsIndivisibleStartOfSyllable recognizes groups that must begin a
 * syllable together. NextNeedsToBeSplit replays the consonant rules one position later to learn
 * whether the next letter will itself end a syllable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public class SyllabilizerIT
    {
        /// <summary>
        /// Returns the syllables in order, and joined they rebuild the word with its original
        /// casing; an empty word gives an empty list. For "gatto", nothing closes at 'a', the
        /// double-consonant rule closes "gat" at the first 't', and "to" is flushed after the loop.
        /// </summary>
        public static List<string> Syllabilize(string word)
        {
            var syllables = new List<string>();
            var syllable = new StringBuilder();
            for (int i = 0; i < word.Length; i++)
            {
                var c = word[i];
                var isVowel = c.IsVowel();
                syllable.Append(c);
                char cLow = Char.ToLowerInvariant(c);
                // The last letter has no lookahead, so it is only appended and flushed with the
                // pending syllable after the loop.
                if (word.Length > i + 1)
                {
                    var cLow1 = word.CharAtLower(i + 1);
                    var cLow1IsVowel = cLow1.IsVowel();
                    // True when the pending syllable is consonant plus vowel, such as "ca"; the
                    // variant below covers consonant, vowel, vowel.
                    var cLow1Gerundio = syllable.Length == 2 && !Char.ToLowerInvariant(syllable[0]).IsVowel() && isVowel;
                    bool cLow1Gerundio3 = false;
                    if (!cLow1Gerundio)
                    {
                        cLow1Gerundio3 = syllable.Length == 3 && !Char.ToLowerInvariant(syllable[0]).IsVowel() && Char.ToLowerInvariant(syllable[1]).IsVowel() && isVowel;
                    }
                    // Such a syllable closes before a lone consonant followed by a vowel: "casa"
                    // gives "ca" and "sa".
                    if (cLow1Gerundio || cLow1Gerundio3)
                    {
                        if (word.Length > i + 2 && !cLow1IsVowel && word.CharAtLower(i + 2).IsVowel())
                        {
                            syllables.Add(syllable.ToString());
                            syllable.Clear();
                            continue;
                        }
                    }

                    // Covers three-letter syllables with a consonant in the middle: "prato" closes
                    // "pra" at 'a' because "to" follows, giving "pra" and "to".
                    bool cHortensia = syllable.Length == 3 && !Char.ToLowerInvariant(syllable[1]).IsVowel() && isVowel;
                    if (cHortensia)
                    {
                        if (word.Length > i + 2 && !cLow1IsVowel && word.CharAtLower(i + 2).IsVowel())
                        {
                            syllables.Add(syllable.ToString());
                            syllable.Clear();
                            continue;
                        }
                    }

                    // Double consonants and "cq" are split between their two letters, so the
                    // current letter ends the syllable.
                    if ((cLow == cLow1 && !isVowel) || (cLow == 'c' && cLow1 == 'q'))
                    {
                        syllables.Add(syllable.ToString());
                        syllable.Clear();
                        continue;
                    }

                    // l, r, m or n before another consonant stays with the preceding syllable, as
                    // in "par" and "te".
                    if ((cLow == 'l' || cLow == 'r' || cLow == 'm' || cLow == 'n') && !cLow1IsVowel)
                    {
                        syllables.Add(syllable.ToString());
                        syllable.Clear();
                        continue;
                    }

                    // Two different consonants are split between them unless they are one of
                    // bcdfgptv followed by l or r, s before a consonant, or gn, ch, gh; those
                    // exceptions are the empty branches.
                    if (!isVowel && !cLow1IsVowel && cLow != cLow1)
                    {
                        if ((cLow1 == 'l' || cLow1 == 'r') && "bcdfgptv".IndexOf(cLow) >= 0)
                        {
                            //non va diviso: b-li, b-ra, g-ne, p-re, t-ra ...
                        }
                        else if (cLow == 's' && !cLow1IsVowel)
                        {
                            //non va diviso: organismo
                        }
                        else if (cLow == 'g' && cLow1 == 'n')
                        {
                            //non va diviso: gn
                        }
                        else if (cLow == 'c' && cLow1 == 'h')
                        {
                            //non va diviso: ch
                        }
                        else if (cLow == 'g' && cLow1 == 'h')
                        {
                            //non va diviso: gh
                        }
                        else
                        {
                            syllables.Add(syllable.ToString());
                            syllable.Clear();
                            continue;
                        }

                    }
                    // In "pasta", 'a' is followed by "st", so "pa" closes and "sta" is flushed at
                    // the end.
                    if (isVowel && WhatFollowsIsIndivisibleStartOfSyllable(word, i, cLow, isVowel, cLow1, cLow1IsVowel))
                    {
                        syllables.Add(syllable.ToString());
                        syllable.Clear();
                    }
                    else if ((i==0 && isVowel && (word.Length>=3) && !cLow1IsVowel && word.CharAtLower(2).IsVowel()))
                    {
                        // A word-initial vowel followed by one consonant and a vowel stands alone:
                        // "amo" gives "a" and "mo".
                        syllables.Add(syllable.ToString());
                        syllable.Clear();
                    }
                    else if ((i ==1 && isVowel && word.CharAtLower(0).IsVowel()))
                    {
                        // The two leading vowels form the first syllable together, as "ae" in
                        // "aereo".
                        syllables.Add(syllable.ToString());
                        syllable.Clear();
                    }
                    else
                    {
                        // A vowel after two or three consonants closes its syllable when the next
                        // consonant will not end a syllable itself: "strada" gives "stra" and
                        // "da". In "strutto", NextNeedsToBeSplit sees "tt", so the first 't'
                        // joins, giving "strut" and "to".
                        if (isVowel && (syllable.Length == 3 || syllable.Length == 4))
                        {
                            if (!cLow1IsVowel && !NextNeedsToBeSplit(word, i, cLow1, cLow1IsVowel))
                            {
                                //ad, op, cond...
                                bool firstItemToSplit = false;
                                var isVowel0 = syllable.CharAtLower(0).IsVowel();
                                var isVowel1 = syllable.CharAtLower(1).IsVowel();
                                bool isVowel2 = false;
                                if (syllable.Length == 3)
                                {
                                    if (!isVowel0 && !isVowel1)
                                        firstItemToSplit = true;
                                }
                                else if (!firstItemToSplit)
                                {
                                    if (syllable.Length == 4)
                                    {
                                        isVowel2 = syllable.CharAtLower(2).IsVowel();
                                        if (!isVowel0 && !isVowel1 && !isVowel2)
                                            firstItemToSplit = true;
                                    }
                                }
                                if (firstItemToSplit)
                                {
                                    syllables.Add(syllable.ToString());
                                    syllable.Clear();
                                    continue;
                                }
                            }
                        }
                        // Same close for a longer syllable whose first two letters are consonants.
                        if (isVowel && !cLow1IsVowel &&
                        syllable.Length > 2 &&
                      !Char.ToLowerInvariant(syllable[0]).IsVowel() &&
                      !Char.ToLowerInvariant(syllable[1]).IsVowel() &&
                      !NextNeedsToBeSplit(word, i, cLow1, cLow1IsVowel))
                        {
                            syllables.Add(syllable.ToString());
                            syllable.Clear();
                        }
                    }
                }
            }
            // Holds at least the final letter whenever the word is non-empty.
            if (syllable.Length > 0)
            {
                syllables.Add(syllable.ToString()); ;
            }
            return syllables;
        }

        /// <summary>
        /// Reports whether the letter at i+1 would end a syllable, using the consonant rules on the
        /// pair at i+1 and i+2. Callers guarantee that i+1 is inside the word.
        /// </summary>
        private static bool NextNeedsToBeSplit(string word, int i, char cLow1, bool cLow1IsVowel)
        {
            // A final consonant then stays with the current syllable rather than being split off.
            if (word.Length == i + 2)
                return true;

            var cLow2 = word.CharAtLower(i + 2);
            var cLow2IsVowel = cLow2.IsVowel();
            if ((cLow1 == cLow2 && !cLow1IsVowel) || (cLow1 == 'c' && cLow2 == 'q'))
            {
                return true;
            }

            if ((cLow1 == 'l' || cLow1 == 'r' || cLow1 == 'm' || cLow1 == 'n') && !cLow2IsVowel)
            {
                return true;
            }

            if (!cLow1IsVowel && !cLow2IsVowel && cLow1 != cLow2)
            {
                if ((cLow2 == 'l' || cLow2 == 'r') && "bcdfgptv".IndexOf(cLow1) >= 0)
                {
                    //non va diviso: b-li, b-ra, g-ne, p-re, t-ra ...
                }
                else if (cLow1 == 's' && !cLow2IsVowel)
                {
                    //non va diviso: organismo
                }
                else if (cLow1 == 'g' && cLow2 == 'n')
                {
                    //non va diviso: gn
                }
                else if (cLow1 == 'c' && cLow2 == 'h')
                {
                    //non va diviso: ch
                }
                else if (cLow1 == 'g' && cLow2 == 'h')
                {
                    //non va diviso: gh
                }
                else
                {
                    return true;
                }
            }
            // Also true when the letter at i+1 is a vowel followed by a group that must begin the
            // next syllable.
            if (cLow1IsVowel && WhatFollowsIsIndivisibleStartOfSyllable(word, i, cLow1, cLow1IsVowel, cLow2, cLow2IsVowel))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether the letters following position i form, for the italian language, an indivisible start of syllable.
        /// </summary>
        /// <param name="word">the word</param>
        /// <param name="i">start position</param>
        /// <param name="cLow">letter in position i</param>
        /// <param name="charIsVowel">is letter in position i a vowel?</param>
        /// <param name="cLowNext">letter in position i + 1</param>
        /// <param name="nextIsVowel">is letter in position i + 1 a vowel?</param>
        private static bool WhatFollowsIsIndivisibleStartOfSyllable(string word, int i, char cLow, bool charIsVowel, char cLowNext, bool nextIsVowel)
        {
            // Needs at least two letters after i.
            if (word.Length < i + 3) return false;
            var cLowNext1 = cLowNext;
            var cLowNext2 = word.CharAtLower(i + 2);
            var nextNextIsVowel = cLowNext2.IsVowel();
            // s followed by a consonant other than s starts a syllable, as in "pa" and "sta".
            if (cLowNext1 == 's' && cLowNext2 != 's' && !nextNextIsVowel)
            {
                return true;
            }
            if (word.Length < i + 4) return false;
            var cLowNext3 = word.CharAtLower(i + 3);
            var nextNextNextIsVowel = cLowNext3.IsVowel();
            if (cLowNext1 == 'g' && cLowNext2 == 'l' && cLowNext3 == 'i' ||
                cLowNext1 == 'g' && cLowNext2 == 'n' && nextNextNextIsVowel ||
                cLowNext1 == 's' && cLowNext2 == 'c' && (cLowNext3 == 'e' || cLowNext3 == 'i') ||
                cLowNext1 == 'c' && cLowNext2 == 'h' && (cLowNext3 == 'e' || cLowNext3 == 'i') ||
                cLowNext1 == 'g' && cLowNext2 == 'h' && (cLowNext3 == 'e' || cLowNext3 == 'i'))
            {
                return true;
            }
            // One of bcdfgptv followed by l or r starts a syllable; this check is reached only
            // when three letters follow i.
            if ((cLowNext2 == 'l' || cLowNext2 == 'r') && "bcdfgptv".IndexOf(cLowNext1) >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
