/*
 * Carries one analysed page through the readability report: the crawled page, its extracted plain
 * text, its TextSummary, the detected language and one slot per score formula. Url, Title and the
 * Words, Sentences and Letters counts are read live from Page and Summary, so both must be set
 * before those properties are read. Score slots keep their default of 0 unless something assigns
 * them.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Readability
{
    public class ReadabilityItem
    {
        public CrawledPage Page { get; set; }
        public string PlainText { get; set; }
        public string Url { get { return this.Page.GetPageFullUri().ToString(); } }
        public TextSummary Summary { get; set; }
        public string DetectedLanguage { get; set; }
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
        public int Words { get { return this.Summary.Words; } }
        public int Sentences { get { return this.Summary.Sentences; } }
        public int Letters { get { return this.Summary.Letters; } }
        public string Title { get { return this.Page.Title; } }
        public ReadabilityItem()
        {
        }
    }
}
