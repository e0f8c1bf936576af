/*
 * Suggestion tree row holding a group value and its grouped value, the display text, top item
 * chars, words, width and lines, status code, canonical, referrer and title. MyIsLeaf and IsDummy
 * flag the node kind, and Tag carries an untyped payload.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggNode
    {
        object Bitmap { get; set; }

        String GroupValue { get; set; }
        String GroupedValue { get; set; }

        String Text { get; set; }

        int TopItemChars { get; set; }
        int TopItemWords { get; set; }
        int TopItemWidth { get; set; }
        int TopItemLines { get; set; }

        Object StatusCodeIcon { get; set; }
        String StatusCodeText { get; set; }
        String Canonical { get; set; }
        String Referrer { get; set; }
        String Title { get; set; }

        Boolean MyIsLeaf { get; set; }
        Boolean IsDummy { get; set; }

        Object Tag { get; set; }
    }
}
