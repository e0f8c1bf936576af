/*
 * Splits a Spanish word into syllables by scanning left to right, and returns the count and
 * optionally the syllable strings. Each pass calls three static helpers in a fixed order, and each
 * one takes the current index and returns the index after its part. The onset step skips leading
 * consonants, the nucleus step takes the vowel group and decides between diphthong and hiatus, and
 * the coda step keeps the consonants that close the syllable. IsConsonant classifies characters
 * for all three helpers, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.Readability.SyllableCounters.ES
{
    public class SyllabilizerES
    {
        /// <summary>
        /// Counts one syllable per onset–nucleus–coda pass until the index reaches the end. An
        /// empty word gives 0, and the out list stays null unless retSyllables is set. For example,
        /// "pingüino" gives pin, güi, no, which is 3.
        /// </summary>
        public int CountSyllables(string word, bool retSyllables, bool printHyphenation, out List<string> syllables)
        {
            syllables = null;
            if (retSyllables)
            {
                syllables = new List<string>();
            }
            int wordLength = word.Length;
            int numSyllables = 0;
            int index = 0;
            while (index < wordLength)
            {
                int prevIndex = index;
                numSyllables++;
                index = GetSyllableOnsetPosition(word, index);
                index = GetSyllableNucleusPosition(word, index);
                index = GetSyllableCodaPosition(word, index);
                if (retSyllables)
                {
                    int endPos = index;
                    // Each substring runs from where this pass started to where the coda stopped,
                    // so the collected syllables join back into the word.
                    string syllable = word.Substring(prevIndex, endPos - prevIndex);
                    syllables.Add(syllable);
                }
            }

            // The console line (word, count, hyphenated syllables, separated by tabs) is written
            // only when the syllable list was also requested.
            if (retSyllables && printHyphenation)
            {
                Console.WriteLine(word + "\t" + numSyllables.ToString() + "\t" + String.Join("-", syllables));
            }
            return numSyllables;
        }

        /// <summary>
        /// Returns the index of the first vowel or lowercase y at or after pos. A u after q is
        /// treated as silent and skipped, as is a u after g when e, é, i or í follows, and a ü
        /// after g. So "guerra" gets the onset "gu" and the second syllable of "pingüino" gets
        /// "gü".
        /// </summary>
        private static int GetSyllableOnsetPosition(string word, int pos)
        {
            int wordLength = word.Length;
            // Starts as a vowel, so a word that begins with u, such as "uno", never matches the q
            // or g checks.
            char prev_c = 'a';
            while (pos < wordLength && IsConsonant(word[pos]) && word[pos] != 'y')
            {
                prev_c = word[pos];
                pos++;
            }

            // The u or ü must not be the last character, so a final "qu" or "gu" keeps its u as
            // the nucleus.
            if (pos < wordLength - 1)
            {
                if (word[pos] == 'u')
                {
                    if (prev_c == 'q')
                    {
                        pos++;
                    }
                    else if (prev_c == 'g')
                    {
                        char nextChar = word[pos + 1];
                        if (nextChar == 'e' || nextChar == 'é' || nextChar == 'i' || nextChar == 'í')
                        {
                            pos++;
                        }
                    }
                }
                else if (word[pos] == 'ü' || word[pos] == 'Ü')
                {
                    if (prev_c == 'g')
                    {
                        pos++;
                    }
                }
            }
            return pos;
        }

        /// <summary>
        /// Returns the index after the syllable's vowel group. The first vowel is graded: open a, e
        /// or o (plain or accented) is class 0, plain i or u is class 2, and accented i or u or ü
        /// is class 1. Class 1 ends the nucleus at once, so "día" splits into dí-a. An h between
        /// vowels is consumed for now and given back if a hiatus moves the next vowel into a new
        /// syllable.
        /// </summary>
        private static int GetSyllableNucleusPosition(string word, int pos)
        {
            int wordLength = word.Length;
            int nucleus_class = 0;
            if (pos >= wordLength)
            {
                return pos;
            }
            // A lowercase y left by the onset is consumed first, as in "ya", which stays one
            // syllable.
            if (word[pos] == 'y')
            {
                pos++;
            }
            if (pos < wordLength)
            {
                char c = word[pos];
                switch (c)
                {
                    case 'A':
                    case 'a':
                    case 'E':
                    case 'e':
                    case 'O':
                    case 'o':
                    case 'À':
                    case 'à':
                    case 'Á':
                    case 'á':
                    case 'È':
                    case 'è':
                    case 'É':
                    case 'é':
                    case 'Ò':
                    case 'ò':
                    case 'Ó':
                    case 'ó':
                        nucleus_class = 0;
                        pos++;
                        break;

                    case 'I':
                    case 'i':
                    case 'U':
                    case 'u':
                        nucleus_class = 2;
                        pos++;
                        break;

                    case 'Ì':
                    case 'ì':
                    case 'Í':
                    case 'í':
                    case 'Ù':
                    case 'ù':
                    case 'Ú':
                    case 'ú':
                    case 'Ü':
                    case 'ü':
                        nucleus_class = 1;
                        pos++;
                        return pos;
                }
            }
            bool opt_h = false;
            if (pos < wordLength && word[pos] == 'h')
            {
                pos++;
                opt_h = true;
            }
            if (pos < wordLength)
            {
                char c = word[pos];
                switch (c)
                {
                    case 'A':
                    case 'a':
                    case 'E':
                    case 'e':
                    case 'O':
                    case 'o':
                    case 'À':
                    case 'à':
                    case 'Á':
                    case 'á':
                    case 'È':
                    case 'è':
                    case 'É':
                    case 'é':
                    case 'Ò':
                    case 'ò':
                    case 'Ó':
                    case 'ó':
                        // Two open vowels form a hiatus: "leo" returns after the e, giving le-o.
                        // Any h consumed between them goes back to the next syllable.
                        if (nucleus_class == 0)
                        {
                            if (opt_h)
                            {
                                pos--;
                            }
                            return pos;
                        }
                        else
                        {
                            // A closed vowel followed by an open one is a diphthong, as in "bien".
                            // The break lets the final check take a trailing i or u.
                            pos++;
                        }
                        break;

                    case 'I':
                    case 'i':
                    case 'U':
                    case 'u':
                    case 'Ü':
                    case 'ü':
                        // An i, u or ü followed by another vowel is left to start the next
                        // syllable, stepping back over an h if one was consumed.
                        if (pos < wordLength - 1)
                        {
                            char nextChar = word[pos + 1];
                            if (!IsConsonant(nextChar))
                            {
                                char prevChar = word[pos - 1];
                                if (prevChar == 'h')
                                {
                                    pos--;
                                }
                                return pos;
                            }
                        }

                        // Otherwise the closed vowel joins the nucleus, as the u in "causa"
                        // (cau-sa), unless it repeats the previous letter, so "chiita" splits into
                        // chi-i-ta.
                        if (word[pos] != word[pos - 1])
                        {
                            pos++;
                        }
                        return pos;

                    case 'Ì':
                    case 'ì':
                    case 'Í':
                    case 'í':
                    case 'Ù':
                    case 'ù':
                    case 'Ú':
                    case 'ú':
                        // An accented i or u after a closed vowel joins it, so "huí" stays one
                        // syllable. After an open vowel it forms a hiatus, as in "país" (pa-ís).
                        if (nucleus_class != 0)
                        {
                            pos++;
                        }
                        else
                        {
                            if (opt_h)
                            {
                                pos--;
                            }
                        }
                        return pos;
                }
            }

            // Reached after a closed-plus-open diphthong or when the second switch matched
            // nothing. A trailing lowercase i or u then closes a triphthong, so "guau" is one
            // syllable.
            if (pos < wordLength)
            {
                char c = word[pos];
                if (c == 'i' || c == 'u')
                {
                    pos++;
                    return pos;
                }
            }
            return pos;
        }

        /// <summary>
        /// Returns the index after the consonants that close the syllable and leaves the rest as
        /// the next onset. At a vowel or at the end nothing is taken, and a lone final consonant is
        /// taken. A single consonant before a vowel opens the next syllable, as in ca-sa. Here c_1
        /// is the consonant at pos, c is the next one, and c1 is the one after that.
        /// </summary>
        private static int GetSyllableCodaPosition(string word, int pos)
        {
            int wordLength = word.Length;
            if (pos >= wordLength || !IsConsonant(word[pos]))
            {
                return pos;
            }
            if (pos == wordLength - 1)
            {
                pos++;
                return pos;
            }

            if(!IsConsonant(word[pos + 1]))
            {
                return pos;
            }

            char c_1 = word[pos];
            char c = word[pos + 1];

            if (pos < wordLength - 2)
            {
                char c1 = word[pos + 2];

                if (!IsConsonant(c1))
                {
                    // These cases are two consonants before a vowel. Pairs that can open a
                    // syllable all move to the next syllable: ll, ch, rr, h after anything but s
                    // or r, s/l/r/n/c plus y, and a stop or f plus l or r, as in ha-blar.
                    if (c_1 == 'l' && c == 'l') // ll
                    {
                        return pos;
                    }
                    if (c_1 == 'c' && c == 'h') // ch
                    {
                        return pos;
                    }
                    else if (c_1 == 'r' && c == 'r') // rr
                    {
                        return pos;
                    }
                    else if (c_1 != 's' && c_1 != 'r' && c == 'h') // sh-rh
                    {
                        return pos;
                    }
                    else if (c == 'y') // C+y except sy ly ry ny cy
                    {
                        if (c_1 == 's' || c_1 == 'l' || c_1 == 'r' || c_1 == 'n' || c_1 == 'c')
                        {
                            return pos;
                        }
                        else
                        {
                            pos++; // p.e. new-yor-kino, jersey
                        }
                        return pos;
                    }
                    else if ((c_1 == 'g' || c_1 == 'k' || c_1 == 'b' || c_1 == 'v' || c_1 == 'c' || c_1 == 'p' || c_1 == 'f' || c_1 == 't') && c == 'l')
                    {
                        return pos;
                    }
                    else if ((c_1 == 'd' || c_1 == 't' || c_1 == 'b' || c_1 == 'v' || c_1 == 'c' || c_1 == 'p' || c_1 == 'f' || c_1 == 'g' || c_1 == 'k') && c == 'r')
                    {
                        return pos;
                    }
                    // Every other pair splits between its two consonants, as in car-ta and
                    // jer-sey.
                    pos++;
                    return pos;
                }
                else
                {
                    // These cases are three consonants that end the word. If the middle one is a y
                    // after s, l, r, n or c, nothing is taken. A final y takes only the first
                    // consonant. Otherwise all three close the word.
                    if(pos + 3 == wordLength)
                    {
                        if (c == 'y') // C+y except sy ly ry ny cy
                        {
                            if (c_1 == 's' || c_1 == 'l' || c_1 == 'r' || c_1 == 'n' || c_1 == 'c')
                            {
                                return pos;
                            }
                        }
                        // p.e. constructs
                        if(c1 == 'y')
                        {
                            pos++;
                        }
                        else
                        {
                            pos += 3;
                        }
                        return pos;
                    }
                    if (c == 'y') // C+y except sy ly ry ny cy
                    {
                        if (c_1 == 's' || c_1 == 'l' || c_1 == 'r' || c_1 == 'n' || c_1 == 'c')
                        {
                            return pos;
                        }
                        else
                        {
                            pos++;
                        }
                        return pos;
                    }
                    // Three consonants before more letters: if the last two form one of these
                    // pairs, a consonant plus l or r, ch, or something plus y, only the first
                    // consonant stays, as in hom-bre. Otherwise two stay, as in obs-tan-te.
                    if ((c == 'p' && c1 == 't') || (c == 'c' && c1 == 't') || (c == 'c' && c1 == 'n') || (c == 'p' && c1 == 's') || (c == 'm' && c1 == 'n') ||
                            (c == 'g' && c1 == 'n') || (c == 'f' && c1 == 't') || (c == 'p' && c1 == 'n') || (c == 'c' && c1 == 'z') || (c == 't' && c1 == 's') ||
                            (c == 't' && c1 == 's'))
                    {
                        pos++;
                    }
                    else if (c1 == 'l' || c1 == 'r' || (c == 'c' && c1 == 'h') || c1 == 'y')
                    {
                        pos++;
                    }
                    else
                    {
                        pos += 2;
                    }
                    return pos;
                }
            }
            else
            {
                // These cases are two consonants that end the word. A final y takes nothing, so in
                // "pony" the n and y form their own syllable (po-ny). Any other pair is taken
                // whole, as in "vals".
                if(c == 'y')
                {
                    return pos;
                }
            }

            pos += 2;
            return pos;
        }


        /// <summary>
        /// Returns false only for the listed plain and accented vowels and ü, in either case. Every
        /// other character, including y, Y, digits and punctuation, counts as a consonant.
        /// </summary>
        private static bool IsConsonant(char c)
        {
            switch (c)
            {
                case 'A':
                case 'a':
                case 'E':
                case 'e':
                case 'I':
                case 'i':
                case 'O':
                case 'o':
                case 'U':
                case 'u':
                case 'À':
                case 'à':
                case 'Á':
                case 'á':
                case 'È':
                case 'è':
                case 'É':
                case 'é':
                case 'Ì':
                case 'ì':
                case 'Í':
                case 'í':
                case 'Ò':
                case 'ò':
                case 'Ó':
                case 'ó':
                case 'Ù':
                case 'ù':
                case 'Ú':
                case 'ú':
                case 'Ü':
                case 'ü':
                    return false;
            }
            return true;
        }
    }
}
