/*
 * Computes an Italian adaptation of the Flesch score and stores it in IT_FleschVaccaFranchina1972
 * through Decorate. Unlike most scorers here, it takes no precision argument.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems.IT
{
    /// <summary>
    /// Adattamento dell'Indice Flesch al testo italiano
    /// </summary>
    public class FleschVaccaFranchina1972 : IScoreSystem
    {
        public double Compute(TextSummary textSummary)
        {
            // Words per sentence carry a weight of 1. For example, 100 words, 5 sentences and 200
            // syllables give 206 - 20 - 130 = 56.
            double computed = 206 - (double)textSummary.Words / (double)textSummary.Sentences - 65 * ((double)textSummary.Syllables / (double)textSummary.Words);
            return Math.Round(computed,0);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.IT_FleschVaccaFranchina1972 = scored;
            return scored;
        }
    }
}
