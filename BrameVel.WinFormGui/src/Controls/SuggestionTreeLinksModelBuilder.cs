/*
 * Fills the tree model from the grouped dictionary: one group node per key, ordered by group size
 * and then key, with its links as leaf children sorted by source URL. Nodes are created and placed
 * through the model handler, which SetModelHandler must supply before Start, and icons come from
 * the icon provider. Progress against the precomputed total goes out through PercentageChanged.
 * Stop sets a flag that Start checks before every group and every link, so a stopped build leaves
 * the nodes already appended.
 */
using System;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Controls.SuggTreeStuff;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeLinksModelBuilder
    {
         ITreeModelHandler<ISuggNodeLink> modelHandler;
        readonly ITreeModelBitmapProvider iconProvider;

        public Func<string, string> LabelFunc;
        /// <summary>
        /// Upper bound on a group label's length, applied before the label is cut at a line break.
        /// </summary>
        const int maxKeyLength = 2046;
        public SuggestionTreeLinksModelBuilder(ITreeModelBitmapProvider iconProvider)
        {
            this.iconProvider = iconProvider;
        }

        public void SetModelHandler(ITreeModelHandler<ISuggNodeLink> modelHandler)
        {
            this.modelHandler = modelHandler;

        }
        public Func<string> EmptyTextFunc { get; set; }

        public bool ShowTopItemWords { get; set; }
        /// <summary>
        /// True before the first Start, after Stop, and after Start runs to the end;
        /// OnPercentageChanged drops events while it is set.
        /// </summary>
        public bool Stopped { get; set; }

        public void Stop()
        {
            Stopped = true;
        }
        public void Start(Dictionary<string, List<LinkDescriptor>> dic, int preComputedTotal)
        {
            Stopped = false;

            ProgressiveLauncher progressiveLauncher = new ProgressiveLauncher(preComputedTotal);

            bool first = true;

            // Largest groups first, with ties ordered by key using the default string comparison.
            // For example, "b" with 5 links, "a" with 5 and "c" with 9 give c, a, b. The query
            // runs when the loop enumerates it.
            var sortedKeySet =
                 from x in new List<string>(dic.Keys)
                 orderby
                    dic[x].Count descending,
                    x
                 select x;

            foreach (var groupKey in sortedKeySet)
            {
                if (this.Stopped)
                    return;
                List<LinkDescriptor> links = dic[groupKey];

                // Sorts the caller's list in place with string.CompareTo on the absolute URIs, so
                // the dictionary's lists stay sorted afterwards.
                links.Sort((x, y) => x.SourceUrl.AbsoluteUri.CompareTo(y.SourceUrl.AbsoluteUri));

                var parentNode = modelHandler.CreateSuggNode();

                // The whole list is stored, including any links past the per-group cap.
                parentNode.Tag = links;

                string txt = groupKey;
                if (LabelFunc != null)
                    txt = LabelFunc(groupKey) ?? string.Empty;

                // The label comes from the key, then from LabelFunc if one is set, then from
                // EmptyTextFunc if the result is null or empty.
                if (string.IsNullOrEmpty(txt) && EmptyTextFunc != null)
                    txt = EmptyTextFunc();

                // The label is cut to 2046 characters and then at its first CR or LF, so
                // "Home\r\nPage" becomes "Home".
                if (txt.Length > maxKeyLength)
                    txt = txt.Substring(0, maxKeyLength);

                var newLineIndex = txt.IndexOfAny(newLineMarker);
                if (newLineIndex >= 0)
                {
                    txt = txt.Substring(0, newLineIndex);
                }
                
                // The count is padded to two digits: 7 links and "Foo" give "(07) Foo", while 123
                // gives "(123) Foo". TopItemChars and the word count use the raw key, not the cut
                // label.
                parentNode.Text = string.Format(CultureInfo.InvariantCulture, "({0:00}) {1}", links.Count, txt);
                parentNode.GroupValue = txt;
                parentNode.TopItemChars = groupKey.Length;
                if (ShowTopItemWords)
                    parentNode.TopItemWords = HtmlSuggestions.CalculateWordsCount(groupKey);

                bool expand;
                // Only the first group, the largest, is expanded; the folder icon follows that
                // state.
                if (first)
                {
                    expand = true;
                    first = false;
                }
                else
                {
                    expand = false;
                }

                modelHandler.ExpandOrCollapseIfAvailable(parentNode, expand);

                parentNode.Image = this.iconProvider.GetFolderIcon(expand);

                // now add children
                modelHandler.AppendToRoot(parentNode);

                // Cap per group. With 10250 links, 10000 children are added, then one overflow row
                // for the other 250. Progress then advances by 250 so the run still reaches the
                // precomputed total.
                int maxItemsPerGroup = 10000;
                int itemCounter = 0;

                foreach (LinkDescriptor linkDescriptor in links)
                {
                    if (this.Stopped)
                        return;

                    if (itemCounter >= maxItemsPerGroup)
                    {
                        ISuggNodeLink dummyChildNode = modelHandler.CreateSuggNode();
                        dummyChildNode.IsDummy = true;
                        int skipped = links.Count - maxItemsPerGroup;
                        var overflowText = string.Format(CultureInfo.CurrentCulture, Strings.SuggestionTreeLinks_ThereAreOtherLinks, skipped);

                        dummyChildNode.GroupValue = parentNode.GroupValue;
                        dummyChildNode.GroupedValue = overflowText;
                        dummyChildNode.Image = iconProvider.GetLeafIcon();
                        dummyChildNode.Text = overflowText;
                        dummyChildNode.MyIsLeaf = true;
                        
                        modelHandler.AppendToNode(parentNode, dummyChildNode);
                        var p2 = progressiveLauncher.Evaluate(skipped);
                        if (p2 != null)
                        {
                            OnPercentageChanged(p2);
                        }

                        break;
                    }

                    {
                        // Evaluate returns null when no report is due, so events go out only at
                        // the steps ProgressiveLauncher picks.
                        var p = progressiveLauncher.Evaluate();
                        if (p != null)
                        {
                            OnPercentageChanged(p);
                        }

                        ISuggNodeLink childNode = modelHandler.CreateSuggNode();
                        childNode.Tag = linkDescriptor;
                        childNode.Image = iconProvider.GetLeafIcon();
                        string linkLabel = linkDescriptor.SourceUrl.ToString();
                        childNode.Text = string.Format(CultureInfo.InvariantCulture, "{0:00} {1}", ++itemCounter, linkLabel);
                        childNode.GroupValue = parentNode.GroupValue;
                        childNode.GroupedValue = linkLabel;
                        childNode.TopItemChars = groupKey.Length;
                        childNode.TopItemWords = parentNode.TopItemWords;
                        childNode.SourceUrl = linkDescriptor.SourceUrl;
                        childNode.DestinationUrl = linkDescriptor.Url;
                        childNode.AnchorText = linkDescriptor.AnchorText;
                        childNode.LinkType = linkDescriptor.LinkType;
                        childNode.NoFollow = linkDescriptor.NoFollow;
                        childNode.Sponsored = linkDescriptor.Sponsored;
                        childNode.Ugc = linkDescriptor.Ugc;
                        childNode.CanPassPR = linkDescriptor.CanPassPR;
                        childNode.DestinationReceivesPR = linkDescriptor.DestinationReceivesPR;
                        childNode.DestinationWastesPR = linkDescriptor.DestinationWastesPR;
                        childNode.Title = linkDescriptor.Title;

                        childNode.MyIsLeaf = true;
                        modelHandler.AppendToNode(parentNode, childNode);
                    }
                }
            }

            {
                // One last Evaluate after all groups, so progress that has not yet been reported
                // goes out before the run ends.
                var p = progressiveLauncher.Evaluate();
                if (p != null)
                {
                    OnPercentageChanged(p);
                }
            }

            // Set after the final report, so any later progress call is dropped and Stopped reads
            // true once the build is complete.
            Stopped = true;
        }

        static char[] newLineMarker = new[] { '\r', '\n' };

        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Once stopped, a build reports no more progress, even if its loop is still running.
            if (Stopped) return;
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
