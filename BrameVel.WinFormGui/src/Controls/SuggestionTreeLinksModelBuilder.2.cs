/*
 * Turns a dictionary of label keys to link lists into tree nodes under a model's root. Groups are
 * ordered by link count, largest first, and then by key. Each group becomes a header node with one
 * child row per link, sorted by source URL and capped at 10000 rows per group. Start feeds each
 * row to a ProgressiveLauncher built from the precomputed total and raises PercentageChanged
 * whenever the launcher returns arguments. Stop sets a flag that Start checks before each group
 * and each link, and the same flag blocks any further progress events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Aga.Controls.Tree;
using HtmlAgilityPack;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeLinksModelBuilder
    {
        /// <summary>
        /// Longest label kept for a group header; longer text is cut before the newline check.
        /// </summary>
        private const int maxKeyLength = 2046;
        /// <summary>
        /// A header label is cut at its first CR or LF, so it always shows as a single line.
        /// </summary>
        private static readonly char[] newLineMarker = new char[] { '\r', '\n' };

        public Func<string> EmptyTextFunc { get; set; }

        public Func<string, string> LabelFunc = null;

        /// <summary>
        /// A blank 16x16 bitmap used for the "no" state, so that column shows nothing instead of an
        /// icon.
        /// </summary>
        private static Image emptyImage = new Bitmap(16, 16);
        private static Image greenTick = BrameVel.WinFormGui.Images.ImgResources._112_Tick_Green_16x16_72;
        private static Image redX = BrameVel.WinFormGui.Images.ImgResources.delete_16x;
        private static Image grayedQuestion = BrameVel.WinFormGui.Images.ImgResources.question_mark_gray_16;
        private static Image nofollowIcon = BrameVel.WinFormGui.Images.ImgResources.nofollow;
        private static Image followIcon = emptyImage;
        private static Image canPassPRIcon = greenTick;
        private static Image cannotPassPRIcon = nofollowIcon;
        private static Image dstReceivesYesPRIcon = greenTick;
        private static Image dstReceivesNotPRIcon = redX;
        private static Image dstReceivesPrUnknownIcon = grayedQuestion;
        private static Image dstWastesYesPRIcon = redX;
        private static Image dstWastesNotPRIcon = emptyImage;
        private static Image dstWastesPrUnknownIcon = grayedQuestion;


        public bool ShowTopItemWords { get; set; }

        public bool Stopped { get; set; }

        public void Stop()
        {
            this.Stopped = true;
        }

        public void Start(TreeModel model, Dictionary<string, List<LinkDescriptor>> dic, int preComputedTotal)
        {
            // Clears any earlier stop so that this run can proceed; Stop called during the run
            // makes it return early.
            this.Stopped = false;
            var launcher = new ProgressiveLauncher(preComputedTotal, null);
            // Keys a (3 links), b (5) and c (3) come out in the order b, a, c.
            var listKeys =
                (from c in new List<string>(dic.Keys) orderby dic[c].Count descending select c).ThenBy(x => x);

            
            foreach (var key in listKeys)
            {
                if (this.Stopped)
                {
                    return;
                }

                var list = (dic[key]);
                // Sorts the caller's list in place with a culture-sensitive string comparison of
                // the absolute source URLs.
                list.Sort((x,y) => x.SourceUrl.AbsoluteUri.CompareTo(y.SourceUrl.AbsoluteUri));
                var nodeLink = new SuggNodeLink();
                nodeLink.Tag = list;
                var text = key;
                if (this.LabelFunc != null)
                {
                    // A null label becomes empty and then falls through to EmptyTextFunc.
                    text = this.LabelFunc(key) ?? string.Empty;
                }

                if (String.IsNullOrEmpty(text))
                {
                    if (this.EmptyTextFunc != null)
                    {
                        text = this.EmptyTextFunc();
                    }
                }
                if (text.Length > maxKeyLength)
                {
                    text = text.Substring(0, maxKeyLength);
                }

                var posnl = text.IndexOfAny(newLineMarker);
                if (posnl >= 0)
                {
                    text = text.Substring(0, posnl);
                }

                // A group of 7 links is shown as "(07) label", and a group of 123 as "(123)
                // label".
                nodeLink.Text = string.Format(CultureInfo.InvariantCulture, "({0:00}) {1}", list.Count, text);
                // The raw key length is stored, not the length of the shown label.
                nodeLink.TopItemChars = key.Length;
                if (this.ShowTopItemWords)
                {
                    nodeLink.TopItemWords = HtmlSuggestions.CalculateWordsCount(key);
                }
                model.Root.Nodes.Add(nodeLink);
                const int maxValue = 10000;
                var iCnt = 0;
                foreach (LinkDescriptor link in list)
                {
                    if (this.Stopped)
                    {
                        return;
                    }
                    // For a group of 10250 links, 10000 rows are added, followed by one
                    // placeholder stating 250. The skipped count is passed to the launcher, and
                    // the loop ends.
                    if (iCnt >= maxValue)
                    {
                        var nlnode = new SuggNodeLink();
                        nlnode.IsDummy = true;
                        var remainingCount = list.Count - maxValue;
                        nlnode.Text = String.Format(CultureInfo.CurrentCulture, Resources.Strings.SuggestionTreeLinks_ThereAreOtherLinks, remainingCount);
                        nlnode.MyIsLeaf = true;
                        nodeLink.Nodes.Add(nlnode);
                        var args = launcher.Evaluate(remainingCount);
                        if (args != null)
                        {
                            OnPercentageChanged(args);
                        }
                        break;
                    }
                    else
                    {
                        var args = launcher.Evaluate();
                        if (args != null)
                        {
                            OnPercentageChanged(args);
                        }
                    }

                    var nlLink = new SuggNodeLink();
                    nlLink.Tag = link;

                    // iCnt is incremented before formatting, so rows are numbered 01, 02 and so
                    // on.
                    nlLink.Text = String.Format(CultureInfo.InvariantCulture, "{0:00} {1}", ++iCnt, link.SourceUrl);
                    nlLink.TopItemChars = key.Length;
                    nlLink.TopItemWords = nodeLink.TopItemWords;

                    nlLink.SourceUrl = link.SourceUrl;
                    nlLink.DestinationUrl = link.Url;
                    nlLink.AnchorText = link.AnchorText;
                    nlLink.LinkType = link.LinkType;
                    nlLink.NoFollow = link.NoFollow;
                    nlLink.Sponsored = link.Sponsored;
                    nlLink.Ugc = link.Ugc;
                    nlLink.NoFollowImg = link.NoFollow ? nofollowIcon : followIcon;
                    // Sponsored and Ugc reuse the nofollow icon when they are set.
                    nlLink.SponsoredImg = link.Sponsored ? nofollowIcon : followIcon;
                    nlLink.UgcImg = link.Ugc ? nofollowIcon : followIcon;

                    nlLink.CanPassPR = link.CanPassPR;
                    // A link that cannot pass PR shows the nofollow icon instead of the green
                    // tick.
                    nlLink.CanPassPRImg = (link.CanPassPR) ? (canPassPRIcon) : (cannotPassPRIcon);

                    nlLink.DestinationReceivesPR = link.DestinationReceivesPR;
                    // True shows a green tick, false a red X, and an unknown value a gray question
                    // mark.
                    if (link.DestinationReceivesPR.HasValue)
                    {
                        if (link.DestinationReceivesPR.Value)
                        {
                            nlLink.DestinationReceivesPRImg = dstReceivesYesPRIcon;
                        }
                        else
                        {
                            nlLink.DestinationReceivesPRImg = dstReceivesNotPRIcon;
                        }
                    }
                    else
                    {
                        nlLink.DestinationReceivesPRImg = dstReceivesPrUnknownIcon;
                    }

                    nlLink.DestinationWastesPR = link.DestinationWastesPR;
                    // The meaning is reversed here: true shows a red X, false stays blank, and an
                    // unknown value shows a gray question mark.
                    if (link.DestinationWastesPR.HasValue)
                    {
                        if (link.DestinationWastesPR.Value)
                        {
                            nlLink.DestinationWastesPRImg = dstWastesYesPRIcon;
                        }
                        else
                        {
                            nlLink.DestinationWastesPRImg = dstWastesNotPRIcon;
                        }
                    }
                    else
                    {
                        nlLink.DestinationWastesPRImg = dstWastesPrUnknownIcon;
                    }

                    nlLink.Title = link.Title;
                    nlLink.MyIsLeaf = true;

                    nodeLink.Nodes.Add(nlLink);
                }
            }

            {
                // Reached only when the run was not stopped, this gives a last progress update.
                // Setting Stopped afterwards marks the build as finished and silences any later
                // progress events.
                var args = launcher.Evaluate();
                if (args != null)
                {
                    OnPercentageChanged(args);
                }
                this.Stopped = true;
            }
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Once a run has been stopped or has finished, no progress reaches subscribers.
            if (this.Stopped)
            {
                return;
            }
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
