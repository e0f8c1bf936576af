/*
 * Builds a two-level tree in an Aga TreeModel from a map of suggestion text to link descriptors.
 * Start adds one top-level node per suggestion, most-linked first, and under it one leaf per link
 * carrying that link's data and status icons. Progress is reported through PercentageChanged as
 * each link is added, using a ProgressiveLauncher created with the caller's precomputed total.
 * Stop sets a flag that Start checks before each suggestion and each link, so building can end
 * midway and leave a partial tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using Model = BrameVel.WinFormGui.Controls.SuggNodeLink;
using System.Drawing;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Images;
using System.Globalization;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeLinksModelBuilder
    {
        /// <summary>
        /// Longest suggestion text kept in a top-level caption; longer keys are cut to this many
        /// characters before the newline cut is applied.
        /// </summary>
        private const int maxKeyLength = 2046;

        /// <summary>
        /// Characters at which a caption is cut off, so a multi-line suggestion shows only its
        /// first line.
        /// </summary>
        private static char[] newLineMarker = new char[] { '\r', '\n' };

        #region images
        /// <summary>
        /// Blank image used for states that should show no icon.
        /// </summary>
        private static Image emptyImage = new Bitmap(16, 16);

        private static Image greenTick = ImgResources._112_Tick_Green_16x16_72;
        private static Image redX = ImgResources.delete_16x;
        private static Image grayedQuestion = ImgResources.question_mark_gray_16;
        private static Image nofollowIcon = ImgResources.nofollow;
        private static Image followIcon = emptyImage;

        /// <summary>
        /// Icons are shared static instances, so every node in the same state references the same
        /// Image object.
        /// </summary>
        private static Image canPassPRIcon = greenTick;
        private static Image cannotPassPRIcon = nofollowIcon;
        private static Image dstReceivesYesPRIcon = greenTick;
        private static Image dstReceivesNotPRIcon = redX;
        private static Image dstReceivesPrUnknownIcon = grayedQuestion;
        private static Image dstWastesYesPRIcon = redX;
        private static Image dstWastesNotPRIcon = emptyImage;
        private static Image dstWastesPrUnknownIcon = grayedQuestion;
        #endregion



        /// <summary>
        /// Called only when a suggestion key is empty, to supply the caption shown in its place.
        /// </summary>
        public Func<string> EmptyTextFunc { get; set; }

        public bool ShowTopItemWords { get; set; }

        /// <summary>
        /// Checked before each suggestion and each link in Start, and in OnPercentageChanged; Start
        /// clears it on entry and sets it on exit.
        /// </summary>
        public bool Stopped { get; set; }
        public void Stop()
        {
            Stopped = true;
        }
        /// <summary>
        /// The lists in dic are sorted in place and stored as node tags, so the caller's lists
        /// change order and are shared with the tree; preComputedTotal is the total that progress
        /// is measured against.
        /// </summary>
        public void Start(TreeModel model, Dictionary<string, List<LinkDescriptor>> dic, int preComputedTotal)
        {
            Stopped = false;

            // this launcher will report progress in actual item counts to our GUI
            ProgressiveLauncher launcher = new ProgressiveLauncher(preComputedTotal, null);

            // Keys with more links come first, and ties are broken by key text, so counts a:3,
            // b:5, c:3 give the order b, a, c.
            IOrderedEnumerable<string> suggestionKeys = new List<string>(dic.Keys).OrderByDescending(x => dic[x].Count).ThenBy(x => x);
            foreach (string sugg in suggestionKeys)
            {
                if (Stopped) { return; }

                List<LinkDescriptor> links = dic[sugg];
                // Links under one key are listed by source URL, so their numbering is the same for
                // the same input.
                links.Sort((x, y) => x.SourceUrl.AbsoluteUri.CompareTo(y.SourceUrl.AbsoluteUri));

                Model keyNode = new Model();
                model.Root.Nodes.Add(keyNode);
                keyNode.Tag = links;

                string txt = sugg;
                if (String.IsNullOrEmpty(txt) && EmptyTextFunc != null)
                {
                    txt = EmptyTextFunc();
                }
                // Truncation takes from txt, so a substituted empty-text value is also cut to
                // 2046 characters.
                if (txt.Length > maxKeyLength)
                {
                    txt = txt.Substring(0, maxKeyLength);
                }

                // if any internal \r or \n shortens
                int idx = txt.IndexOfAny(newLineMarker);
                // For example, "red shoes\r\nsale" becomes "red shoes", and a key that starts with
                // a newline gives empty caption text.
                if (idx >= 0)
                {
                    txt = txt.Substring(0, idx);
                }

                // The count is padded to at least two digits, so 7 links give "(07) red shoes" and
                // 123 links give "(123) red shoes".
                keyNode.Text = String.Format(CultureInfo.InvariantCulture, "({0:00}) {1}", links.Count, txt);
                // Uses the length of the full original key, not the cut caption; TopItemWords
                // stays 0 unless ShowTopItemWords is set.
                keyNode.TopItemChars = sugg.Length;
                if (ShowTopItemWords)
                {
                    keyNode.TopItemWords = HtmlSuggestions.CalculateWordsCount(sugg);
                }

                // At most 10000 links per suggestion get their own node.
                int maxItems = 10000;
                int j = 0;
                foreach (LinkDescriptor link in links)
                {
                    if (Stopped) { return; }
                    if (j >= maxItems)
                    {
                        // assume other suggestions are even bigger and thus no need to enum all
                        // stop enum and display warning msg
                        Model warnNode = new Model();
                        // For example, 10250 links give 10000 leaves plus one warning leaf that
                        // reports 250 others.
                        int theOtherItems = links.Count - maxItems;
                        warnNode.Text = string.Format(CultureInfo.CurrentCulture, Strings.SuggestionTreeLinks_ThereAreOtherLinks, theOtherItems);
                        warnNode.MyIsLeaf = true;
                        keyNode.Nodes.Add(warnNode);

                        // The skipped links are passed to the launcher in one call, so progress
                        // can count items that never get a node.
                        ProgressionEventArgs progressPercentage = launcher.Evaluate(theOtherItems);
                        if (progressPercentage == null) { break; } // can't compute %, preComputedTotal is wrong
                        OnPercentageChanged(progressPercentage);

                        break;
                    }

                    // One progress step per link added; a null result raises no event.
                    ProgressionEventArgs progress = launcher.Evaluate();
                    if (progress != null) { OnPercentageChanged(progress); }

                    Model linkNode = new Model();
                    linkNode.Tag = link;
                    // j is incremented before formatting, so numbering starts at "01".
                    linkNode.Text = String.Format(CultureInfo.InvariantCulture, "{0:00} {1}", ++j, link.SourceUrl);
                    linkNode.TopItemChars = sugg.Length;
                    linkNode.TopItemWords = keyNode.TopItemWords;

                    linkNode.SourceUrl = link.SourceUrl;
                    linkNode.DestinationUrl = link.Url;
                    linkNode.AnchorText = link.AnchorText;
                    linkNode.LinkType = link.LinkType;
                    linkNode.NoFollow = link.NoFollow;
                    // Followed links get the blank image, and a link that cannot pass PR reuses
                    // the nofollow icon.
                    linkNode.NoFollowImg = (link.NoFollow) ? nofollowIcon : followIcon;
                    linkNode.CanPassPR = link.CanPassPR;
                    linkNode.CanPassPRImg = (link.CanPassPR) ? canPassPRIcon : cannotPassPRIcon;
                    linkNode.DestinationReceivesPR = link.DestinationReceivesPR;

                    // Receives-PR has three states: true shows a green tick, false a red X, and
                    // unknown a gray question mark.
                    if (link.DestinationReceivesPR.HasValue)
                    {
                        if (link.DestinationReceivesPR.Value)
                        {
                            linkNode.DestinationReceivesPRImg = dstReceivesYesPRIcon;
                        }
                        else
                        {
                            linkNode.DestinationReceivesPRImg = dstReceivesNotPRIcon;
                        }
                    }
                    else
                    {
                        linkNode.DestinationReceivesPRImg = dstReceivesPrUnknownIcon;
                    }
                    linkNode.DestinationWastesPR = link.DestinationWastesPR;
                    // For wastes-PR the meaning is reversed: true shows a red X, false the blank
                    // image, and unknown a gray question mark.
                    if (link.DestinationWastesPR.HasValue)
                    {
                        if (link.DestinationWastesPR.Value)
                        {
                            linkNode.DestinationWastesPRImg = dstWastesYesPRIcon;
                        }
                        else
                        {
                            linkNode.DestinationWastesPRImg = dstWastesNotPRIcon;
                        }
                    }
                    else
                    {
                        linkNode.DestinationWastesPRImg = dstWastesPrUnknownIcon;
                    }
                    linkNode.Title = link.Title;

                    linkNode.MyIsLeaf = true;
                    keyNode.Nodes.Add(linkNode);
                }
            }

            // final 100%
            {
                // Raised before Stopped is set below, so this last event still reaches subscribers
                // when the run ends normally.
                ProgressionEventArgs progress = launcher.Evaluate(); // must exit at 100%
                if (progress != null) { OnPercentageChanged(progress); }
            }

            // Once this is set, a later Stop call changes nothing, and OnPercentageChanged stays
            // silent until the next Start.
            Stopped = true; // the border case: if user press stop after completion without back-to-foreach loop
        }

        #region INotifyPercentage
        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Events are suppressed whenever Stopped is set, so no progress is reported after Stop
            // or after Start has finished.
            if (Stopped) { return; }

            // Copying the handler to a local means the null check and the call use the same
            // subscriber list, even if subscribers change in between.
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
    }
}
