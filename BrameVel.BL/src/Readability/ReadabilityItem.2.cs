/*
 * Holds one analysed page: the crawled page, its plain text, the parsed TextSummary and the
 * detected language, plus one score property per score system. Each system's Decorate fills only
 * its own property, so scores for other languages stay 0.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Readability
{
	public class ReadabilityItem
	{
		public CrawledPage Page { get; set; }

		/// <summary>
		/// Url, the counts and Title are read live from Page and Summary, so both must be set
		/// before these getters are read.
		/// </summary>
		public string Url
		{
			get
			{
				return Page.GetPageFullUri().ToString();
			}
		}

		public int Words { get { return Summary.Words; } }
		public int Sentences { get { return Summary.Sentences; } }
		public int Letters { get { return Summary.Letters; } }

		public string Title
		{
			get { return Page.Title; }
		}

		public string PlainText { get; set; }

		public TextSummary Summary { get; set; }

		public string DetectedLanguage { get; set; }

		/// <summary>
		/// These properties are written by Decorate. Any system the language handler did not run
		/// leaves its property at the default 0.
		/// </summary>
		public double EN_FleschReadingEase { get; set; }
		public double EN_FleschKincaid { get; set; }
		public double ARI { get; set; }
		public double CLI { get; set; }
		public double Fog { get; set; }
		public double Smog { get; set; }
		public double AvgReadLev { get; set; }

		public double IT_FleschVaccaFranchina1972 { get; set; }
		public double IT_FleschVaccaFranchina1986 { get; set; }
		public double IT_Gulpease { get; set; }

		public double FR_KandelMoles { get; set; }
		public double FR_Szigriszt { get; set; }

		public double ES_Huerta { get; set; }
		public double ES_Szigriszt { get; set; }
	}
}
