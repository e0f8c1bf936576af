/*
 * Suggestion tree row for an image, holding group values, text, page and image URLs, alt text,
 * title, a nullable width and height, leaf and dummy flags, and an untyped Tag.
 */
using System;
using System.Drawing;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggNodeImage
    {
        Object Image { get; set; }

        String GroupValue { get; set; }
        String GroupedValue { get; set; }

        String Text { get; set; }

        Uri PageUrl { get; set; }

        Uri ImageUrl { get; set; }
        String AltText { get; set; }
        String Title { get; set; }

        int? Width { get; set; }
        int? Height { get; set; }

        Boolean MyIsLeaf { get; set; }
        Boolean IsDummy { get; set; }

        Object Tag { get; set; }
    }
}
