/*
 * Scans a parsed page for script elements, turns each one into a ScriptDescriptor and gathers the
 * totals in one ScriptsHolder. The base URI comes from the page's base element when one is found,
 * otherwise from the page URI, and it is used to resolve every src. Each accepted script gets a
 * 1-based number and its absolute URL is counted once for uniqueness. A script is listed as
 * blocking when it has neither async nor defer and starts before blockingMark.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
    public class ScriptsHolder
    {
        public List<ScriptDescriptor> Scripts { get; private set; }

        public int UniqueSrcNr { get; private set; }

        public List<ScriptDescriptor> BlockingScripts { get; private set; }

        public int DuplicateSrcNr { get; private set; }

        public static ScriptsHolder GetPageScriptDescriptors(HtmlDocument dom, Uri pageUri, Point blockingMark)
        {
            var result = new ScriptsHolder();
            // A missing document gives empty lists and zero counts, never null lists.
            if (dom == null || dom.DocumentNode == null)
            {
                result.Scripts = new List<ScriptDescriptor>();
                result.BlockingScripts = new List<ScriptDescriptor>();
                return result;
            }
            HtmlNode documentNode = dom.DocumentNode;
            HtmlNode head = documentNode.SelectSingleNode("/html[1]/head[1]");
            // Looks for base inside the first head, passing the document node as the fallback.
            HtmlNode baseNode = PageData.SelectSingleNodeWithFallback(head, "base[1]", documentNode);
            Uri baseUri = pageUri;
            if (baseNode != null)
            {
                baseUri = PageData.GetBaseUri(pageUri, baseNode);
            }

            List<ScriptDescriptor> ret = new List<ScriptDescriptor>();
            List<ScriptDescriptor> blockingScripts = new List<ScriptDescriptor>();

            // Keyed by the absolute URL string with a case-sensitive comparer, and inline scripts
            // never enter it. Three scripts sharing one src yield UniqueSrcNr 1 and DuplicateSrcNr
            // 2.
            Dictionary<string, string> uniqueAbsCopyDict = new Dictionary<string, string>(StringComparer.InvariantCulture);
            int dupSrc = 0;
            var scriptNodes = dom.DocumentNode.SelectNodes("//script");
            ScriptDescriptor scriptDesc = null;
            // SelectNodes returns null when nothing matches, so both checks are needed before the
            // loop.
            if (scriptNodes != null && scriptNodes.Count() > 0)
            {
                int scriptNr = 0;
                foreach (HtmlNode node in scriptNodes)
                {
                    scriptDesc = ScriptDescriptor.GetScriptDescriptor(node, pageUri, baseUri);
                    if (scriptDesc == null)
                        continue;
                    // Numbering counts only scripts accepted as JavaScript, so skipped types leave
                    // no gaps.
                    scriptDesc.ScriptNr = ++scriptNr;
                    ret.Add(scriptDesc);
                    if (scriptDesc.Url != null)
                    {
                        string urlCopy = scriptDesc.Url.ToString();
                        if (uniqueAbsCopyDict.ContainsKey(urlCopy))
                        {
                            dupSrc++;
                        }
                        else
                        {
                            uniqueAbsCopyDict[urlCopy] = urlCopy;
                        }
                    }
                    // Point.Empty means there is no marker, and then no script is reported as
                    // blocking.
                    if (!scriptDesc.Async && !scriptDesc.Defer && blockingMark != Point.Empty && scriptDesc.IsBeforePosition(blockingMark))
                    {
                        blockingScripts.Add(scriptDesc);
                    }
                }
            }
            result.Scripts = ret;
            result.BlockingScripts = blockingScripts;
            result.UniqueSrcNr = uniqueAbsCopyDict.Count;
            result.DuplicateSrcNr = dupSrc;
            return result;
        }
    }
}
