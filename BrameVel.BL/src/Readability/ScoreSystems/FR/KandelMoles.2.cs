using System;

namespace BrameVel.BL.Readability.ScoreSystems.FR
{
	///-------------------------------------------------------------------
	/// <summary>
	/// Implemented according to the Indice de Flesch, traduction et adaptation de l'auteur de "Jean Kandel & Abraham Moles, Application de l'Indice de Lisibilité de Rudolph Flesch au Français. Cahiers Etudes de Radio-Télévision (Paris), Juillet-Septembre 1958, pp. 52–60"
	/// http://fr.wikipedia.org/wiki/Lisibilité_d'un_texte#Formule_de_Flesch_en_fran.C3.A7ais
	/// </summary>
	///-------------------------------------------------------------------
	public class KandelMoles : IScoreSystem
	{
		private int nDigits;

		public KandelMoles(int nDigits = 0)
		{
			if (nDigits < 0) nDigits = 0;
			if (nDigits > 2) nDigits = 2;
			this.nDigits = nDigits;
		}

		/// <summary>
		/// Both ratios divide in double, so zero sentences or words produces infinity or NaN, never
		/// an exception.
		/// </summary>
		public double Compute(TextSummary textSummary)
		{
			// Example: 100 words, 5 sentences, 150 syllables gives 207 - 20.3 - 110.4 = 76.3,
			// rounded to 76 at zero digits.
			var value = 207 - 1.015 * (textSummary.Words / (double)textSummary.Sentences) - 73.6 * (textSummary.Syllables / (double)textSummary.Words);
			return Math.Round(value, nDigits);
		}

		public double Decorate(ReadabilityItem item, TextSummary summary)
		{
			var value = this.Compute(summary);
			item.FR_KandelMoles = value;
			return value;
		}
	}
}
