/*
 * Averages five grade-level scores for one text summary: Flesch-Kincaid, ARI, Coleman-Liau,
 * Gunning Fog and SMOG. Decorate stores the mean on the item as AvgReadLev.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    // "The meaning of the scores" https://web.archive.org/web/20100914045132/http://oregonstate.edu/groups/learning/Readability/Results.aspx
    // "Checking your text's readability" http://oregonstate.edu/groups/learning/Readability/Testing.aspx
    public class AverageReadingLevel : IScoreSystem
    {
        private int nDigits;

        /// <summary>
        /// nDigits is clamped to the range 0 to 2, so -1 becomes 0 and 5 becomes 2.
        /// </summary>
        public AverageReadingLevel(int nDigits = 1)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }
        /// <summary>
        /// Each member rounds its own score to two decimals, so the mean of already rounded values
        /// is rounded again to nDigits; scores of 8, 9, 10, 11 and 12 give 10.
        /// </summary>
        private static IScoreSystem[] gradeScoreSystems = new IScoreSystem[]
        {
            new FleschKincaid(2),
            new AutomatedReadabilityIndex(2),
            new ColemanLiauIndex(2),
            new GunningFogIndex(2),
            new Smog(2),
        };

        public double Compute(TextSummary textSummary)
        {
            double tot = 0;
            foreach (IScoreSystem system in gradeScoreSystems)
                tot += system.Compute(textSummary);

            double ret = tot / gradeScoreSystems.Length;

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary textSummary)
        {
            double ret = Compute(textSummary);
            item.AvgReadLev = ret;
            return ret;
        }
    }
}
