/*
 * Describes one report of a suggestions form: the enum value that names it, its tab page (tagged
 * with that value so the tab maps back to its report), its alert level and the pages it found,
 * either as a list (shown in a page grid) or as pages grouped by a shared value (shown in a
 * suggestion tree). Callers set the grid or tree, texts, histogram and criteria, then pass the
 * whole list to GetSummaryList, which fills each grid or tree and returns one summary row per
 * report, in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Helpers
{
    public class RepDescr<TEnum> where TEnum : struct, IComparable, IConvertible, IFormattable
    {
        /// <summary>
        /// The list holds CrawledPage items for a SuggGridP report or CrawledPageCounter items for
        /// a SuggGrid report; a tree report passes null and the grouped pages in dicMisspelled.
        /// </summary>
        public RepDescr(TEnum suggEnum, Func<TEnum, ITabPageAdapter> tabRetriever, EnumAlertLevel alertLevel,
                        IList list, Dictionary<string, List<CrawledPage>> dicMisspelled = null)
        {
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("TEnum must be an enumerated type");
            this.SuggEnum = suggEnum;
            this.TabPage = tabRetriever(suggEnum);
            this.TabPage.Tag = suggEnum;
            this.AlertLevel = alertLevel;
            this.List = list;
            this.Dic = dicMisspelled;
        }

        public TEnum SuggEnum { get; private set; }

        public ITabPageAdapter TabPage { get; private set; }

        public EnumAlertLevel AlertLevel { get; private set; }

        public IList List { get; private set; }

        public Dictionary<string, List<CrawledPage>> Dic { get; private set; }

        /// <summary>
        /// Description shown above a grid; the tab's text when not set.
        /// </summary>
        public string Text { get; set; }

        public HistoBucketCollection<CrawledPage> HistoBucket { get; set; }

        public Func<string> HistoBucketTitle { get; set; }

        public SuggestionGridPController SuggGridP { get; set; }

        public SuggestionGridController SuggGrid { get; set; }

        public SuggestionTreeController SuggTree { get; set; }

        /// <summary>
        /// Mask and limit of a SuggGrid report's criteria caption.
        /// </summary>
        public string CriteriaText { get; set; }

        public int CriteriaLimit { get; set; }

        /// <summary>
        /// Header of the count column of a SuggGrid report.
        /// </summary>
        public Func<string> CountName { get; set; }

        /// <summary>
        /// Header of the shared-value column of a SuggTree report.
        /// </summary>
        public Func<string> DupValueName { get; set; }

        /// <summary>
        /// Binds each report's pages to its grid or tree and builds its summary row: the count is
        /// the number of listed pages, or for a tree the pages in all its groups, out of
        /// validPages. totItems is the page total handed on to the tabular view.
        /// </summary>
        public static List<ISuggestionSummaryItem> GetSummaryList(List<RepDescr<TEnum>> reports, int validPages, int totItems,
                                                                  CrawlingSession crawlSession, ISuggestionSummaryItemBuilder builder)
        {
            List<ISuggestionSummaryItem> summary = new List<ISuggestionSummaryItem>();
            foreach (RepDescr<TEnum> d in reports)
            {
                RepDescr<TEnum> rep = d;
                int count = 0;
                if (rep.SuggTree != null && rep.Dic != null)
                {
                    rep.SuggTree.SetDictionary(rep.DupValueName, rep.Dic, () => rep.TabPage.Text, validPages, crawlSession, totItems);
                    count = rep.SuggTree.AffectedPages;
                }
                else if (rep.List != null)
                {
                    count = rep.List.Count;
                }

                ISuggestionSummaryItem item = builder.Create(rep.TabPage, count, validPages, rep.AlertLevel);
                summary.Add(item);

                string text = rep.Text ?? rep.TabPage.Text;
                if (rep.SuggGridP != null && rep.List != null)
                {
                    rep.SuggGridP.SetList((List<CrawledPage>)rep.List, item, text, crawlSession, totItems);
                }
                if (rep.SuggGrid != null && rep.List != null)
                {
                    if (rep.CountName != null)
                        rep.SuggGrid.CountName = rep.CountName;
                    rep.SuggGrid.SetList((List<CrawledPageCounter>)rep.List, item, text, crawlSession, totItems);
                    if (rep.CriteriaText != null)
                        rep.SuggGrid.SetCriteriaFields(rep.CriteriaText, rep.CriteriaLimit);
                }
            }
            return summary;
        }
    }
}
