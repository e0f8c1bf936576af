/*
 * Computes the Coleman-Liau index from letters and sentences per 100 words, rounded to nDigits;
 * Decorate stores it on the item as CLI.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    // Coleman Liau
    public class ColemanLiauIndex: IScoreSystem
    {
        private int nDigits;

        public ColemanLiauIndex(int nDigits = 1)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Letters per 100 words are rounded to a whole number and sentences per 100 words to
            // two decimals before weighting: 450 letters, 5 sentences and 100 words give 26.46 −
            // 1.48 − 15.8 = 9.18.
            double ret =
                0.0588 * Math.Round((double)(100 * textSummary.Letters) / textSummary.Words, 0) 
                    - 0.296 * Math.Round((double)(100 * textSummary.Sentences) / textSummary.Words, 2) - 15.8;

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.CLI = ret;
            return ret;
        }
    }
}
