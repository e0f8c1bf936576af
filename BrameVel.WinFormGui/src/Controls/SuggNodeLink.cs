/*
 * Holds one row of the link tree, either a group header or a link under it, with the group text,
 * the link's source and destination, and its rel and rank-flow flags. Each flag setter stores the
 * value and then picks the matching icon into a read-only image property. The tree's icon columns
 * can read the images while export and other code read the plain flags. Setting a flag is the only
 * way an image property changes, so a node whose flags are never set keeps null images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggNodeLink : Aga.Controls.Tree.Node, ISuggNodeLink
    {
        /// <summary>
        /// Blank 16x16 bitmap shared by every node, so that "no icon" still fills the icon slot
        /// with the same size as the real icons.
        /// </summary>
        static Image emptyImage = new Bitmap(16, 16);

        static Image greenTick = ImgResources._112_Tick_Green_16x16_72;
        static Image redX = ImgResources.delete_16x;
        static Image grayedQuestion = ImgResources.question_mark_gray_16;

        static Image nofollowIcon = ImgResources.nofollow;

        /// <summary>
        /// Icon aliases: a followed link shows the blank image, and a link that cannot pass rank
        /// reuses the nofollow icon. Wasting rank shows a red X for yes, the reverse of receiving
        /// rank, where the red X means no.
        /// </summary>
        static Image followIcon = emptyImage;
        static Image canPassPRIcon = greenTick;
        static Image cannotPassPRIcon = nofollowIcon;
        static Image dstReceivesYesPRIcon = greenTick;
        static Image dstReceivesNotPRIcon = redX;
        static Image dstReceivesPrUnknownIcon = grayedQuestion;
        static Image dstWastesYesPRIcon = redX;
        static Image dstWastesNotPRIcon = emptyImage;
        static Image dstWastesPrUnknownIcon = grayedQuestion;

        #region ISuggNodeLink Members

        /// <summary>
        /// Explicit interface member, reachable only through ISuggNodeLink; the builder puts the
        /// folder or leaf icon here, apart from the per-flag images below.
        /// </summary>
        object ISuggNodeLink.Image { get; set; }


        /// <summary>
        /// Group label after the builder's label, empty-text and trimming steps; the builder copies
        /// it onto every child, so each row carries the group it belongs to.
        /// </summary>
        public string GroupValue { get; set; }

        /// <summary>
        /// Per-row text: the source URL for a link row, or the "other links" message on the
        /// overflow row.
        /// </summary>
        public string GroupedValue { get; set; }

        /// <summary>
        /// Length and word count of the raw group key, before any label function or trimming;
        /// children copy the parent's values.
        /// </summary>
        public int TopItemChars { get; set; }
        public int TopItemWords { get; set; }

        public Uri SourceUrl { get; set; }

        public Uri DestinationUrl { get; set; }
        public string AnchorText { get; set; }

        public EnumLinkType? LinkType { get; set; }

        bool noFollow;
        /// <summary>
        /// For example, true shows the nofollow icon and false shows the blank image.
        /// </summary>
        public bool NoFollow
        {
            get { return noFollow; }
            set
            {
                noFollow = value;
                Image img = value == true ? nofollowIcon : followIcon;
                NoFollowImg = img;
            }
        }

        bool sponsored;
        /// <summary>
        /// Shares the nofollow icon, so a sponsored link looks the same in its column as a nofollow
        /// one.
        /// </summary>
        public bool Sponsored
        {
            get { return sponsored; }
            set
            {
                sponsored = value;
                Image img = value == true ? nofollowIcon : followIcon;
                SponsoredImg = img;
            }
        }

        bool ugc;
        /// <summary>
        /// Also uses the nofollow icon when true and the blank image when false.
        /// </summary>
        public bool Ugc
        {
            get { return ugc; }
            set
            {
                ugc = value;
                Image img = value == true ? nofollowIcon : followIcon;
                UgcImg = img;
            }
        }

        bool canPassPR;
        /// <summary>
        /// True shows the green tick; false shows the nofollow icon rather than a red X.
        /// </summary>
        public bool CanPassPR
        {
            get { return canPassPR; }
            set
            {
                canPassPR = value;
                Image image = value == true ? canPassPRIcon : cannotPassPRIcon;
                CanPassPRImg = image;
            }
        }

        bool? destinationReceivesPR;
        /// <summary>
        /// Three states: true gives the green tick, false the red X, and null (not known) the gray
        /// question mark.
        /// </summary>
        public bool? DestinationReceivesPR
        {
            get { return destinationReceivesPR; }
            set
            {
                destinationReceivesPR = value;

                Image image;
                if (destinationReceivesPR.HasValue)
                {
                    if (destinationReceivesPR.Value)
                        image = dstReceivesYesPRIcon;
                    else
                        image = dstReceivesNotPRIcon;
                }
                else
                {
                    image = dstReceivesPrUnknownIcon;
                }
                DestinationReceivesPRImg = image;
            }
        }

        bool? destinationWastesPR;
        /// <summary>
        /// Inverse meaning to DestinationReceivesPR: true gives the red X, false the blank image,
        /// and null the gray question mark.
        /// </summary>
        public bool? DestinationWastesPR
        {
            get => destinationWastesPR;
            set
            {
                destinationWastesPR = value;

                Image image;
                if (destinationWastesPR.HasValue)
                {
                    if (destinationWastesPR.Value)
                        image = dstWastesYesPRIcon;
                    else
                        image = dstWastesNotPRIcon;
                }
                else
                {
                    image = dstWastesPrUnknownIcon;
                }
                DestinationWastesPRImg = image;
            }
        }

        public Image NoFollowImg { get; private set; }

        public Image SponsoredImg { get; private set; }

        public Image UgcImg { get; private set; }

        public Image CanPassPRImg { get; private set; }

        public Image DestinationReceivesPRImg { get; private set; }

        public Image DestinationWastesPRImg { get; private set; }

        public string Title { get; set; }

        /// <summary>
        /// Backs the IsLeaf override, so link rows and the overflow row show no expander; group
        /// nodes leave it false.
        /// </summary>
        public bool MyIsLeaf { get; set; }

        public override bool IsLeaf => MyIsLeaf;

        /// <summary>
        /// Marks the overflow row added when a group passes the builder's cap; that row carries
        /// only group and message text, no link data.
        /// </summary>
        public bool IsDummy { get; set; }

        public SuggNodeLink() { }

        /// <summary>
        /// Forwards to the base Node.Tag, so the list or descriptor the builder stores is the same
        /// object the tree holds.
        /// </summary>
        object ISuggNodeLink.Tag
        {
            get
            {
                return Tag;
            }
            set
            {
                Tag = value;
            }
        }
        #endregion
    }
}
