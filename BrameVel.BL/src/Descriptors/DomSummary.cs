/*
 * Counts a page's element nodes and their deepest nesting level, walking the tree with an explicit
 * stack instead of recursion.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.Linq;

namespace BrameVel.BL.Descriptors
{
    public class DomSummary
    {
        public int NrTags { get; private set; }
        public int MaxDepth { get; private set; }

        public static DomSummary GetSummary(HtmlDocument dom)
        {
            DomSummary summary = new DomSummary();
            // A null document gives zero for both totals.
            if (dom == null || dom.DocumentNode == null)
                return summary;

            int maxDepth = 0;
            int tagsCount = 0;
            // The document node sits at -1, so top-level elements are at depth 0: html > body >
            // div gives MaxDepth 2 and NrTags 3.
            int parentLevel = -1;

            var parentsQueue = new Stack<Tuple<HtmlNode, int>>();
            parentsQueue.Push(new Tuple<HtmlNode, int>(dom.DocumentNode, parentLevel));

            while (parentsQueue.Any())
            {
                var parentWithDepth = parentsQueue.Pop();
                parentLevel = parentWithDepth.Item2;
                if (parentLevel > maxDepth)
                    maxDepth = parentLevel;
                // Only element nodes are counted or descended into, so text and comment nodes add
                // nothing.
                foreach (var child in parentWithDepth.Item1.ChildNodes.Where(x => x.NodeType == HtmlNodeType.Element))
                {
                    tagsCount++;
                    parentsQueue.Push(new Tuple<HtmlNode, int>(child, parentLevel + 1));
                }
            }
            summary.NrTags = tagsCount;
            summary.MaxDepth = maxDepth;
            return summary;
        }
    }
}
