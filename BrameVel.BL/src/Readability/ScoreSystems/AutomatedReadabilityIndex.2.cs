/*
 * Computes the Automated Readability Index from letter, word and sentence counts and, through
 * Decorate, writes it to the item's ARI field.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems
{
    public class AutomatedReadabilityIndex : IScoreSystem
    {
        private int nDigits;

        public AutomatedReadabilityIndex(int nDigits = 1)
        {
            if (nDigits < 0) nDigits = 0;
            if (nDigits > 2) nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Example: 500 letters, 100 words and 5 sentences give 4.71*5 + 0.5*20 - 21.43 =
            // 12.12. The casts make this double division, so zero words or sentences yields
            // infinity or NaN rather than an exception.
            double computed = 4.71 * ((double)textSummary.Letters / (double)textSummary.Words) + 0.5 * ((double)textSummary.Words / (double)textSummary.Sentences) - 21.43;
            // With zero digits the score is rounded up, not to the nearest value, so 12.12 becomes
            // 13, while the default of one digit gives 12.1.
            if (nDigits == 0) return Math.Ceiling(computed);
            else return Math.Round(computed, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.ARI = scored;
            return scored;
        }
    }
}
