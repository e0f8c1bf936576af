/*
 * Counts letters, words, sentences, syllables and words of three or more syllables in one
 * left-to-right pass over lowercased text. Letters, digits, '_', '-' and '.' build words. Any
 * other character, or a sentence separator, closes the word and hands it to the language's
 * syllable counter. A dot stays inside the word when a word character follows it, or when the word
 * plus the dot is a known abbreviation. The last open word and an unterminated last sentence are
 * handled after the loop.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using BrameVel.BL.Readability.SyllableCounters;

namespace BrameVel.BL.Readability
{
    /// <summary>
    /// Semplice oggetto che estrapola le informazioni principali da un testo.
    /// </summary>
    public class TextSummary
    {
        public int Syllables { get; set; }
        public int Words { get; set; }
        public int Sentences { get; set; }
        public int Letters { get; set; }
        public int ComplexWords3Syllables { get; set; }
        /// <summary>
        /// Dato il plainText corrispondente all'InnerText di una pagina web, tramite l'analisi della punteggiatura
        /// definisce il conteggio di Sentences, Letters, Words, Syllables e ComplexWords3Syllables
        /// </summary>
        public static TextSummary Parse(string plainText, LanguageHandler languageHandler, bool trace=false)
        {
            // Null or empty text gives an all-zero summary without touching languageHandler.
            if (string.IsNullOrEmpty(plainText))
                return new TextSummary();
            var syllablesCounter = languageHandler.SyllablesCounter;
            var abbreviationChecker = languageHandler.AbbreviationChecker;
            int letters = 0;
            int words = 0;
            int sentences = 0;
            int syllables = 0;
            int complexWords3Syllables = 0;
            // True while a word is being built in sbLetters, and cleared whenever that word is
            // closed.
            bool lettersOrDigitsWerecounted = false;
            // Stays true after a counted separator until the next word character, so spaces after
            // a final "." add no sentence.
            bool lastCharWasASentenceSeparator = false;
            bool wasSplitByTrailingUnderscorePoint = false;
            // Counts word characters since the last counted sentence, so "?!" or "\r\n" count as
            // one sentence.
            int asciiLettersCounter = 0;

            StringBuilder sbLetters = new StringBuilder();
            int i;
            for (i = 0; i < plainText.Length; i++)
            {
                var currCharLetter = Char.ToLowerInvariant(plainText[i]);
                bool isSentenceSeparator = sentenceSeparators.Contains(currCharLetter);
                if (currCharLetter == '.')
                {
                    if (i + 1 < plainText.Length)
                    {
                        var nextCharLetter = Char.ToLowerInvariant(plainText[i + 1]);
                        if (nextCharLetter != '.' && IsWordChar(nextCharLetter))
                        {
                            wasSplitByTrailingUnderscorePoint = true;
                        }
                    }
                    if (wasSplitByTrailingUnderscorePoint)
                        isSentenceSeparator = false;
                    // The abbreviation check receives the lowercased word so far plus the dot.
                    if (!wasSplitByTrailingUnderscorePoint && languageHandler.AbbreviationChecker.IsAbbreviation(sbLetters.ToString() + "."))
                        isSentenceSeparator = false;
                }
                if (isSentenceSeparator)
                {
                    if (asciiLettersCounter != 0)
                    {
                        sentences++;
                        asciiLettersCounter = 0;
                        lastCharWasASentenceSeparator = true;
                    }
                    if (lettersOrDigitsWerecounted)
                    {
                        lettersOrDigitsWerecounted = false;
                        // A lone '-', '_' or '.' is not counted as a word, though its syllables
                        // are still added.
                        if (sbLetters.Length != 1 || Char.IsLetterOrDigit(sbLetters[0]))
                        {
                            words++;
                            if (trace)
                                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Word {0}: {1}", words, sbLetters.ToString()));
                        }
                        wasSplitByTrailingUnderscorePoint = false;
                        var cnt = syllablesCounter.Count(sbLetters);
                        syllables += cnt;
                        if (cnt >= 3)
                            complexWords3Syllables++;
                        sbLetters.Clear();
                        if (trace)
                        {
                            Console.WriteLine();
                            Console.WriteLine("[SENTENCE SEPARATOR]");
                            Console.WriteLine();
                        }
                    }
                }
                else if (IsWordChar(currCharLetter))
                {
                    lettersOrDigitsWerecounted = true;
                    // Letters counts only letters and digits, while asciiLettersCounter and the
                    // word buffer also take '_', '-' and '.'.
                    if (Char.IsLetterOrDigit(currCharLetter))
                    {
                        letters++;
                    }
                    asciiLettersCounter++;
                    sbLetters.Append(currCharLetter);
                    lastCharWasASentenceSeparator = false;
                }
                else
                {
                    if (lettersOrDigitsWerecounted)
                    {
                        lettersOrDigitsWerecounted = false;
                        if (sbLetters.Length != 1 || Char.IsLetterOrDigit(sbLetters[0]))
                        {
                            words++;
                            if (trace)
                                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Word {0}: {1}", words, sbLetters.ToString()));
                        }
                        wasSplitByTrailingUnderscorePoint = false;
                        var cnt = syllablesCounter.Count(sbLetters);
                        syllables += cnt;
                        if (cnt >= 3)
                            complexWords3Syllables++;
                        sbLetters.Clear();
                    }
                }
            }
            // Runs at most once and adds the syllables of a word still open at the end; the word
            // itself is counted below.
            while (lettersOrDigitsWerecounted)
            {
                //ultima parola:
                var cnt = syllablesCounter.Count(sbLetters);
                syllables += cnt;
                if (cnt >= 3)
                    complexWords3Syllables++;

                if (trace)
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Word {0}: {1}", words, sbLetters.ToString()));
                break;
            }
            // These steps raise words by one only when letters exist and a word is still open.
            // "Ciao mondo" closes "ciao" at the space (words 1), leaves "mondo" open, and ends
            // with words 2. No separator came last, so sentences is 1.
            if (letters != 0)
            {
                if (!lettersOrDigitsWerecounted)
                    words--;
            }
            if (letters != 0)
                words++;
            if (letters != 0 && !lastCharWasASentenceSeparator)
                sentences++;

            TextSummary ret = new TextSummary()
            {
                Letters = letters,
                Words = words,
                Sentences = sentences,
                Syllables = syllables,
                ComplexWords3Syllables = complexWords3Syllables
            };
            return ret;
        }

        /// <summary>
        /// A '.' can be taken out of this set, one occurrence at a time, by the dot rules in Parse.
        /// </summary>
        static char[] sentenceSeparators = new char[] { '\n', '\r', '.', ':', ';', '!', '?' };
        private static bool IsWordChar(char c)
        {
            //the dot is considered a word char, because it is used to categorize web sites
            //like the name of other web sites in the text, or to form abbreviations like 'ecc...' , or 'cc'
            return c=='_' || c == '-' || c == '.' || Char.IsLetterOrDigit(c);
        }
    }
}
