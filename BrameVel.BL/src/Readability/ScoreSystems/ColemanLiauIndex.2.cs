/*
 * Computes the Coleman–Liau index from letters and sentences per 100 words and, through Decorate,
 * stores it in the item's CLI field.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems
{
    public class ColemanLiauIndex : IScoreSystem
    {
        private int nDigits;

        public ColemanLiauIndex(int nDigits = 1)
        {
            if (nDigits < 0) nDigits = 0;
            if (nDigits > 2) nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Letters per 100 words are rounded to a whole number and sentences per 100 words to
            // two decimals before weighting. For 500 letters, 5 sentences and 100 words this gives
            // 0.0588*500 - 0.296*5 - 15.8 = 12.12.
            double computed = 0.0588 * Math.Round((double)(100 * textSummary.Letters) / (double)textSummary.Words) - 0.296 * Math.Round((double)(100 * textSummary.Sentences) / (double)textSummary.Words, 2) - 15.8;
            return Math.Round(computed, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.CLI = scored;
            return scored;
        }
    }
}
