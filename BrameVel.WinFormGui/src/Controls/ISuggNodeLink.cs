/*
 * Suggestion tree row for a link, holding group values, text, source and destination URLs, anchor
 * text, an optional link type, and nofollow, sponsored and ugc flags. CanPassPR is a plain bool,
 * while both destination PR flags are nullable and can therefore hold no value. The leaf and dummy
 * flags and Tag match the other node kinds.
 */
using System;
using BrameVel.Spider.Links;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggNodeLink
    {
        Object Image { get; set; }

        String GroupValue { get; set; }
        String GroupedValue { get; set; }

        String Text { get; set; }

        int TopItemChars { get; set; }
        int TopItemWords { get; set; }

        Uri SourceUrl { get; set; }

        Uri DestinationUrl { get; set; }
        String AnchorText { get; set; }

        EnumLinkType? LinkType { get; set; }
        Boolean NoFollow { get; set; }
        Boolean Sponsored { get; set; }
        Boolean Ugc { get; set; }
        Boolean CanPassPR { get; set; }
        Boolean? DestinationReceivesPR { get; set; }
        Boolean? DestinationWastesPR { get; set; }

        String Title { get; set; }

        Boolean MyIsLeaf { get; set; }
        Boolean IsDummy { get; set; }

        Object Tag { get; set; }
    }
}
