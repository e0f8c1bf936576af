using System;
using System.Linq;
using Aga.Controls.Tree;
using BrameVel.Spider.Links;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Tree node for one suggestion or one link under it; the builder fills every field, and the
    /// icon properties hold shared static images, so they must not be disposed per node.
    /// </summary>
    public class SuggNodeLink : Node
    {
        public int TopItemChars { get; set; }
        public int TopItemWords { get; set; }

        public Uri SourceUrl { get; set; }
        public Uri DestinationUrl { get; set; }

        public string AnchorText { get; set; }

        public EnumLinkType? LinkType { get; set; }

        public bool NoFollow { get; set; }

        public bool CanPassPR { get; set; }

        /// <summary>
        /// DstReceiverPR is null if not known (no crawling tools from outside inside)
        /// else it is a boolean
        /// </summary>
        public bool? DestinationReceivesPR { get; set; }

        /// <summary>
        /// DstWastesPR is null if not known (no crawling tools from outside inside)
        /// else it is a boolean
        /// </summary>
        public bool? DestinationWastesPR { get; set; }

        public Image NoFollowImg { get; set; }
        public Image CanPassPRImg { get; set; }
        public Image DestinationReceivesPRImg { get; set; }
        public Image DestinationWastesPRImg { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Set by the builder: true for link and warning nodes, false for suggestion headers, so
        /// only headers show an expander.
        /// </summary>
        public bool MyIsLeaf { get; set; }
        public override bool IsLeaf
        {
            get { return MyIsLeaf; }
        }
    }
}
