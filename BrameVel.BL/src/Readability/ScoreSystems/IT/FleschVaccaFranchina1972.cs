/*
 * Computes an Italian Flesch-style ease score with fixed weights and no digits setting, always
 * rounded to a whole number; Decorate stores it as IT_FleschVaccaFranchina1972.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.IT
{
    // Flesch-Vaca readability index https://en.wikipedia.org/wiki/Flesch%E2%80%93Vacca_readability_index
    // Flesch-Vaca in Italian (not gulped) https://web.archive.org/web/20081011022802/http://www.comune.torino.it/guidartsp/indice.php?it=1239#mozTocId549817

    public class FleschVaccaFranchina1972 : IScoreSystem
    {
        public double Compute(TextSummary textSummary)
        {
            // 100 words, 5 sentences and 180 syllables give 206 − 20 − 117 = 69.
            double ret =
                206.0 - (textSummary.Words / (double)textSummary.Sentences) - 65.0 * (textSummary.Syllables / (double)textSummary.Words);

            return Math.Round(ret,0);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.IT_FleschVaccaFranchina1972 = ret;
            return ret;
        }
    }
}
