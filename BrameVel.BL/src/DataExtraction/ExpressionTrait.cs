/*
 * Adds SelectSnippets to Expression. It runs the expression's Value as an XPath query over the
 * page's parsed document and builds a SnippetDescriptor with the expression's Action for each
 * matched node. A null holder or document gives an empty list, and FirstOnly keeps at most one
 * match.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.DataExtraction
{
    public static class ExpressionTrait
    {
        public static IList<SnippetDescriptor> SelectSnippets(this Expression @this, PageHolder pageHolder)
        {
            if (pageHolder == null)
            {
                return new List<SnippetDescriptor>();
            }
            HtmlDocument dom = pageHolder.Dom;
            if (dom == null)
            {
                return new List<SnippetDescriptor>();
            }
            List<SnippetDescriptor> list = new List<SnippetDescriptor>();
            var navigator = (HtmlNodeNavigator)dom.CreateNavigator();
            // An invalid XPath in Value makes Select throw, and the exception propagates out of
            // Compute.
            var nodes = navigator.Select(@this.Value);
            while (nodes.MoveNext())
            {
                var current = nodes.Current;
                var snip = SnippetDescriptor.GetSnippetDescriptor(current, @this.Action);
                list.Add(snip);
                if (@this.FirstOnly)
                {
                    break;
                }
            }
            return list;
        }
    }
}
