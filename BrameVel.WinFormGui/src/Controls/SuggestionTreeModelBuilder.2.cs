/*
 * Builds a two-level tree in a TreeModel from a dictionary that maps a text key to a group of
 * crawled pages. Each key becomes a root node labelled with its page count, and each page becomes
 * a leaf child under it. Groups are visited by descending page count, then by key, and pages
 * inside a group by decoded path. The Stopped flag is shared: Stop sets it, Start checks it before
 * each group and each page, and OnPercentageChanged drops events while it is set. Optional first-
 * and second-level limits replace the excess nodes with one dummy leaf that holds an explanatory
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider;
using BrameVel.WinFormGui.Classes;
using System.Globalization;
using Aga.Controls.Tree;
using BrameVel.BL;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeModelBuilder : ISuggestionTreeModelBuilder
    {
        public SuggestionTreeModelBuilder(TreeModel model)
        {
            this.model = model;
            // Int32.MaxValue means no limit; Start tests for exactly this value before applying
            // either limit.
            Max1stLevelNodes = Int32.MaxValue;
            Max2ndLevelNodes = Int32.MaxValue;
        }
        /// <summary>
        /// The three metric delegates are invoked only when the matching SuggTreeBuildOptions flag
        /// is set, so each must be assigned before Start runs with that flag on.
        /// </summary>
        public Func<string, int> WordCounter { get; set; }
        public Func<string, int> WidthComputer { get; set; }
        public Func<string, int> LinesComputer { get; set; }
        private TreeModel model;
        public int Max1stLevelNodes { get; set; }
        public int Max2ndLevelNodes { get; set; }
        /// <summary>
        /// Keys longer than this are cut for the display text only; the metrics and TopItemChars
        /// use the full key.
        /// </summary>
        const int maxKeyLength = 2046;
        public bool Stopped { get; set; }
        public void Stop()
        {
            Stopped = true;
        }


        /// <summary>
        /// Expects a non-null dictionary; preComputedTotal only seeds the ProgressiveLauncher. A
        /// null result from Evaluate means no event is raised for that step.
        /// </summary>
        public void Start(Dictionary<string, List<CrawledPage>> dic, int preComputedTotal, SuggTreeBuildOptions options) 
        {
            Stopped = false;
            ProgressiveLauncher launcher = new ProgressiveLauncher(preComputedTotal, null);

            // read OPTIONS...
            int lastChildrenMaxIndex = 10000;
            // Children per group are capped at 10000 even without a licence limit;
            // Max2ndLevelNodes can only lower the cap, and when it does, the licence hint is
            // appended to the "more" message.
            int maxChildrenNumber = lastChildrenMaxIndex;
            string showMoreText = Strings.SuggestionTree_ThereAreOtherPagesInThisGroup;
            if (Max2ndLevelNodes != Int32.MaxValue)
            {
                if (Max2ndLevelNodes < maxChildrenNumber)
                {
                    maxChildrenNumber = Max2ndLevelNodes;
                    showMoreText += " " + Strings.SuggestionTree_PurcheseLicense2SeeMore;
                }
            }

            int firstLevelCounter = 0;
            // Keys are iterated from a copied list. Example: groups of 5, 5 and 2 pages give the
            // two 5-page groups first, in key order, then the 2-page group.
            foreach (string key in new List<string>(dic.Keys).OrderByDescending(x => dic[x].Count).ThenBy(x => x))
            {
                if (Stopped)
                {
                    return;
                }
                if (Max1stLevelNodes != Int32.MaxValue)
                {
                    // Pre-increment counts the group being visited, so with a limit of 3 the
                    // fourth group trips this check. One dummy node then reports Count - 3 omitted
                    // groups, and the loop ends whether or not progress is reported.
                    if (Max1stLevelNodes < ++firstLevelCounter)
                    {
                        string ocBaseText = Strings.SuggestionTree_ThereAreOtherGroups;
                        int occur = dic.Keys.Count - Max1stLevelNodes;
                        string ocText = String.Format(CultureInfo.CurrentCulture, ocBaseText, occur) + " " + Strings.SuggestionTree_PurcheseLicense2SeeMore;
                        SuggNode node2 = new SuggNode();
                        node2.IsDummy = true;
                        node2.Text = ocText;
                        node2.MyIsLeaf = true;
                        model.Root.Nodes.Add(node2);

                        ProgressionEventArgs percent3 = launcher.Evaluate();
                        if (percent3 == null)
                        {
                            break;
                        }
                        OnPercentageChanged(percent3);
                        break;

                    }
                }
                List<CrawledPage> items = dic[key];

                // Sorts the caller's list in place, so the dictionary's lists stay reordered after
                // Start returns.
                items.Sort((x, y) => x.PathDecoded.CompareTo(y.PathDecoded));

                SuggNode node = new SuggNode();
                // The root node's Tag holds the whole group list, while each child's Tag holds a
                // single page.
                node.Tag = items;

                string topKey = key;
                if (topKey.Length > maxKeyLength)
                {
                    topKey = key.Substring(0, maxKeyLength);
                }

                // The label keeps only the text before the first CR or LF, so "Home\r\nPage" shows
                // as "Home".
                int newLinePosition = topKey.IndexOfAny(newLineMarker);
                if (newLinePosition >= 0)
                {
                    topKey = topKey.Substring(0, newLinePosition);
                }

                // The count is padded to at least two digits: 7 pages give "(07) Home", and 123
                // pages give "(123) Home".
                node.Text = String.Format(CultureInfo.InvariantCulture, "({0:00}) {1}", items.Count, topKey);
                node.TopItemChars = key.Length;
                if (options.ShowTopItemWords)
                {
                    node.TopItemWords = WordCounter(key);
                }
                
                if (options.ShowTopItemWidth)
                {
                    node.TopItemWidth = WidthComputer(key);
                }
                
                if (options.ShowTopItemLines)
                {
                    node.TopItemLines = LinesComputer(key);
                }

                model.Root.Nodes.Add(node);

                int counter = 0;
                foreach (var item in items)
                {
                    if (Stopped)
                    {
                        return;
                    }
                    // With a cap of 3 and 5 pages, three children are added, then a dummy leaf
                    // reporting 2 left out ends the group. leftOut is passed to Evaluate, unlike
                    // the per-page call.
                    if (counter >= maxChildrenNumber)
                    {
                        SuggNode moreNode = new SuggNode();
                        moreNode.IsDummy = true;
                        int leftOut = items.Count - maxChildrenNumber;
                        moreNode.Text = String.Format(CultureInfo.CurrentCulture, showMoreText, leftOut);
                        moreNode.TopItemChars = key.Length;
                        moreNode.TopItemWords = node.TopItemWords;
                        moreNode.TopItemWidth = node.TopItemWidth;
                        moreNode.TopItemLines = node.TopItemLines;
                        moreNode.MyIsLeaf = true;
                        node.Nodes.Add(moreNode);

                        ProgressionEventArgs percent2 = launcher.Evaluate(leftOut);
                        if (percent2 == null)
                        {
                            break;
                        }
                        OnPercentageChanged(percent2);
                        break;
                    }

                    // Progress is evaluated once per page added.
                    ProgressionEventArgs percent = launcher.Evaluate();
                    if (percent != null)
                    {
                        OnPercentageChanged(percent);
                    }

                    SuggNode child = new SuggNode();
                    child.Tag = item;
                    // counter is incremented here, so numbering starts at 01. The text joins the
                    // URI left part with the decoded path.
                    child.Text = String.Format(CultureInfo.InvariantCulture, "{0:00} {1}{2}", ++counter, item.UriLeftPart, item.PathDecoded);
                    // Children copy the group's metrics so every row of a group shows the same
                    // values.
                    child.TopItemChars = key.Length;
                    child.TopItemWords = node.TopItemWords;
                    child.TopItemWidth = node.TopItemWidth;
                    child.TopItemLines = node.TopItemLines;
                    child.StatusCodeText = StatusCodeGuiHelper.GetStatusCodeTextEx(item.StatusCode);
                    child.StatusCodeIcon = StatusCodeGuiHelper.GetBitmap(item);

                    child.Title = item.Title;
                    child.Canonical = item.CanonicalUrl;
                    child.Referrer = item.ReferrerPathDecoded;
                    child.MyIsLeaf = true;
                    node.Nodes.Add(child);

                }
            }

            // One last evaluation after all groups reports the final state.
            ProgressionEventArgs percent4 = launcher.Evaluate();
            if (percent4 != null)
            {
                OnPercentageChanged(percent4);
            }
            // Marks the build finished; this also mutes any later OnPercentageChanged calls.
            Stopped = true;
        }


        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// Raises nothing once Stopped is set. The handler is copied to a local so an unsubscribe
        /// between the null check and the call cannot null it.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {

            if (Stopped)
            {
                return;
            }
            var handler = PercentageChanged;
            if (handler != null)
            {

                handler(this, e);
            }
        }
        private static readonly char[] newLineMarker = new char[] { '\r', '\n' };
    }

    /// <summary>
    /// Selects which key metrics Start computes; unselected metrics stay at their default on the
    /// nodes.
    /// </summary>
    public class SuggTreeBuildOptions
    {
        public bool ShowTopItemWords { get; set; }
        public bool ShowTopItemWidth { get; set; }
        public bool ShowTopItemLines { get; set; }
    }
}
