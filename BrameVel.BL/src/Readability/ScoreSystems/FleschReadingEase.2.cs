/*
 * Computes the Flesch Reading Ease score, rounded to a whole number by default, and stores it in
 * EN_FleschReadingEase through Decorate. Longer sentences and more syllables per word lower the
 * score.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems
{
    /// <summary>
    /// English Language Exclusive.
    /// </summary>
    public class FleschReadingEase : IScoreSystem
    {
        private int nDigits;

        public FleschReadingEase(int nDigits = 0)
        {
            if (nDigits < 0) nDigits = 0;
            if (nDigits > 2) nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Example: 100 words, 5 sentences and 150 syllables give 206.835 - 1.015*20 - 84.6*1.5
            // = 59.635, returned as 60.
            double computed = 206.835 - 1.015 * ((double)textSummary.Words / (double)textSummary.Sentences) - 84.6 * ((double)textSummary.Syllables / (double)textSummary.Words);
            return Math.Round(computed, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.EN_FleschReadingEase = scored;
            return scored;
        }
    }
}
