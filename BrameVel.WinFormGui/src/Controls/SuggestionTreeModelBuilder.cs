/*
 * Builds a two-level tree from pages grouped by a shared value. Each dictionary key becomes a
 * top-level group node, and that key's pages become its children, appended through the model
 * handler as the loops run. Groups are ordered largest first. Both the number of groups and the
 * pages per group can be capped, and one dummy node then says how many were left out. Progress
 * comes from a ProgressiveLauncher seeded with the caller's total and is raised as
 * PercentageChanged. Calling Stop makes both loops return and silences further events.
 * WordCounter, WidthComputer and LinesComputer must be set before Start whenever the matching
 * option is on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.SuggTreeStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using System.Linq;

namespace BrameVel.WinFormGui.Controls {
    public class SuggestionTreeModelBuilder : ISuggestionTreeModelBuilder {
        readonly ITreeModelHandler<ISuggNode> modelHandler;
        readonly ITreeModelBitmapProvider iconProvider;

        public SuggestionTreeModelBuilder(ITreeModelHandler<ISuggNode> modelHandler, ITreeModelBitmapProvider iconProvider) {
            this.modelHandler = modelHandler;
            this.iconProvider = iconProvider;
            // int.MaxValue means no licence cap, and Start tests for exactly this value before
            // applying either limit.
            Max1stLevelNodes = int.MaxValue;
            Max2ndLevelNodes = int.MaxValue;
        }

        /// <summary>
        /// Each of these is called only when its SuggTreeBuildOptions flag is on, and it always
        /// receives the full, untruncated key.
        /// </summary>
        public Func<string, int> WordCounter { get; set; }
        public Func<string, int> WidthComputer { get; set; }
        public Func<string, int> LinesComputer { get; set; }

        public int Max1stLevelNodes { get; set; }
        public int Max2ndLevelNodes { get; set; }

        public bool Stopped { get; set; }

        public void Stop() {
            Stopped = true;
        }

        /// <summary>
        /// A group label keeps at most this many characters of the key before it is cut at the
        /// first line break.
        /// </summary>
        const int maxKeyLength = 2046;

        public void Start(Dictionary<string, List<CrawledPage>> dic, int preComputedTotal, SuggTreeBuildOptions options) {
            Stopped = false;
            ProgressiveLauncher pctg = new ProgressiveLauncher(preComputedTotal, null);

            // This is the hard ceiling on children per group. real2ndMax becomes the smaller of
            // this and Max2ndLevelNodes, and the licence suffix is added to the notice only when
            // the licence limit is the lower one.
            int max2nd = 10000; // default
            int real2ndMax = max2nd;
            string Text2ndNotPayed = Strings.SuggestionTree_ThereAreOtherPagesInThisGroup;
            if (Max2ndLevelNodes != int.MaxValue && Max2ndLevelNodes < real2ndMax) {
                real2ndMax = Max2ndLevelNodes;
                Text2ndNotPayed += " " + Strings.SuggestionTree_PurcheseLicense2SeeMore;
            }

            // Only the first group built, which is the largest, is shown expanded.
            bool expanded = true;

            // Largest groups come first, and ties are broken alphabetically by key.
            var orderedDics = new List<string>(dic.Keys).OrderByDescending(x => dic[x].Count).ThenBy(x => x);
            int currOuterCounter = 0;
            foreach (string key in orderedDics) {
                if (Stopped)
                    return;

                // The counter advances only when a limit is set, because && skips the increment
                // otherwise. With a limit of 5 and 8 keys, the sixth key trips this check, the
                // notice reports 3 hidden groups, and the outer loop ends.
                if (Max1stLevelNodes != int.MaxValue && Max1stLevelNodes < ++currOuterCounter) {
                    string Text1stNotPayed = Strings.SuggestionTree_ThereAreOtherGroups;
                    int diff = dic.Keys.Count - Max1stLevelNodes;
                    string textDummy1 = string.Format(CultureInfo.CurrentCulture, Text1stNotPayed, diff) + " " + Strings.SuggestionTree_PurcheseLicense2SeeMore;

                    ISuggNode dummy1 = modelHandler.CreateSuggNode();
                    dummy1.IsDummy = true;
                    dummy1.GroupValue = textDummy1;
                    dummy1.Text = textDummy1;
                    dummy1.MyIsLeaf = true;
                    modelHandler.AppendToRoot(dummy1);

                    var e = pctg.Evaluate();
                    if (e != null) {
                        OnPercentageChanged(e);
                    }
                    break;
                }
                List<CrawledPage> lst = dic[key];
                // This sorts the caller's own list in place, so the dictionary's lists stay sorted
                // by decoded path afterwards.
                lst.Sort((x, y) => x.PathDecoded.CompareTo(y.PathDecoded));
                ISuggNode root = modelHandler.CreateSuggNode();
                root.Tag = lst;

                string label = key;
                // For example, the key "Home\r\nExtra" gives the label "Home". TopItemChars below
                // still counts the whole untruncated key.
                if (label.Length > maxKeyLength) label = key.Substring(0, maxKeyLength);
                int pos = label.IndexOfAny(newLineMarker);
                if (pos >= 0) {
                    label = label.Substring(0, pos);
                }
                // Seven pages with the key "Home" give "(07) Home". Counts above 99 simply widen,
                // as in "(123) Home".
                root.Text = string.Format(CultureInfo.InvariantCulture, "({0:00}) {1}", lst.Count, label);
                root.GroupValue = label;
                root.TopItemChars = key.Length;
                if (options.ShowTopItemWords) root.TopItemWords = WordCounter(key);
                if (options.ShowTopItemWidth) root.TopItemWidth = WidthComputer(key);
                if (options.ShowTopItemLines) root.TopItemLines = LinesComputer(key);

                bool toExpand;
                if (expanded) {
                    toExpand = true;
                    expanded = false;
                } else {
                    toExpand = false;
                }
                modelHandler.ExpandOrCollapseIfAvailable(root, toExpand);
                root.Bitmap = iconProvider.GetFolderIcon(toExpand);

                modelHandler.AppendToRoot(root);

                int currInnerCounter = 0;
                foreach (CrawledPage page in lst) {
                    if (Stopped)
                        return;

                    // With a cap of 50 and 80 pages, after 50 children this appends one notice
                    // reporting 30 more. It passes that 30 to Evaluate and then leaves the group.
                    if (currInnerCounter >= real2ndMax) {
                        ISuggNode dummy2 = modelHandler.CreateSuggNode();
                        dummy2.IsDummy = true;
                        int diff = lst.Count - real2ndMax;
                        string textDummy2 = string.Format(CultureInfo.CurrentCulture, Text2ndNotPayed, diff);
                        dummy2.GroupValue = root.GroupValue;
                        dummy2.GroupedValue = textDummy2;
                        dummy2.Bitmap = iconProvider.GetLeafIcon();
                        dummy2.Text = textDummy2;
                        dummy2.TopItemChars = key.Length;
                        dummy2.TopItemWords = root.TopItemWords;
                        dummy2.TopItemWidth = root.TopItemWidth;
                        dummy2.TopItemLines = root.TopItemLines;
                        dummy2.MyIsLeaf = true;
                        modelHandler.AppendToNode(root, dummy2);

                        var e = pctg.Evaluate(diff);
                        if (e != null) {
                            OnPercentageChanged(e);
                        }
                        break;
                    } else {
                        var e = pctg.Evaluate();
                        if (e != null) {
                            OnPercentageChanged(e);
                        }
                    }
                    ISuggNode child = modelHandler.CreateSuggNode();
                    child.Tag = page;

                    string url = page.UriLeftPart + page.PathDecoded;
                    // The running number is incremented here, so children read "01 ...", "02 ...".
                    // The same counter drives the cap check above.
                    string childText = String.Format(CultureInfo.InvariantCulture, "{0:00} {1}", ++currInnerCounter, url);

                    child.Bitmap = iconProvider.GetLeafIcon();
                    child.Text = childText;
                    child.GroupValue = root.GroupValue;
                    child.GroupedValue = url;
                    child.TopItemChars = key.Length;
                    child.TopItemWords = root.TopItemWords;
                    child.TopItemWidth = root.TopItemWidth;
                    child.TopItemLines = root.TopItemLines;
                    child.StatusCodeText = StatusCodeGuiHelper.GetStatusCodeTextEx(page.StatusCode);
                    child.StatusCodeIcon = iconProvider.GetStatusCodeIcon(page);
                    child.Title = page.Title;
                    child.Canonical = page.CanonicalUrl;
                    child.Referrer = page.ReferrerPathDecoded;
                    child.MyIsLeaf = true;
                    modelHandler.AppendToNode(root, child);
                }
            }
            // This final event is raised before Stopped is set to true below, because
            // OnPercentageChanged drops events once Stopped is true.
            var p100 = pctg.Evaluate();
            if (p100 != null) {
                OnPercentageChanged(p100);
            }
            Stopped = true;
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e) {
            // Progress is suppressed after Stop or after a finished build, so late events from an
            // abandoned run never reach listeners.
            if (Stopped) return;
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null) handler(this, e);
        }
        /// <summary>
        /// These are the characters at which a group label is cut.
        /// </summary>
        static char[] newLineMarker = new[] { '\r', '\n' };

    }
}
