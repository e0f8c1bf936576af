/*
 * Finds every table that sits inside another table at any depth and records its source position.
 * The XPath result contains each inner table once, so a table three levels deep appears once, and
 * the outermost table never appears. Count reads List, which the factory always sets, even to an
 * empty list when there is no document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace BrameVel.BL.Descriptors
{
	public class NestedTablesHolder
	{
       
        public List<NestedTableDescriptor> List { get; private set; }

        public int Count { get { return List.Count; } }

        public static NestedTablesHolder GetNestedTables(HtmlDocument dom)
        {
            NestedTablesHolder holder = new NestedTablesHolder();

            if ((dom == null) || (dom.DocumentNode == null))
            {
                holder.List = new List<NestedTableDescriptor>();
                return holder;
            }

            HtmlNode root = dom.DocumentNode;

            List<NestedTableDescriptor> list = new List<NestedTableDescriptor>();
            
            IEnumerable<HtmlNode> nodes = dom.DocumentNode.SelectNodes("//table//table");
            if ((nodes != null) && (nodes.Count() > 0))
            {
                foreach (HtmlNode node in nodes)
                {
                    NestedTableDescriptor descriptor = NestedTableDescriptor.GetDescriptor(node);
                    list.Add(descriptor);
                }
            }

            holder.List = list;
            return holder;
        }
	}
}
