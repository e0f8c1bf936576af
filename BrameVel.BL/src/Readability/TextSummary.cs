/*
 * Counts letters, words, sentences, syllables and words of three or more syllables in plain text,
 * in one pass over the characters. Parse lowercases each character and collects word characters
 * into a buffer. Any other character closes the word, and the buffer then goes to the language's
 * syllable counter. A dot ends a sentence or stays inside a word, depending on the next character
 * and the language's abbreviation checker. The last word and an unterminated last sentence are
 * added after the scan.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Globalization;
using System.Linq;
using BrameVel.BL.Readability.Abbreviations;

namespace BrameVel.BL.Readability
{
    public class TextSummary
    {
        /// <summary>
        /// Line breaks count as sentence ends just like . : ; ! ?, so every line that holds word
        /// characters is at least one sentence.
        /// </summary>
        private static char[] sentenceSeparators = new char[] { '\n', '\r', '.', ':', ';', '!', '?' };

        public int Syllables { get; set; }

        public int Words { get; set; }
        
        public int Sentences { get; set; }
        
        public int Letters { get; set; }

        /// <summary>
        /// Words whose syllable count from the language's counter is at least 3.
        /// </summary>
        public int ComplexWords3Syllables { get; set; }

        /// <summary>
        /// Null or empty text gives all counts zero. The handler supplies both the syllable counter
        /// and the abbreviation checker. When trace is true, each word and sentence break is
        /// written to the console.
        /// </summary>
        public static TextSummary Parse(string plainText, LanguageHandler languageHandler, bool trace = false)
        {
            if (String.IsNullOrEmpty(plainText))
                return new TextSummary();

            BrameVel.BL.Readability.SyllableCounters.ISyllablesCounter syllablesCounter = (languageHandler as LanguageHandler).SyllablesCounter;
            IAbbreviationChecker abbreviationChecker = (languageHandler as LanguageHandler).AbbreviationChecker;

            int letters = 0;
            int words = 0;
            int sentences = 0;
            int syllables = 0;
            int complexWords = 0;
            bool wordState = false;
            // True right after a sentence was closed and until the next word character; at the end
            // it decides whether a trailing unterminated sentence is added.
            bool startedSentence = false;
            // Set once a dot inside the current word is followed by a word character, and kept
            // until the word closes, so a later dot in that word, such as the second dot of
            // "e.g.", doesn't end a sentence either.
            bool doubleDot = false;
            // Word characters since the last closed sentence; it keeps runs like "..." or blank
            // lines from counting empty sentences.
            int sentenceLength = 0;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < plainText.Length; i++)
            {
                // Because of this lowercasing, the buffer, the abbreviation checker and the
                // syllable counter all see lowercase text.
                char c = char.ToLowerInvariant(plainText[i]);

                bool sentenceSeparator = sentenceSeparators.Contains<char>(c);
                if (c == '.')
                {
                    // A dot followed directly by a word character stays in the word: "3.14"
                    // becomes one word with 3 letters, since dots are word characters but not
                    // letters.
                    if (i + 1 < plainText.Length)
                    {
                        char nextChar = char.ToLowerInvariant(plainText[i + 1]);
                        if (nextChar != '.')
                            if (IsWordChar(nextChar))
                                doubleDot = true;
                    }
                    if (doubleDot)
                        sentenceSeparator = false;
                    if (!doubleDot)
                        if (languageHandler.AbbreviationChecker.IsAbbreviation(sb.ToString() + "."))
                            sentenceSeparator = false;
                }

                if (sentenceSeparator)
                {
                    // Only the first of several consecutive separators closes a sentence, since
                    // sentenceLength is then zero.
                    if (sentenceLength != 0)
                    {
                        sentences++;
                        sentenceLength = 0;
                        startedSentence = true;
                    }
                    if (wordState)
                    {
                        wordState = false;
                        // A one-character buffer that isn't a letter or digit, such as a lone "-",
                        // isn't counted as a word.
                        if (sb.Length != 1 || char.IsLetterOrDigit(sb[0]))
                        {
                            words++;
                            if (trace)
                                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Word {0}: {1}", words, sb.ToString()));
                        }
                        doubleDot = false;
                        int wCount = syllablesCounter.Count(sb);
                        syllables += wCount;
                        if (wCount >= 3)
                        {
                            complexWords++;
                        }
                        sb.Clear();

                        if (trace)
                        {
                            Console.WriteLine();
                            Console.WriteLine("[SENTENCE SEPARATOR]");
                            Console.WriteLine();
                        }
                    }
                    continue;
                }
                else if (IsWordChar(c))
                {
                    wordState = true;

                    if (char.IsLetterOrDigit(c))
                    {
                        letters++;
                    }

                    sentenceLength++;

                    sb.Append(c);

                    startedSentence = false;
                }
                else if (wordState)
                {
                    // Any other character (a space, comma or quote) closes the word the same way a
                    // separator does, but doesn't end the sentence.
                    wordState = false;

                    if (sb.Length != 1 || char.IsLetterOrDigit(sb[0]))
                    {
                        words++;
                        if (trace)
                            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Word {0}: {1}", words, sb.ToString()));
                    }

                    doubleDot = false;
                    int wCount = syllablesCounter.Count(sb);
                    syllables += wCount;
                    if (wCount >= 3)
                    {
                        complexWords++;
                    }
                    sb.Clear();
                }
            }

            if (wordState)
            { //if stream ends with word
                // The last word's syllables are counted here, but words isn't incremented; the
                // adjustment below adds it.
                int wCount = syllablesCounter.Count(sb);
                syllables += wCount;
                if (wCount >= 3)
                {
                    complexWords++;
                }

                if (trace)
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Word {0}: {1}", words, sb.ToString()));
            }

            // Together the two steps add 1 to words only if the text has letters and ends inside a
            // word, making up for the last word. Otherwise words is unchanged.
            if (letters != 0 && !wordState)
                words = words - 1;
            if (letters != 0)
                words = words + 1;

            // Adds a last sentence with no terminator. For "Hi. Bye" the '.' closes one, "bye"
            // clears startedSentence, giving 2. "Hi there." stays 1.
            if (letters != 0 && !startedSentence)
                sentences += 1;

            TextSummary summary = new TextSummary()
            {
                Letters = letters,
                Words = words,
                Sentences = sentences,
                Syllables = syllables,
                ComplexWords3Syllables = complexWords,
            };

            return summary;
        }

        /// <summary>
        /// Dots are word characters so that dots kept from ending a sentence stay in the word. '_'
        /// and '-' join parts, so "well-known" is one word.
        /// </summary>
        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.';
        }
    }
}
