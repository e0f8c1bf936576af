/*
 * Builds a CSS selector path for an HTML element by climbing its parents to the document node,
 * writing each element as its name, a #id if the id is non-blank, and one .class per
 * whitespace-separated class.
 */
using System;
using HtmlAgilityPack;
using System.Text;

namespace BrameVel.BL.Utils
{
  public class CssPathHelper
  {
    private static char[] whiteSpaces = new char[] { ' ', '\t', '\r', '\n' };

    public static string FindCssPath(HtmlNode node)
    {
      StringBuilder sbPath = new StringBuilder();
      while (node != null)
      {
        switch (node.NodeType)
        {
          case HtmlNodeType.Element:
            StringBuilder sbTag = new StringBuilder();

            sbTag.Append(node.Name);

            string id = node.GetAttributeValue("id", null);
            if (id != null) id = id.Trim();
            if (!string.IsNullOrEmpty(id))
            {
              sbTag.Append("#");
              sbTag.Append(id);
            }

            string _cssClass = node.GetAttributeValue("class", null);
            if (_cssClass != null) _cssClass = _cssClass.Trim();
            if (!string.IsNullOrEmpty(_cssClass))
            {
              string[] classes = _cssClass.Split(whiteSpaces, StringSplitOptions.RemoveEmptyEntries);
              foreach (string _cls in classes)
              {
                sbTag.Append(".");
                sbTag.Append(_cls);
              }
            }
            if (sbPath.Length != 0)
            {
              sbTag.Append(" ");
            }
            // Prepending yields outer-to-inner order: a p with class "a b" inside a div with id
            // "main" under body and html gives "html body div#main p.a.b".
            sbPath.Insert(0, sbTag);
            node = node.ParentNode;
            break;

          case HtmlNodeType.Document:
            return sbPath.ToString();

          default:
            // A start node that is not an element throws, as does a parent chain that ends without
            // a document node.
            throw new ArgumentException("Only elements are supported");
        }
      }
      throw new ArgumentException("Node was not in a document");
    }
  }
}
