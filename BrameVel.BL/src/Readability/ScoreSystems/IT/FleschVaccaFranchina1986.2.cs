/*
 * Computes an Italian Flesch variant with weights 1.3 and 60, rounded to 0 to 2 decimals (a whole
 * number by default), and stores it in IT_FleschVaccaFranchina1986 through Decorate.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems.IT
{
    public class FleschVaccaFranchina1986 : IScoreSystem
    {
        private int nDigits;

        public FleschVaccaFranchina1986(int nDigits = 0)
        {
            if (nDigits < 0) nDigits = 0;
            if (nDigits > 2) nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // Example: 100 words, 5 sentences and 200 syllables give 217 - 1.3*20 - 60*2 = 71.
            double computed = 217 - 1.3 * ((double)textSummary.Words / (double)textSummary.Sentences) - 60 * ((double)textSummary.Syllables / (double)textSummary.Words);
            return Math.Round(computed, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.IT_FleschVaccaFranchina1986 = scored;
            return scored;
        }
    }
}
