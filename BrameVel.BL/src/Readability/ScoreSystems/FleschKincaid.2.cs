/*
 * Computes the Flesch–Kincaid grade from words per sentence and syllables per word, rounded to 0
 * to 2 decimals (one by default), and stores it in EN_FleschKincaid through Decorate.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems
{
    /// <summary>
    /// English Language Exclusive.
    /// </summary>
    public class FleschKincaid : IScoreSystem
    {
        private int nDigits;

        public FleschKincaid(int nDigits = 1)
        {
            if (nDigits < 0) nDigits = 0;
            if (nDigits > 2) nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Example: 100 words, 5 sentences and 150 syllables give 0.39*20 + 11.8*1.5 - 15.59 =
            // 9.91, returned as 9.9.
            double computed = 0.39 * ((double)textSummary.Words / (double)textSummary.Sentences) + 11.8 * ((double)textSummary.Syllables / (double)textSummary.Words) - 15.59;
            return Math.Round(computed, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.EN_FleschKincaid = scored;
            return scored;
        }
    }
}
