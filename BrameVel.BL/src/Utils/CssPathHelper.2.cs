/*
 * Builds a CSS-selector-like path for an HtmlAgilityPack element by walking up its parents to the
 * document node. Each element becomes its tag name followed by #id and .class parts, and the parts
 * are joined with spaces from the root down. For example, a div with id " main " and class "a  b"
 * inside body inside html gives "html body div#main.a.b".
 */
using System;
using System.Linq;
using System.Text;

using HtmlAgilityPack;
using System.Web;

namespace BrameVel.BL.Utils
{
    public class CssPathHelper
    {
        /// <summary>
        /// Class-list separators; any other whitespace character stays inside a class name.
        /// </summary>
        static char[] whiteSpaces = new char[] { ' ', '\t', '\r', '\n' };

        public static string FindCssPath(HtmlAgilityPack.HtmlNode node)
        {
            StringBuilder sb = new StringBuilder();

            // A null starting node skips the loop and reaches the final throw.
            while (node != null)
            {

                switch (node.NodeType)
                {
                    case HtmlNodeType.Document:
                        return sb.ToString();
                    case HtmlNodeType.Element:
                        StringBuilder step = new StringBuilder();

                        step.Append(node.Name);

                        string idAttribute = node.GetAttributeValue("id", null);
                        // A whitespace-only id trims to empty and adds no # part.
                        if (idAttribute != null)
                            idAttribute = idAttribute.Trim();
                        if (!string.IsNullOrEmpty(idAttribute))
                        {
                            step.Append("#");
                            step.Append(idAttribute);
                        }

                        string classAttribute = node.GetAttributeValue("class", null);
                        if (classAttribute != null)
                            classAttribute = classAttribute.Trim();
                        if (!string.IsNullOrEmpty(classAttribute))
                        {
                            string[] classes = classAttribute.Split(whiteSpaces, StringSplitOptions.RemoveEmptyEntries);

                            foreach (string className in classes)
                            {
                                step.Append(".");
                                step.Append(className);
                            }
                        }

                        // The first step, the starting node, gets no trailing space; each ancestor
                        // step gets one so it stays separated from the text after it.
                        if (sb.Length != 0)
                        {
                            step.Append(" ");
                        }


                        // Inserting at position 0 puts ancestors before descendants, so the result
                        // reads from the root down.
                        sb.Insert(0, step);
                        node = node.ParentNode;
                        break;
                    // Any non-element node throws, including a text or comment node passed as the
                    // start.
                    default:
                        throw new ArgumentException("Only elements are supported");
                }
            }

            throw new ArgumentException("Node was not in a document");
        }
    }
}
