/*
 * Counts, and can also return, the syllables of a Spanish word. CountSyllables moves one index
 * through the word, and each pass starts a new syllable. It hands the index to the onset, nucleus
 * and coda helpers in turn; each returns where its part ends, so the next syllable starts where
 * the coda stops. All three helpers use IsConsonant for letter classes. Rules about specific
 * consonants compare lowercase letters only, while vowels are recognised in both cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.Readability.SyllableCounters.ES
{
    // --------------------------------------------------
    // The source of this algorithm is http://en.wikipedia.org/wiki/Razón_legible
    // and http://www.wikilengua.org/index.php/Dividir_en_s%C3%ADlabas
    // and http://es.wikipedia.org/wiki/Anexo:Número_de_sílabas_en_español
    //
    public class SyllabilizerES
    {
        /// <summary>
        /// Returns the syllable count. The syllables list is filled in order only when retSyllables
        /// is set and is null otherwise. With printHyphenation also set, the word, the count and
        /// the hyphenated form are written to the console, for example puerta, 2, puer-ta. An empty
        /// word gives 0.
        /// </summary>
        public  int CountSyllables(string word, bool retSyllables, bool printHyphenation, out List<string> syllables)
        {
            syllables = null;

            if (retSyllables)
                syllables = new List<string>();

            int wordlen = word.Length;
            int syllableCount = 0;
            int i = 0;

            while (i < wordlen)
            {
                // sStart keeps where this syllable begins, so its span can be cut out once the
                // coda is known.
                int sStart = i;
                syllableCount++;

		        // Identify syllable onset
                i = GetSyllableOnsetPosition(word, i);

		        // Identify syllable nucleus
                i = GetSyllableNucleusPosition(word, i);

		        // Identify syllable coda
                i = GetSyllableCodaPosition(word, i);

                if (retSyllables)
                {
                    int sEnd = i;
                    string syllable = word.Substring(sStart, sEnd - sStart);
                    syllables.Add(syllable);
                }
            }
       
            if (retSyllables && printHyphenation)
            {  
                Console.WriteLine(word + "\t" + syllableCount.ToString() + "\t" + string.Join("-",syllables) );
            }

            return syllableCount;
        }

        /// <summary>
        /// Skips the opening consonants, stopping at a vowel or at 'y', which the nucleus handles.
        /// When another letter follows, a 'u' after 'q', a 'u' after 'g' before e, é, i or í, and a
        /// 'ü' after 'g' are taken into the onset, so 'queso' has onset 'qu' and nucleus 'e'.
        /// </summary>
        static int GetSyllableOnsetPosition(string word, int pos)
        {
            int wordlen = word.Length;
            // Starts as a vowel, so the u rules cannot fire when the syllable has no onset
            // consonant.
            char previousConsonant = 'a';
            while (pos < wordlen && IsConsonant(word[pos]) && !(word[pos] == 'y'))
            {
                previousConsonant = word[pos];
                pos++;
            }
            if (pos < wordlen - 1)
            {
                char u = word[pos];
                if (u == 'u')
                {
                    if (previousConsonant == 'q')
                        pos++;
                    else if (previousConsonant == 'g' && (
                        word[pos + 1] == 'e' || word[pos + 1] == 'é' ||
                        word[pos + 1] == 'i' || word[pos + 1] == 'í'
                        ))
                        pos++;
                }
                else if ((u == 'ü' || u == 'Ü') && previousConsonant == 'g')
                {
                    pos++;
                }
            }
            return pos;
        }

        /// <summary>
        /// Advances over an optional leading 'y', a first vowel, an optional 'h' and at most one
        /// vowel joined to the first. vowelType marks the first vowel: 0 for a, e or o with or
        /// without accent, 1 for an accented i or u or a ü, which ends the nucleus at once, and 2
        /// for a plain i or u.
        /// </summary>
        static int GetSyllableNucleusPosition(string word, int pos)
        {
            int wordlen = word.Length;
            int vowelType = 0;
            if (!(pos < wordlen))
                return pos;

            if (word[pos] == 'y')
                pos++;

            bool skipPreH;

            if (pos < wordlen)
            {
                char ch = word[pos];
                switch (ch)
                {
                    case 'à':
                    case 'á':
                    case 'è':
                    case 'é':
                    case 'ò':
                    case 'ó':
                    case 'À':
                    case 'Á':
                    case 'È':
                    case 'É':
                    case 'Ò':
                    case 'Ó':
                        vowelType = 0;
                        pos++;
                        break;

                    case 'a':
                    case 'e':
                    case 'o':
                    case 'A':
                    case 'E':
                    case 'O':
                        vowelType = 0;
                        pos++;
                        break;

                    case 'ì':
                    case 'í':
                    case 'ù':
                    case 'ú':
                    case 'ü':
                    case 'Ì':
                    case 'Í':
                    case 'Ù':
                    case 'Ú':
                    case 'Ü':
                        // 'río' therefore splits as 'rí' and 'o'.
                        vowelType = 1;
                        pos++;
                        return pos;

                    case 'i':
                    case 'u':
                    case 'I':
                    case 'U':
                        vowelType = 2;
                        pos++;
                        break;
                }
            }

            // An 'h' between vowels is passed over provisionally; when the following vowel starts
            // a new syllable, pos steps back so the 'h' opens it.
            skipPreH = false;
            if (pos < wordlen)
            {
                if (word[pos] == 'h')
                {
                    pos++;
                    skipPreH = true;
                }
            }

            if (pos < wordlen)
            {
                char ch = word[pos];
                switch (ch)
                {
                    case 'à':
                    case 'á':
                    case 'è':
                    case 'é':
                    case 'ò':
                    case 'ó':
                    case 'À':
                    case 'Á':
                    case 'È':
                    case 'É':
                    case 'Ò':
                    case 'Ó':
                        // Two strong vowels never share a nucleus: 'leer' gives 'le' and 'er'.
                        if (vowelType == 0)
                        {
                            if (skipPreH)
                            {
                                pos--;
                            }
                            return pos;
                        }
                        // After i or u a strong vowel joins the nucleus, as 'ue' does in 'puerta'.
                        pos++;
                        break;

                    case 'a':
                    case 'e':
                    case 'o':
                    case 'A':
                    case 'E':
                    case 'O':
                        if (vowelType == 0)
                        {
                            if (skipPreH)
                            {
                                pos--;
                            }
                            return pos;
                        }
                        pos++;
                        break;

                    case 'ì':
                    case 'í':
                    case 'ù':
                    case 'ú':
                    case 'Ì':
                    case 'Í':
                    case 'Ù':
                    case 'Ú':
                        // An accented i or u joins after a plain i or u, but starts the next
                        // syllable after a strong vowel.
                        if (vowelType != 0)
                        {
                            pos++;
                        }
                        else if (skipPreH)
                        {
                            pos--;
                        }

                        return pos;

                    case 'i':
                    case 'u':
                    case 'I':
                    case 'U':
                    case 'ü':
                    case 'Ü':
                        // A plain i, u or ü followed by another vowel is left to open the next
                        // syllable, stepping back over a preceding 'h'.
                        if (pos < wordlen - 1)
                        {
                            char p = word[pos + 1];
                            if (!IsConsonant(p))
                            {
                                char previousChar = word[pos - 1];
                                if (previousChar == 'h')
                                    pos--;
                                return pos;
                            }
                        }
                        // Otherwise it joins, unless it repeats the previous letter, so a doubled
                        // i or u is split.
                        if (word[pos] != word[pos - 1])
                            pos++;  
                        return pos;
                }
            }

            if (pos < wordlen)
            {
                char ch = word[pos];
                if (ch == 'i' || ch == 'u')
                {
                    pos++;
                    return pos;
                }
            }
            return pos;
        }

        /// <summary>
        /// Decides how many consonants after the nucleus belong to this syllable; the rest open the
        /// next one. A consonant before a vowel moves on, and a consonant that ends the word stays.
        /// </summary>
        static int GetSyllableCodaPosition(string word, int pos)
        {
            int wordlen = word.Length;
            if (pos >= wordlen || !IsConsonant(word[pos]))
                return pos;

            if (pos == wordlen - 1)
            {
                pos++;
                return pos;
            }
            if (!IsConsonant(word[pos + 1]))
                return pos;

            char c = word[pos];
            char pcur = word[pos + 1];
            if (pos < wordlen - 2)
            {
                char pnext = word[pos + 2];
                // Two consonants before a vowel open the next syllable together when they are ll,
                // ch or rr, a pair ending in h whose first letter is not s or r, g, k, b, v, c, p,
                // f or t before l, or any of these or d before r. Any other pair splits, as 'rt'
                // does in 'puerta'.
                if (!IsConsonant(pnext))
                {
                    if (c == 'l' && pcur == 'l')
                        return pos;
                    if (c == 'c' && pcur == 'h')
                        return pos;
                    if (c == 'r' && pcur == 'r')
                        return pos;
                    if (c != 's' && c != 'r' && pcur == 'h')
                        return pos;

                    // A 'y' after a consonant acts as a vowel: after s, l, r, n or c both letters
                    // move on, and after any other consonant the first letter stays here.
                    if (pcur == 'y')
                    {
                        if (c == 's' || c == 'l' || c == 'r' || c == 'n' || c == 'c')
                            return pos;

                        pos++;
                        return pos;
                    }
                    if ((c == 'g' || c == 'k' || c == 'b' || c == 'v' || c == 'c' || c == 'p' || c == 'f' || c == 't') && (pcur == 'l'))
                    {
                        return pos;
                    }
                    if ((c == 'g' || c == 'k' || c == 'd' || c == 't' || c == 'b' || c == 'v' || c == 'c' || c == 'p' || c == 'f') && (pcur == 'r'))
                    {
                        return pos;
                    }

                    pos++;
                    return pos;
                }
                // Three consonants end the word and normally all stay here. The exceptions are a
                // second letter 'y' after s, l, r, n or c, which sends all three on, and a third
                // letter 'y', which sends the last two on.
                if (pos + 3 == wordlen)
                {
                    if (pcur == 'y')
                    {
                        if (c == 's' || c == 'l' || c == 'r' || c == 'n' || c == 'c')
                            return pos;
                    }
                    if (pnext == 'y')
                    {
                        pos++;
                    }
                    else
                    {
                        pos += 3;
                    }
                    return pos;
                }
                // A 'y' as the second of three consonants follows the same rule as before a vowel.
                if (pcur == 'y')
                {
                    if ((c == 's' || c == 'l' || c == 'r' || c == 'n' || c == 'c'))
                        return pos;

                    pos++;
                    return pos;
                }

                // When one of the listed pairs takes second and third place, it opens the next
                // syllable and only the first consonant stays here.
                if (
                    (pcur == 'p' && pnext == 't') ||
                    (pcur == 'c' && pnext == 't') ||
                    (pcur == 'c' && pnext == 'n') ||
                    (pcur == 'p' && pnext == 's') ||
                    (pcur == 'm' && pnext == 'n') ||
                    (pcur == 'g' && pnext == 'n') ||
                    (pcur == 'f' && pnext == 't') ||
                    (pcur == 'p' && pnext == 'n') ||
                    (pcur == 'c' && pnext == 'z') ||
                    (pcur == 't' && pnext == 's')
                    )
                {
                    pos++;
                    return pos;
                }

                // A third consonant l, r or y, or 'ch' in second and third place, also leaves one
                // consonant, so 'hombre' gives 'hom'; otherwise two consonants stay, as 'ns' does
                // in 'cons-truir'.
                if (pnext == 'l' || pnext == 'r' || (pcur == 'c' && pnext == 'h') || pnext == 'y')
                {
                    pos++;
                }
                else
                    pos += 2;
            }
            else
            {
                // Two consonants end the word: both stay, unless the second is 'y', in which case
                // both form a final syllable with 'y' as its nucleus.
                if (pcur == 'y')
                    return pos;

                pos += 2;
            }

            return pos;
        }

        /// <summary>
        /// Everything outside the vowel list below counts as a consonant, including y, h, digits,
        /// spaces and punctuation.
        /// </summary>
        static bool IsConsonant(char c)
        {
            // http://es.wikipedia.org/wiki/Sílaba#Reglas_para_dividir_una_palabra_en_sílabas_en_español
            switch (c)
            {
                case 'a':
                case 'e':
                case 'i':
                case 'o':
                case 'u':
                case 'à':
                case 'á':
                case 'è':
                case 'é':
                case 'ì':
                case 'í':
                case 'ò':
                case 'ó':
                case 'ù':
                case 'ú':
                case 'ü':
                case 'A':
                case 'E':
                case 'I':
                case 'O':
                case 'U':
                case 'À':
                case 'Á':
                case 'È':
                case 'É':
                case 'Ì':
                case 'Í':
                case 'Ò':
                case 'Ó':
                case 'Ù':
                case 'Ú':
                case 'Ü':
                    return false;
            }
            return true;
        }
    }
}
