/*
 * Runs every working expression over each crawled HTML page and lays the matches out as rows for a
 * data grid. Compute filters the pages, evaluates all expressions on one page, then creates one
 * row for each line needed. The first match of every expression shares the first row, and extra
 * matches get rows of their own. Abort and StopProcessing set flags that Compute polls, and
 * progress is reported through PercentageChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.DataExtraction
{
    public class DataExtractor
    {
        #region class DataGridViewSnippetsRowContainer
        /// <summary>
        /// Pairs a grid row with the dictionary of snippets behind it. The same dictionary object
        /// is stored in the row under SnippetsTag, so entries added later can be seen through the
        /// row.
        /// </summary>
        class DataGridViewSnippetsRowContainer
        {
            public DataGridViewSnippetsRowContainer(PageHolder pageHolder)
            {
                Dictionary<string, SnippetDescriptor> dict = new Dictionary<string, SnippetDescriptor>(StringComparer.InvariantCulture);
                DataGridViewSnippetsRow row = CreateRow(pageHolder, dict);
                this.Row = row;
                this.Snippets = dict;
            }

            public DataGridViewSnippetsRow Row { get; private set; }

            public Dictionary<string, SnippetDescriptor> Snippets { get; private set; }

            /// <summary>
            /// Every row starts with the page's Title and Url columns, so rows created for extra
            /// matches of a page repeat them.
            /// </summary>
            static dynamic CreateRow(PageHolder pageHolder, Dictionary<string, SnippetDescriptor> snippets)
            {
                dynamic row = new DataGridViewSnippetsRow(pageHolder.Page);
                row.SetPropertyValue("Title", pageHolder.Page.Title);
                row.SetPropertyValue("Url", pageHolder.Page.Url);
                row.SetPropertyValue(SnippetsTag, snippets);
                return row;
            }
        }
        #endregion class DataGridViewSnippetsRowContainer

        /// <summary>
        /// Column name under which each row keeps its snippet dictionary, apart from the columns
        /// named after expressions.
        /// </summary>
        public const string SnippetsTag = "___Snippets";

        bool aborted;

        bool processingStopped;

        public DataExtractionOptions Options { get; set; }

        public Collection<DataGridViewSnippetsRow> Result { get; set; }

        public void Abort()
        {
            aborted = true;
        }

        public void StopProcessing()
        {
            processingStopped = true;
        }

        /// <summary>
        /// Options.WorkingExpressions must be set before calling. One PageContentsBuffer instance
        /// is handed to every PageHolder.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            var resultRows = new Collection<DataGridViewSnippetsRow>();
            PageContentsBuffer pageContentsBuffer = new PageContentsBuffer(null);
            ProgressiveLauncher progressiveLauncher = new ProgressiveLauncher(pagesList.Count, null);
            foreach (CrawledPage page in pagesList)
            {
                // Abort returns without assigning Result or raising the final progress event, so
                // the previous Result stays.
                if (aborted)
                    return;
                ProgressionEventArgs newPercentage = progressiveLauncher.Evaluate();
                if (newPercentage != null)
                {
                    OnPercentageChanged(newPercentage);
                }
                // Only OK and redirect page types go on. Pages with a redirect status code, a
                // status that is not OK-like or a non-HTML content type are skipped, as are custom
                // error pages, directory listing pages and robots.txt, so none of them produce
                // rows.
                if (page.PageType != EnumPageType.Page && page.PageType != EnumPageType.Unknown)
                {
                    continue;
                }
                if (page.ExplorationReason == EnumExplorationReason.RobotsTxt || page.ExplorationReason == EnumExplorationReason.Sitemap)
                {
                    continue;
                }
                if (page.Path == "/robots.txt")
                {
                    continue;
                }
                if (HttpFetcher.IsRedirect(page.StatusCode))
                {
                    continue;
                }
                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    continue;
                }
                if (!HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    continue;
                }
                PageHolder pageHolder = new PageHolder() { Page = page, Buffer = pageContentsBuffer };

                List<IList<SnippetDescriptor>> snippetLists = new List<IList<SnippetDescriptor>>();
                List<Expression> matchedExpressions = new List<Expression>();
                int maxSnippetNr = 0;
                int totalRowsNr = 0;
                // Starts at 1 for the shared first row and adds one row for each extra match. With
                // A matching 3 nodes, B matching 2 and C matching none, it ends at 1 + 2 + 1 = 4.
                int minRowsNr = 1;
                foreach (Expression expression in this.Options.WorkingExpressions)
                {
                    // Blank expressions are left out of both parallel lists, which keeps
                    // matchedExpressions[i] paired with snippetLists[i].
                    if (string.IsNullOrWhiteSpace(expression.Value))
                        continue;
                    var snippets = expression.SelectSnippets(pageHolder);
                    int snippetNr = snippets.Count;
                    if (maxSnippetNr < snippetNr)
                        maxSnippetNr = snippetNr;
                    totalRowsNr += snippetNr;
                    if (snippetNr > 1)
                        minRowsNr += snippetNr - 1;
                    snippetLists.Add(snippets);
                    matchedExpressions.Add(expression);
                }
                // A stop request here drops the current page but still stores the rows gathered so
                // far as Result.
                if (processingStopped)
                {
                    break;
                }
                // Pages where no expression matched produce no row.
                if (totalRowsNr == 0)
                {
                    continue;
                }
                List<DataGridViewSnippetsRowContainer> csv = new List<DataGridViewSnippetsRowContainer>();
                for (int ri = 0; ri < minRowsNr; ri++)
                {
                    var csrc = new DataGridViewSnippetsRowContainer(pageHolder);
                    csv.Add(csrc);
                    resultRows.Add(csrc.Row);
                }

                int mainRowNr = 0;
                for (int snippetListIndex = 0; snippetListIndex < snippetLists.Count; snippetListIndex++)
                {
                    Expression selectedExpr = matchedExpressions[snippetListIndex];
                    IList<SnippetDescriptor> snippets = snippetLists[snippetListIndex];
                    for (int snippetIndex = 0; snippetIndex < snippets.Count; snippetIndex++)
                    {
                        DataGridViewSnippetsRowContainer csr;
                        // In the example, the first matches of A and B go to row 0, A's second and
                        // third to rows 1 and 2, and B's second to row 3. mainRowNr is shared
                        // across expressions, so extra matches never share a row.
                        if (snippetIndex == 0)
                            csr = csv[0];
                        else
                            csr = csv[++mainRowNr];
                        var snippetDesc = snippets[snippetIndex];
                        // Expressions with the same Name overwrite each other's snippet and cell
                        // in a row.
                        csr.Snippets[selectedExpr.Name] = snippetDesc;

                        DataGridViewSnippetsRow row = csr.Row;
                        row.SetPropertyValue(selectedExpr.Name, snippetDesc.Datum);
                    }
                }
                // Checked after the rows are filled, so the page being stopped on keeps its rows.
                if (processingStopped)
                {
                    break;
                }
            }
            this.Result = resultRows;

            // Gives the progress tracker a last chance to report, after the loop ends or a stop
            // breaks out of it.
            ProgressionEventArgs newPercentageFinal = progressiveLauncher.Evaluate();
            if (newPercentageFinal != null)
            {
                OnPercentageChanged(newPercentageFinal);
            }
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            var handler = PercentageChanged;
            if (handler != null) handler(this, e);
        }
    }
}
