/*
 * Collects every style element and every stylesheet link of a parsed page into numbered
 * CssBlockDescriptor objects, resolving their URLs against the page address or a base element.
 * While walking the nodes it counts distinct stylesheet URLs and repeats of a URL already seen.
 * When a body-opening coordinate is given, it also picks out the blocks for which IsAfterPosition
 * returns true. GetPageStyleDescriptors fills all four properties in one pass.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
    public class CssBlockHolder
    {
        public List<CssBlockDescriptor> CssBlocks { get; private set; }

        public int UniqueHrefNr { get; private set; }
        public List<CssBlockDescriptor> BlockingStyles { get; private set; }
        public int DuplicateHrefNr { get; private set; }


        public static CssBlockHolder GetPageStyleDescriptors(HtmlDocument dom, Uri pageUri,
           Point bodyOpening)
        {
            var retVal = new CssBlockHolder();
            // On a missing document only CssBlocks is set, to an empty list; BlockingStyles stays
            // null and both counts stay zero.
            if (dom == null || dom.DocumentNode == null)
            {
                retVal.CssBlocks = new List<CssBlockDescriptor>();
                return retVal;
            }

            var documentNode = dom.DocumentNode;

            var head = documentNode.SelectSingleNode("/html[1]/head[1]");

            // The base element is looked up in the head first, then in the whole document; without
            // one, relative URLs resolve against the page address itself.
            var baseNode = PageData.SelectSingleNodeWithFallback(head, "base[1]", documentNode);

            var baseUri = pageUri;

            if (baseNode != null)
            {
                baseUri = PageData.GetBaseUri(pageUri, baseNode);
            }
            var descriptors = new List<CssBlockDescriptor>();
            var blocks = new List<CssBlockDescriptor>();
            // Keys are absolute URL strings compared case-sensitively, so two URLs that differ
            // only in letter case count as different.
            var dic = new Dictionary<string, string>(StringComparer.InvariantCulture);
            int duplicateHrefNr = 0;

            string linkTx = "link";
            string relTx = "rel";
            string styleTx = "stylesheet";
            
            // Note, this is one of the rare occasions where the xpath contains two search expressions one after another.
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "//style|//{0}[translate(@{1},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='{2}']",
                linkTx, relTx, styleTx);
            // The translate call lowercases rel before comparing, so rel="StyleSheet" matches, but
            // a rel holding several tokens, such as "alternate stylesheet", does not.
            var cssNodes = dom.DocumentNode.SelectNodes(xpath);

            CssBlockDescriptor descriptor = null;
            if (cssNodes != null && cssNodes.Count() > 0)
            {
                int nr = 0;
                foreach (var node in cssNodes)
                {
                    descriptor = CssBlockDescriptor.GetCssBlockDescriptor(node, pageUri, baseUri);
                    // Numbers start at 1 and follow the order of the node list, counting style and
                    // link nodes together.
                    descriptor.StyleNr = nr = nr + 1;

                    descriptors.Add(descriptor);

                    if (descriptor.Url != null)
                    {
                        string absoluteUrl = descriptor.Url.ToString();
                        // Example: hrefs a.css, b.css, a.css give UniqueHrefNr 2 and
                        // DuplicateHrefNr 1; style blocks without a URL count in neither.
                        if (dic.ContainsKey(absoluteUrl))
                        {
                            duplicateHrefNr++;
                        }
                        else
                        {
                            dic[absoluteUrl] = absoluteUrl;
                        }
                    }
                    // Point.Empty means no body position is known, so BlockingStyles stays empty.
                    if (bodyOpening != Point.Empty)
                    {
                        if (descriptor.IsAfterPosition(bodyOpening))
                        {
                            blocks.Add(descriptor);
                        }
                    }
                }// end of loop all style nodes
            }

            retVal.CssBlocks = descriptors;
            retVal.BlockingStyles = blocks;
            retVal.UniqueHrefNr = dic.Count;
            retVal.DuplicateHrefNr = duplicateHrefNr;
            return retVal;
        }

      
    }
}
