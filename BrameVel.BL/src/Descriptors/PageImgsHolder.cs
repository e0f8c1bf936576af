/*
 * Lists every img element in the page in document order and counts its distinct image URLs. Each
 * src is resolved against the base element when there is one. Each descriptor gets a 1-based
 * number in document order. The distinct count excludes data URIs and images whose src is missing
 * or blank, because these have no Url.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Descriptors
{
	public class PageImgsHolder
	{
        /// <example>
        /// <img /> 
        /// img src="logo.png" alt="BrameVel" title="BrameVel Logo"  />
        /// </example>
        public List<ImgDescriptor> Imgs { get; private set; }

        public int UniqueSrcNr { get; private set; }

        public static PageImgsHolder GetPageImgDescriptors(HtmlDocument dom, CrawledPage page, Uri pageUri, bool multiSubDomainExploration)
        {
            PageImgsHolder holder = new PageImgsHolder();

            // A missing document yields an empty list and a UniqueSrcNr of 0.
            if ((dom == null) || (dom.DocumentNode == null))
            {
                holder.Imgs = new List<ImgDescriptor>();
                return holder;
            }

            HtmlNode root = dom.DocumentNode;

            HtmlNode head = root.SelectSingleNode("/html[1]/head[1]");

            HtmlNode baseNode = PageData.SelectSingleNodeWithFallback(head, "base[1]", root);

            Uri baseUri = pageUri;
            if (baseNode != null)
            {
                baseUri = PageData.GetBaseUri(pageUri, baseNode);
            }

            List<ImgDescriptor> list = new List<ImgDescriptor>();
            // Keys compare case-sensitively on the absolute URL text. Three images where two share
            // a src and the third is a data URI therefore give a UniqueSrcNr of 1.
            Dictionary<string, string> uniqueSrc = new Dictionary<string, string>(StringComparer.InvariantCulture);

            IEnumerable<HtmlNode> nodes = dom.DocumentNode.SelectNodes("//img");
            ImgDescriptor imgDescriptor = null;
            if ((nodes != null) && (nodes.Count() > 0))
            {
                int imgNr = 0;
                foreach (HtmlNode node in nodes)
                {
                    imgDescriptor = ImgDescriptor.GetImgDescriptor(node, page, pageUri, multiSubDomainExploration, baseUri);
                    imgDescriptor.ImgNr = ++imgNr;
                        
                    list.Add(imgDescriptor);

                    if (imgDescriptor.Url != null)
                    {
                        var uriString = imgDescriptor.Url.ToString();
                        uniqueSrc[uriString] = uriString;
                    }
                }
            }

            holder.Imgs = list;
            holder.UniqueSrcNr = uniqueSrc.Count;
            return holder;
        }
	}
}
