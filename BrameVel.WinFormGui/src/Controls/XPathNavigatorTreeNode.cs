/*
 * Wraps one XPath navigator position as a tree node whose text looks like the markup there: an
 * opening tag with attributes for elements and the root, or the cleaned value for anything else.
 * Setting Navigator rebuilds the node, reading text, line and column, and adds one empty
 * placeholder child when the position has children. For HtmlAgilityPack navigators the HTML node
 * is kept, and only then do the XPath and HTML getters return text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using HtmlAgilityPack;
using BrameVel.BL.Utils;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
	public class XPathNavigatorTreeNode : TreeNode, ISourceCoordItem, IDomNode
	{
		/// <summary>
		/// Only stored here; nothing in this class reads or sets it.
		/// </summary>
		private bool _hasExpanded;
		private XPathNavigator _navigator;

		public XPathNavigatorTreeNode()
		{
		}

		public XPathNavigatorTreeNode(XPathNavigator navigator)
		{
			Navigator = navigator;
		}

		public bool HasExpanded
		{
			get { return _hasExpanded; }
			set { _hasExpanded = value; }
		}

		public XPathNavigator Navigator
		{
			get { return _navigator; }
			set
			{
				_navigator = value;
				Initialize();
			}
		}

		public string GetDisplayText()
		{
            if (_navigator == null)
                return String.Empty;

            var displayText = new StringBuilder();

		    switch (_navigator.NodeType)
		    {
                case XPathNodeType.Root:
                case XPathNodeType.Element:
                    displayText.AppendFormat("<{0}", _navigator.Name);
                    if (_navigator.HasAttributes)
                    {
                        // A clone walks the attributes, so _navigator stays on the element itself.
                        XPathNavigator attrNav = _navigator.Clone();
                        if (attrNav.MoveToFirstAttribute())
                        {
                            do
                            {
                                string attrValue = attrNav.Value;
                                if (attrValue.IndexOfAny(nlChars) != -1)
                                {
                                    var value = new StringBuilder(attrValue);
                                    // CRLF is replaced first so it becomes one space, not two: a
                                    // value of a, CR, LF, b shows as "a b".
                                    value.Replace("\r\n", " ");
                                    value.Replace('\r', ' ');
                                    value.Replace('\n', ' ');
                                    attrValue = value.ToString();
                                }
                                const int maxAttrLen = 1024;
                                if (attrValue.Length > maxAttrLen)
                                {
                                    const string postFix = " [...]";
                                    // Keeps 1018 characters and appends the 6-character marker, so
                                    // a long value ends at exactly 1024 characters.
                                    attrValue = attrValue.Substring(0, maxAttrLen - postFix.Length) + postFix;
                                }
                                displayText.AppendFormat(" {0}=\"{1}\"", attrNav.LocalName, attrValue);
                            } while (attrNav.MoveToNextAttribute());
                        }
                    }
                    // An element with children gets only an opening tag; no closing tag is added
                    // here.
                    if (!_navigator.HasChildren)
                    {
                        displayText.Append(" />");
                    }
                    else
                    {
                        displayText.Append(">");
                    }
                    break;
                default:
                    // Text, comments and other non-element nodes show their value on a single
                    // line.
                    displayText.Append(StripNonPrintableChars(_navigator.Value));
                    break;
            }

		    return displayText.ToString();
		}

        public void Initialize()
        {
            string txt = string.Empty;
            // Clearing first means a node given a new navigator loses any children loaded for the
            // old one.
            Nodes.Clear();
            this.htmlNode = null;
            if (_navigator != null)
            {
                txt = GetDisplayText();
                this.GetCoordinates();
                if (_navigator.NodeType == XPathNodeType.Root || _navigator.NodeType == XPathNodeType.Element)
                {
                    this.TagName = _navigator.Name;
                }
                if (_navigator.HasChildren)
                {
                    // This empty child only makes the tree draw an expand sign; it has no
                    // navigator.
                    Nodes.Add(String.Empty);
                }
            }
            Text = txt;
        }

        private string StripNonPrintableChars(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;
            // Example: tab, "foo", CR, LF, "bar", LF is trimmed to "foo", CR, LF, "bar", then
            // loses the CR, and the LF becomes a space, giving "foo bar".
            value = value.Trim('\r', '\n', '\t');
            value = value.Replace("\r", null);
            value = value.Replace("\n", " ");
            value = value.Replace("\t", null);
            return value;
        }

        private void GetCoordinates()
        {
            // -1 stays when the navigator offers no line information.
            this.LineNumber = -1;
            this.LinePosition = -1;

            HtmlNodeNavigator hnav = this._navigator as HtmlNodeNavigator;
            if (hnav != null)
            {
                HtmlNode hnode = hnav.CurrentNode;
                if (hnode != null)
                {
                    this.LineNumber = hnode.Line;
                    this.LinePosition = hnode.LinePosition;
                    this.htmlNode = hnode;
                }
                // HTML navigators return here, so the XML line-info check runs only for other
                // navigators, and htmlNode is not assigned for them.
                return;
            }

            IXmlLineInfo linfo = this._navigator as IXmlLineInfo;
            if (linfo != null)
            {
                this.LineNumber = linfo.LineNumber;
                this.LinePosition = linfo.LinePosition;
            }
        }

	    public int LineNumber { get; set; }

	    public int LinePosition { get; set; }

	    public string TagName { get; private set; }

        public string GetXPath()
        {
            if (this.htmlNode == null)
                return null;
            return XPathHelper.FindXPathCompact(this.htmlNode);
        }

        public string GetOuterHtml()
        {
            if (this.htmlNode == null)
                return null;
            return this.htmlNode.OuterHtml;
        }

        public string GetInnerHtml()
        {
            if (this.htmlNode == null)
                return null;
            return this.htmlNode.InnerHtml;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this array is ready when the
        /// constructor's Navigator assignment builds the display text.
        /// </summary>
        private char[] nlChars = new char[] { '\r', '\n' };
        private HtmlNode htmlNode;

        /// <summary>There are certain node types we're not allowed to ask for XPath </summary>
        internal bool CanGetXPath
        {
            get
            {
                // With no HTML node, as for XML navigators, XPath is not offered; among HTML nodes
                // only elements and the document qualify, so text and comment nodes return false.
                if (this.htmlNode == null)
                    return false;
                switch (this.htmlNode.NodeType)
                {
                    case HtmlNodeType.Element:
                    case HtmlNodeType.Document:
                        return true;
                }
                return false;
            }
        }
	}
}
