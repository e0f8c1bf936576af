/*
 * Computes an Italian Flesch-style ease score from words per sentence and syllables per word,
 * rounded to whole numbers by default; Decorate stores it as IT_FleschVaccaFranchina1986.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.IT
{
    // https://en.wikipedia.org/wiki/Flesch%E2%80%93Vacca_readability_index
    // https://web.archive.org/web/20081011022802/http://www.comune.torino.it/guidartsp/indice.php?it=1239#mozTocId549817

    public class FleschVaccaFranchina1986 : IScoreSystem
    {
        private int nDigits;

        public FleschVaccaFranchina1986(int nDigits = 0)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 100 words, 5 sentences and 180 syllables give 217 − 26 − 108 = 83. Zero sentences or
            // zero words give an infinite or NaN score.
            double ret =
            217.0 - 1.3 * (textSummary.Words / (double)textSummary.Sentences) - 60.0 * (textSummary.Syllables / (double)textSummary.Words);

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.IT_FleschVaccaFranchina1986 = ret;
            return ret;
        }
    }
}
