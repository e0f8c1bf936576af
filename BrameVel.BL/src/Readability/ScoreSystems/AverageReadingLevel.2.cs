/*
 * Averages five grade-level scores, computed by shared static instances at 2 digits each, then
 * rounds the mean to the requested digits.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
	public class AverageReadingLevel : IScoreSystem
	{
		/// <summary>
		/// Static, so these instances are shared by every AverageReadingLevel. With grades 8, 9,
		/// 10, 11 and 12, the mean is 50 / 5 = 10.
		/// </summary>
		private static IScoreSystem[] gradeScoreSystems = new IScoreSystem[]{
			new FleschKincaid(2),
			new AutomatedReadabilityIndex(2),
			new ColemanLiauIndex(2),
			new GunningFogIndex(2),
			new Smog(2)
		};

		private int nDigits;

		public AverageReadingLevel(int nDigits = 1)
		{
			// Clamped to 0–2 digits, so -1 becomes 0 and 5 becomes 2.
			if (nDigits < 0) nDigits = 0;
			if (nDigits > 2) nDigits = 2;
			this.nDigits = nDigits;
		}

		public double Compute(TextSummary textSummary)
		{
			double result = 0;

			foreach (var ss in gradeScoreSystems)
				result += ss.Compute(textSummary);

			result /= gradeScoreSystems.Length;

			return Math.Round(result, nDigits);
		}

		public double Decorate(ReadabilityItem item, TextSummary textSummary)
		{
			var value = this.Compute(textSummary);
			item.AvgReadLev = value;
			return value;
		}
	}
}
