/*
 * Computes the Gulpease index, always as a whole number; Decorate stores it as IT_Gulpease.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.IT
{
    // Gulpease
    public class Gulpease : IScoreSystem
    {
        public double Compute(TextSummary textSummary)
        {
            // 5 sentences, 500 letters and 100 words give 89 + (1500 − 5000) / 100 = 54.
            double ret = 89 + ((300.0 * textSummary.Sentences) - (10.0 * textSummary.Letters)) / textSummary.Words;
            return Math.Round(ret, 0);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.IT_Gulpease = ret;
            return ret;
        }
    }
}
