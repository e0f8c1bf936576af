/*
 * Computes the Automated Readability Index from letters per word and words per sentence; Decorate
 * stores it on the item as ARI.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    // ARI https://it.wikipedia.org/wiki/Automated_Readability_Index

    public class AutomatedReadabilityIndex : IScoreSystem
    {
        private int nDigits;

        public AutomatedReadabilityIndex(int nDigits = 1)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 500 letters, 100 words and 5 sentences give 23.55 + 10 − 21.43 = 12.12.
            double ret =
            4.71 * (textSummary.Letters / (double)textSummary.Words)
                + 0.5 * (textSummary.Words / (double)textSummary.Sentences)
                - 21.43;

            // At zero digits the score is rounded up rather than to the nearest value: 12.12
            // becomes 13.
            if( nDigits==0)
                return Math.Ceiling(ret);
            else
                return Math.Round(ret, nDigits); 
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.ARI = ret;
            return ret;
        }
    }
}
