/*
 * Computes the Gulpease index from letters, words and sentences, always rounded to a whole number,
 * and stores it in IT_Gulpease through Decorate.
 */
using System;
using BrameVel.BL.Readability.Main;

namespace BrameVel.BL.Readability.ScoreSystems.IT
{
    /// <summary>
    /// Indice Gulpease, usato per testi in lingua italiana
    /// </summary>
    public class Gulpease : IScoreSystem
    {
        public double Compute(TextSummary textSummary)
        {
            // The d suffixes keep the arithmetic in double. For 500 letters, 100 words and 5
            // sentences this gives 89 + (1500 - 5000)/100 = 54.
            double computed = 89d + (300d * textSummary.Sentences - 10d * textSummary.Letters) / textSummary.Words;
            return Math.Round(computed, 0);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double scored = Compute(summary);
            item.IT_Gulpease = scored;
            return scored;
        }
    }
}
