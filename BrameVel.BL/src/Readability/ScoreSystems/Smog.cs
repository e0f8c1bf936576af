/*
 * Computes the SMOG grade from ComplexWords3Syllables per sentence, scaled to 30 sentences;
 * Decorate stores it as Smog.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    public class Smog : IScoreSystem
    {
        private readonly int nDigits;

        public Smog(int nDigits = 1)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 10 complex words in 5 sentences give 1.043 × √60 + 3.1291 ≈ 11.2 at the default of
            // one digit.
            double ret = 1.043 * Math.Sqrt(30.0 * (textSummary.ComplexWords3Syllables / (double)textSummary.Sentences)) + 3.1291;
            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.Smog = ret;
            return ret;
        }
    }
}
