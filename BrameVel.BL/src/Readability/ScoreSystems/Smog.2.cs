/*
 * Computes the SMOG grade from ComplexWords3Syllables per sentence, rounded to 0 to 2 decimals
 * (one by default), and stores it in the item's Smog field through Decorate.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems
{
    public class Smog : IScoreSystem
    {
        private readonly int nDigits;

        public Smog(int nDigits = 1)
        {
            if (nDigits < 0) nDigits = 0;
            if (nDigits > 2) nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Example: 10 such words in 30 sentences give 1.043*sqrt(10) + 3.1291 ≈ 6.427,
            // returned as 6.4. With none, the result is 3.1.
            double computed = 1.043 * Math.Sqrt(30 * ((double)textSummary.ComplexWords3Syllables / (double)textSummary.Sentences)) + 3.1291;
            return Math.Round(computed, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.Smog = scored;
            return scored;
        }
    }
}
