/*
 * Plain buckets used by HRefLangHolder's two indexes: one holds the descriptors sharing a language
 * code, the other the descriptors sharing a target URL. Each starts with an empty list.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Descriptors
{
	public class HRefLangValue
	{
        public HRefLangValue(string hRefLang)
        {
            HRefLang = hRefLang;
            Descriptors = new List<HRefLangDescriptor>();
        }

        public string HRefLang { get; private set; }

        public List<HRefLangDescriptor> Descriptors { get; private set; }
	}

    public class UrlValue
    {
        public UrlValue(Uri url)
        {
            Url = url;
            Descriptors = new List<HRefLangDescriptor>();
        }

        public Uri Url { get; private set; }

        public List<HRefLangDescriptor> Descriptors { get; private set; }
    }
}
