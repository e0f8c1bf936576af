/*
 * Runs the working expressions in Options over crawled HTML pages and collects the matches as grid
 * rows in Result. For each page that passes the filters, Compute lets every expression select its
 * snippets through a PageHolder that shares one content buffer. It then works out how many rows
 * the page needs and spreads the snippets over them. Abort and StopProcessing only set flags that
 * Compute polls between steps, and progress is reported through PercentageChanged.
 */
namespace BrameVel.BL.DataExtraction
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using BrameVel.BL.Filters;
    using BrameVel.BL.Utils;
    using BrameVel.Spider;
    using BrameVel.Spider.DB.Entities;

    public class DataExtractor
    {
        /// <summary>
        /// Property name under which each row stores its dictionary of snippet descriptors, keyed
        /// by expression name.
        /// </summary>
        public const string SnippetsTag = "___Snippets";

        /// <summary>
        /// Set by Abort; Compute returns at the next page without assigning Result or sending the
        /// final progress event.
        /// </summary>
        private bool aborted;

        /// <summary>
        /// Set by StopProcessing; Compute leaves its loop early but still publishes the rows built
        /// so far.
        /// </summary>
        private bool processingStopped;

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        public Collection<DataGridViewSnippetsRow> Result { get; set; }

        /// <summary>
        /// Gets or sets a list of options for the current extractor instance(s).
        /// </summary>
        public DataExtractionOptions Options { get; set; }

        public void Abort()
        {
            aborted = true;
        }

        public void StopProcessing()
        {
            processingStopped = true;
        }

        /// <summary>
        /// Result is replaced only when the loop ends normally or through StopProcessing; an abort
        /// keeps the previous Result.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            Collection<DataGridViewSnippetsRow> rows = new Collection<DataGridViewSnippetsRow>();
            
            // to avoid multiple processing of DOM:
            PageContentsBuffer buffer = new PageContentsBuffer();

            ProgressiveLauncher tasker = new ProgressiveLauncher(pagesList.Count);

            foreach (CrawledPage page in pagesList)
            {
                if (aborted)
                {
                    return;
                }

                // Progress is evaluated before filtering, so skipped pages still count toward the
                // percentage; null means nothing to report.
                ProgressionEventArgs progressionEvt = tasker.Evaluate();

                if (progressionEvt != null)
                {
                    this.OnPercentageChanged(progressionEvt);
                }
                
                // Only static or undetermined pages that are successful, non-redirect HTML
                // responses, and are not /robots.txt, reach extraction.
                if ((page.PageType != EnumPageType.Static) && (page.PageType != EnumPageType.Undetermined))
                {
                    continue;
                }

                if (page.Path == "/robots.txt")
                {
                    continue;
                }

                if ((HttpFetcher.IsRedirect(page.StatusCode) || !HttpFetcher.IsOKLikeResponse(page.StatusCode)) || !HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    continue;
                }

                PageHolder pageHolder = new PageHolder { Page = page, Buffer = buffer };

                List<IList<SnippetDescriptor>> itemsCollections = new List<IList<SnippetDescriptor>>();

                int maxItemsCount = 0;
                int totalItemsCount = 0;

                // Starts at one because the first snippet of every expression shares the first
                // row; each further snippet adds one row.
                int currentRowCount = 1;

                foreach (Expression expr in Options.WorkingExpressions)
                {
                    // The empty list keeps itemsCollections aligned by index with
                    // WorkingExpressions, which the filling loop below relies on.
                    if (string.IsNullOrWhiteSpace(expr.Value))
                    {
                        itemsCollections.Add(new List<SnippetDescriptor>());
                        continue;
                    }

                    IList<SnippetDescriptor> itemColl = expr.SelectSnippets(pageHolder);

                    int itemsCount = itemColl.Count;
                    if (maxItemsCount < itemsCount)
                    {
                        maxItemsCount = itemsCount;
                    }

                    totalItemsCount += itemsCount;

                    // Example: expressions selecting 3, 2 and 0 snippets give 1 + 2 + 1 = 4 rows.
                    if (itemsCount > 1)
                    {
                        currentRowCount += itemsCount - 1;
                    }

                    itemsCollections.Add(itemColl);
                }

                // Stopping here drops this page before any of its rows are added.
                if (processingStopped)
                {
                    break;
                }

                if (totalItemsCount == 0)
                {
                    continue;
                }

                List<DataGridViewSnippetsRowContainer> containers = new List<DataGridViewSnippetsRowContainer>();

                for (int i = 0; i < currentRowCount; i++)
                {
                    DataGridViewSnippetsRowContainer container = new DataGridViewSnippetsRowContainer(pageHolder);

                    containers.Add(container);

                    rows.Add(container.Row);
                }

                // resultCount is shared by all expressions, so extra snippets never share a row:
                // with 3 and 2 snippets, the first expression fills rows 0, 1 and 2, and the
                // second fills rows 0 and 3.
                int resultCount = 0;
                for (int exprIndex = 0; exprIndex < itemsCollections.Count; exprIndex++)
                {
                    Expression expr = Options.WorkingExpressions[exprIndex];

                    IList<SnippetDescriptor> snippetDescs = itemsCollections[exprIndex];

                    for (int snippetIndex = 0; snippetIndex < snippetDescs.Count; snippetIndex++)
                    {
                        DataGridViewSnippetsRowContainer currentContainer;
                        if (snippetIndex == 0)
                        {
                            currentContainer = containers[0];
                        }
                        else
                        {
                            currentContainer = containers[++resultCount];
                        }

                        SnippetDescriptor snippetDesc = snippetDescs[snippetIndex];

                        // This dictionary is the same instance stored in the row under
                        // SnippetsTag, so the descriptor is also visible through the row.
                        currentContainer.Snippets[expr.Name] = snippetDesc;

                        DataGridViewSnippetsRow row = currentContainer.Row;
                        row.SetPropertyValue(expr.Name, snippetDesc.Datum);
                    }
                }

                if (processingStopped)
                {
                    break;
                }
            }

            this.Result = rows;

            ProgressionEventArgs evtO = tasker.Evaluate();
            if (evtO != null)
            {
                this.OnPercentageChanged(evtO);
            }
        }

        /// <summary>
        /// Copies the handler to a local so that an unsubscribe after the null check cannot make it
        /// null.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> handler = this.PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private class DataGridViewSnippetsRowContainer
        {
            public DataGridViewSnippetsRowContainer(PageHolder pageHolder)
            {
                // Keys are expression names, compared case-sensitively with the invariant culture.
                Dictionary<string, SnippetDescriptor> snippets = new Dictionary<string, SnippetDescriptor>(StringComparer.InvariantCulture);

                DataGridViewSnippetsRow row =
                    CreateRow(pageHolder, snippets);

                this.Row = row;

                this.Snippets = snippets;
            }

            public DataGridViewSnippetsRow Row { get; private set; }

            public Dictionary<string, SnippetDescriptor> Snippets { get; private set; }

            /// <summary>
            /// Every row starts with the page's Title and Url and the shared snippet dictionary;
            /// the dynamic result converts back to the row type on assignment.
            /// </summary>
            private static dynamic CreateRow(
                PageHolder pageHolder,
                Dictionary<string, SnippetDescriptor> snippets)
            {
                dynamic row = new DataGridViewSnippetsRow(pageHolder.Page);

                row.SetPropertyValue("Title", pageHolder.Page.Title);
                row.SetPropertyValue("Url", pageHolder.Page.Url);

                row.SetPropertyValue(SnippetsTag, snippets);

                return row;
            }
        }
    }
}
