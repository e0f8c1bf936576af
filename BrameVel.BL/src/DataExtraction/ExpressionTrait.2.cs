/*
 * Adds an extension method that runs an expression's XPath against a page's parsed HTML and turns
 * each matched node into a SnippetDescriptor, in the order the iterator yields them.
 */
namespace BrameVel.BL.DataExtraction
{
    using System.Collections.Generic;
    using System.Xml.XPath;
    using BrameVel.BL.Filters;
    using BrameVel.Spider.DB.Entities;
    using BrameVel.Spider.Helper;

    public static class ExpressionTrait
    {
        public static IList<SnippetDescriptor> SelectSnippets(
            this Expression @this,
            PageHolder pageHolder)
        {
            // A null holder, or a page without a DOM, yields an empty list rather than null.
            if (pageHolder == null)
            {
                return new List<SnippetDescriptor>();
            }

            HtmlAgilityPack.HtmlDocument dom = pageHolder.Dom;
            if (dom == null)
            {
                return new List<SnippetDescriptor>();
            }

            List<SnippetDescriptor> result = new List<SnippetDescriptor>();

            HtmlAgilityPack.HtmlNodeNavigator nav = (HtmlAgilityPack.HtmlNodeNavigator)dom.CreateNavigator();
            XPathNodeIterator itnav = nav.Select(@this.Value);
            while (itnav.MoveNext())
            {
                XPathNavigator xPathSnippetNavigator = itnav.Current;

                SnippetDescriptor snippet = SnippetDescriptor.GetSnippetDescriptor(xPathSnippetNavigator, @this.Action);

                result.Add(snippet);

                // With FirstOnly set, the loop stops after the first match, so the list has at
                // most one item.
                if (@this.FirstOnly)
                {
                    break;
                }
            }

            return result;
        }
    }
}
