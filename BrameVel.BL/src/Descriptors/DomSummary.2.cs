/*
 * Counts the element nodes of a parsed page and its deepest element nesting with an iterative
 * depth-first walk over an explicit stack, so nesting depth does not grow the call stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
    public class DomSummary
    {

        public int NrTags { get; private set; }
        public int MaxDepth { get; private set; }


        /// <summary>
        /// Perform a depth-first graph traversal to get the number of tags and maxDepth
        /// </summary>
        public static DomSummary GetSummary(HtmlDocument dom)
        {
            var retVal = new DomSummary();
            // An absent document yields zero for both counts.
            if (dom == null || dom.DocumentNode == null)
            {
                return retVal;
            }

            int depth = 0;
            int tags = 0;

            // The document node gets -1, so top-level elements sit at 0: for html > body > div the
            // levels are 0, 1 and 2, giving MaxDepth 2 and NrTags 3.
            const int SInitialLevel = -1;
            int level = SInitialLevel;

            var stack = new Stack<Tuple<HtmlNode, int>>(); 
            stack.Push(Tuple.Create(dom.DocumentNode, level));

            while (stack.Any())
            {
                var x = stack.Pop();
                level = x.Item2;
                if (level > depth) depth = level;
                // Text, comment and other non-element children are neither counted nor descended
                // into.
                foreach (var node in x.Item1.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element))
                {
                    tags++;
                    stack.Push(Tuple.Create(node, level + 1));
                }
            }
            retVal.NrTags = tags;
            retVal.MaxDepth = depth;
            return retVal;
        }
    }
}
