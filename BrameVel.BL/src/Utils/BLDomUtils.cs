/*
 * Finds positions in HTML documents for reporting, as System.Drawing.Point values holding a line
 * in X and a column in Y, or Point.Empty when the input is missing or nothing matches.
 */
using System;
using HtmlAgilityPack;
using System.Drawing;

namespace BrameVel.BL.Utils
{
  public static class BLDomUtils
  {
    public static Point GetBodyOpeningCoords(HtmlDocument dom)
    {
      if (dom == null || dom.DocumentNode == null)
        return Point.Empty;
      HtmlNode doc = dom.DocumentNode;
      // Takes the first body element found by the XPath search.
      HtmlNode body = doc.SelectSingleNode("//body");
      if (body != null)
        return new Point(body.Line, body.LinePosition);
      return Point.Empty;
    }

    public static Point GetTagClosureCoords(string html, string tagName)
    {
      // we use InvariantCulture as this is a closure element
      if (string.IsNullOrEmpty(html))
        return Point.Empty;
      // Scans line by line, ignoring case, and returns the first match 1-based: "</head>" at index
      // 4 of the third line gives (3, 5).
      string s = string.Format(System.Globalization.CultureInfo.InvariantCulture, "</{0}>", tagName);
      using (System.IO.StringReader sr = new System.IO.StringReader(html))
      {
        string line;
        int i = 0;
        while ((line = sr.ReadLine()) != null)
        {
          int pos = line.IndexOf(s, StringComparison.InvariantCultureIgnoreCase);
          if (pos >= 0) // found
          {
            return new Point(i + 1, pos + 1);
          }
          i++;
        }
      }
      return Point.Empty;
    }

    
    public static Point GetLastNonScriptBodyElement(HtmlDocument dom)
    {
      if (dom == null || dom.DocumentNode == null)
        return Point.Empty;
      HtmlNode doc = dom.DocumentNode;
      // Selects the last child node of body that is not a script, a comment or whitespace-only
      // text, so text with content can be the answer.
      HtmlNode node = doc.SelectSingleNode("(//body/child::node())[not(self::script)][not(self::comment())][not(self::text()[not(normalize-space())])][last()]");
      if (node != null)
        return new Point(node.Line, node.LinePosition);
      return Point.Empty;
    }    
  }
}
