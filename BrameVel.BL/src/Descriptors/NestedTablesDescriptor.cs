using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
    /// <summary>
    /// Collects the position of every table that sits inside another table.
    /// </summary>
    public class NestedTablesHolder
    {
        public List<NestedTableDescriptor> List { get; private set; }
        /// <summary>
        /// Throws if List was never set, but both paths of GetNestedTables always set it.
        /// </summary>
        public int Count { get { return this.List.Count; } }

        /// <summary>
        /// Parses all nested tables and returns the list of descriptions - <see cref="NestedTableDescriptor"/>.
        /// </summary>
        /// <param name="dom">The HtmlDocument</param>
        public static NestedTablesHolder GetNestedTables(HtmlDocument dom)
        {
            NestedTablesHolder holder = new NestedTablesHolder();

            // A missing document gives an empty list rather than null, so Count stays usable.
            if (dom == null || dom.DocumentNode == null)
            {
                holder.List = new List<NestedTableDescriptor>();
                return holder;
            }

            HtmlNode content = dom.DocumentNode;


            List<NestedTableDescriptor> tableDescriptors = new List<NestedTableDescriptor>();

            // all nested table elements under any table element 
            IEnumerable<HtmlNode> nodes = dom.DocumentNode.SelectNodes("//table//table");
            

            // iterate over them 
            if (nodes != null && nodes.Count() > 0)
            {
                NestedTableDescriptor descriptor;

                foreach (HtmlNode node in nodes)
                {
                    descriptor = NestedTableDescriptor.GetDescriptor(node);

                    // add this descriptor object to the list
                    tableDescriptors.Add(descriptor);
                }

            }

            holder.List = tableDescriptors;

            return holder;
        }

    }

    /// <summary>
    /// This descriptor has meaning only to the initiating the UI, to add the Debug Marker intrument 
    /// at the position of any nested table somewhere in the body of the UI.
    /// </summary>
    public class NestedTableDescriptor : ISourceCoordItem
    {
        /// <summary>
        /// Line nr of the start-tag in the html
        /// </summary>
        public int LineNumber { get; set; }
        /// <summary>
        /// Line position of the start-tag in the html
        /// </summary>
        public int LinePosition { get; set; }

        /// <summary>
        /// The code String part for the html type name of the referenced element
        /// </summary>
        public string TagName
        {
            get { return "table"; }
        }


        /// <summary>
        /// Parses a table element and returns a description of it.
        /// </summary>
        /// <param name="node">A &lt;table&gt; wrapping <see cref="HtmlAgilityPack.HtmlNode"/></param>
        /// <returns>Returns a <see cref="NestedTableDescriptor"/> object</returns>
        public static NestedTableDescriptor GetDescriptor(HtmlNode node)
        {
            // A null node raises ArgumentNullException with no parameter name.
            if (node == null)
                throw new ArgumentNullException();

            return new NestedTableDescriptor
            {
                LineNumber = node.Line,
                LinePosition = node.LinePosition
            };
        }
    }
}
