/*
 * Describes how to read one provider's backlink export: field separator, file extension, where the
 * header row sits and how the URL column is found. A fixed set of providers is built once in the
 * static constructor and exposed both as static fields and through a copied list.
 */
using System.Collections.Generic;
using BrameVel.BL.CSV;

namespace BrameVel.BL.UrlImport
{
    public class LinksCsvDescriptor : CsvDescriptor
    {
        public static LinksCsvDescriptor GWT;
        public static LinksCsvDescriptor BWT;
        public static LinksCsvDescriptor YWT;
        public static LinksCsvDescriptor Majestic;
        public static LinksCsvDescriptor MozOSE;
        public static LinksCsvDescriptor SEMRush;
        public static LinksCsvDescriptor aHrefs;
        public static LinksCsvDescriptor SearchMetrics;
        public static LinksCsvDescriptor SEOkicks;
        public static LinksCsvDescriptor Sistrix;
        public static LinksCsvDescriptor WebMeUp;
        public static LinksCsvDescriptor OpenLinkProfiler;

        public bool HasUrlProtocol { get; set; }

        /// <summary>
        /// Zero-based row that holds the column names; rows above it are skipped, and it is
        /// searched for UrlFieldName. The default 0 makes the first row the header, and -1 means
        /// there is no header, so every row is data.
        /// </summary>
        public int HeaderRowIndex { get; set; }

        /// <summary>
        /// Fixed zero-based URL column, used when no header name matched; -1 means none, so the
        /// column is guessed from the first cell that looks like a URL.
        /// </summary>
        public int UrlFieldIndex { get; set; }
        public string UrlFieldName { get; set; }
        public string Extension { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Its initializer runs before the static constructor body, so the list exists when the
        /// providers are added.
        /// </summary>
        private static List<LinksCsvDescriptor> backLinkProviders = new List<LinksCsvDescriptor>();

       

        static LinksCsvDescriptor()
        {
            backLinkProviders.Add(GWT = new LinksCsvDescriptor() { Name = "Google Search Console" });
            backLinkProviders.Add(BWT = new LinksCsvDescriptor() { Name = "Bing Webmaster Tools", UrlFieldName = "Source URL" });
            backLinkProviders.Add(YWT = new LinksCsvDescriptor() {Name = "Yandex.Webmaster", Extension = "txt", FieldSeparator = '\t', HasUrlProtocol = false, HeaderRowIndex = -1, UrlFieldIndex = 1 });
            backLinkProviders.Add(Majestic = new LinksCsvDescriptor() { Name = "Majestic"});
            backLinkProviders.Add(MozOSE = new LinksCsvDescriptor() { Name = "Open Site Explorer", HeaderRowIndex = 5 });
            backLinkProviders.Add(SEMRush = new LinksCsvDescriptor() { Name = "SEMRush" });
            backLinkProviders.Add(aHrefs = new LinksCsvDescriptor() { Name = "aHrefs", FieldSeparator = '\t' });
            backLinkProviders.Add(SearchMetrics = new LinksCsvDescriptor() { Name = "SearchMetrics", HasUrlProtocol = false, UrlFieldName = "Backlink Page" });
            backLinkProviders.Add(SEOkicks = new LinksCsvDescriptor() { Name = "SEOKicks", FieldSeparator = ';' });
            backLinkProviders.Add(Sistrix = new LinksCsvDescriptor() { Name = "Sistrix", FieldSeparator = ';' });
            backLinkProviders.Add(WebMeUp = new LinksCsvDescriptor() { Name = "WebMeUp", FieldSeparator = '\t' });
            backLinkProviders.Add(OpenLinkProfiler = new LinksCsvDescriptor() { Name = "Open Link Profiler" });
        }

        public LinksCsvDescriptor()
        {
            HasUrlProtocol = true;
            UrlFieldIndex = -1;
            Extension = "csv";
            FieldSeparator = ',';
        }



        public override string ToString()
        {
            return this.Name;
        }

        public static List<LinksCsvDescriptor> GetKnownProviders()
        {
            // The list is a copy, but its entries are the shared static descriptors, so changing a
            // property on one changes it for every caller.
            return new List<LinksCsvDescriptor>(backLinkProviders);
        }
    }
}
