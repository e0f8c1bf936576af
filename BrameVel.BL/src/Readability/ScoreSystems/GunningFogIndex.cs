/*
 * Computes the Gunning Fog score from words per sentence and the share of ComplexWords3Syllables,
 * rounded to 0 to 2 decimals. Decorate stores it on the item as Fog.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    // GunningFog https://it.wikipedia.org/wiki/Indice_Gunning-Fog

    public class GunningFogIndex : IScoreSystem
    {
        private readonly int nDigits;

        public GunningFogIndex(int nDigits = 1)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }
        public double Compute(TextSummary textSummary)
        {
            // 100 words, 5 sentences and 10 complex words give 0.4 × (20 + 10) = 12. Zero
            // sentences or zero words give an infinite or NaN score instead of an exception.
            double ret =
                0.4 *
                (
                    textSummary.Words / (double)textSummary.Sentences
                    + 100.0 * (textSummary.ComplexWords3Syllables / (double)textSummary.Words)
                );

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.Fog = ret;
            return ret;
        }
    }
}
