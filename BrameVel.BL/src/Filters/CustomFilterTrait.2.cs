/*
 * Applies a custom filter's expression rows to a list of crawled pages and returns those that
 * match. Rows are combined with AND or OR according to the filter, and only Normal and Redirection
 * pages are considered. Progress is reported through PercentageChanged as pages are walked.
 * Another caller can end the walk early with Abort or StopProcessing, which both set flags that
 * are read once per page.
 */
namespace BrameVel.BL.Filters {
    using System;
    using System.Collections.Generic;
    using Spider.DB.Entities;
    using Spider.Holders;

    public class CustomFilterTrait {
        private CustomFilter customFilter;
        private bool aborted;
        private bool processingStopped;

        public CustomFilterTrait(CustomFilter customFilter) {
            this.customFilter = customFilter;
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// Abort takes effect at the top of the next page: the pages matched so far are returned
        /// and no final progress event is raised.
        /// </summary>
        public void Abort() {
            aborted = true;
        }

        public bool Aborted {
            get { return aborted; }
        }

        /// <summary>
        /// Unlike Abort, the page currently being checked is still finished and may be added before
        /// the loop ends; this class never clears either flag.
        /// </summary>
        public void StopProcessing() {
            processingStopped = true;
        }

        public ICollection<CrawledPage> GetFilteredPages(ICollection<CrawledPage> pagesList, PageContentsBuffer buffer = null) {
            var expressionList = customFilter.ExpressionList;
            var and = customFilter.IsAnd;
            var result = new List<CrawledPage>(pagesList.Count);
            var launcher = new ProgressiveLauncher(pagesList.Count);
            foreach (var page in pagesList) {
                if (aborted) {
                    return result;
                }

                var progArgs = launcher.Evaluate();
                if (progArgs != null) {
                    OnPercentageChanged(progArgs);
                }

                // Pages of any other type are left out of the result even when they would satisfy
                // every row.
                if ((page.PageType != EnumPageType.Normal) && (page.PageType != EnumPageType.Redirection)) {
                    continue;
                }

                var pageHolder = new PageHolder() {
                    Page = page,
                    Buffer = buffer
                };

                var atLeastOneSatisfied = false;
                var allSatisfied = true;
                var satisfied = false;
                // With AND the loop stops at the first failing row, while with OR every row is
                // evaluated even after one has passed.
                foreach (var exprRow in expressionList) {
                    satisfied = exprRow.IsSatisfiedBy(pageHolder);
                    atLeastOneSatisfied = atLeastOneSatisfied || satisfied;
                    allSatisfied = allSatisfied && satisfied;
                    if (and && !satisfied) {
                        break;
                    }
                }

                // With an empty expression list, allSatisfied stays true, so AND keeps every
                // eligible page, while OR keeps none.
                if (and) {
                    if (allSatisfied) {
                        result.Add(page);
                    }
                } else {
                    if (atLeastOneSatisfied) {
                        result.Add(page);
                    }
                }

                if (processingStopped) {
                    break;
                }
            }

            // The last progress event is raised only when the whole list was walked, and so ends
            // the progress sequence.
            if (!aborted && !processingStopped) {
                var progArgs = launcher.Evaluate();
                if (progArgs != null) {
                    OnPercentageChanged(progArgs);
                }
            }

            return result;
        }

        protected virtual void OnPercentageChanged(ProgressionEventArgs e) {
            var itemCompleted = PercentageChanged;
            itemCompleted?.Invoke(this, e);
        }
    }
}
