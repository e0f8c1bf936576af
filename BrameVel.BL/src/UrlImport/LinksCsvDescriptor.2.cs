/*
 * Describes how to read each known source's links export: file extension, field separator, header
 * row, where the URL sits and whether URLs carry a protocol. The static instances are the known
 * sources, and each overrides only some of the constructor's defaults. GetKnownProviders hands out
 * a new list of them.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.CSV;

namespace BrameVel.BL.UrlImport
{
    public class LinksCsvDescriptor : CsvDescriptor
    {
        /// <summary>
        /// Uses every default: comma-separated csv, URLs with protocol, HeaderRowIndex 0 and
        /// UrlFieldIndex -1.
        /// </summary>
        public static LinksCsvDescriptor GWT = new LinksCsvDescriptor()
        {
            Name = "Google Search Console"
        };
        public static LinksCsvDescriptor BWT = new LinksCsvDescriptor()
        {
            Name = "Bing Webmaster Tools",
            UrlFieldName = "Source URL"
        };

        /// <summary>
        /// The only txt format here, with HeaderRowIndex -1, UrlFieldIndex 1 and URLs without
        /// protocol.
        /// </summary>
        public static LinksCsvDescriptor YWT = new LinksCsvDescriptor()
        {
            Name = "Yandex.Webmaster",
            Extension = "txt",
            FieldSeparator = '\t',
            HasUrlProtocol = false,
            HeaderRowIndex = -1,
            UrlFieldIndex = 1
        };

        public static LinksCsvDescriptor Majestic = new LinksCsvDescriptor()
        {
            Name = "Majestic",
        };

        /// <summary>
        /// Header row at index 5 instead of the default 0.
        /// </summary>
        public static LinksCsvDescriptor MozOSE = new LinksCsvDescriptor()
        {
            Name = "Open Site Explorer",
            HeaderRowIndex = 5,
        };

        public static LinksCsvDescriptor SEMRush = new LinksCsvDescriptor()
        {
            Name = "SEMRush",
        };
        public static LinksCsvDescriptor aHrefs = new LinksCsvDescriptor()
        {
            Name = "aHrefs",
            FieldSeparator = '\t'
        };
        public static LinksCsvDescriptor SearchMetrics = new LinksCsvDescriptor()
        {
            Name = "SearchMetrics",
            HasUrlProtocol = false,
            UrlFieldName = "Backlink Page"
        };
        public static LinksCsvDescriptor SEOkicks = new LinksCsvDescriptor()
        {
            Name = "SEOKicks",
            FieldSeparator = ';'
        };
        public static LinksCsvDescriptor Sistrix = new LinksCsvDescriptor()
        {
            Name = "Sistrix",
            FieldSeparator = ';'
        };
        public static LinksCsvDescriptor WebMeUp = new LinksCsvDescriptor()
        {
            Name = "WebMeUp",
            FieldSeparator = '\t'
        };
        public static LinksCsvDescriptor OpenLinkProfiler = new LinksCsvDescriptor()
        {
            Name = "Open Link Profiler"
        };
        

        /// <summary>
        /// GetKnownProviders returns the providers in this order.
        /// </summary>
        static List<LinksCsvDescriptor> backLinkProviders = new List<LinksCsvDescriptor>(){ GWT, BWT, YWT,
            Majestic, MozOSE, SEMRush, aHrefs, SearchMetrics, SEOkicks, Sistrix, WebMeUp, OpenLinkProfiler };
        /// <summary>
        /// HeaderRowIndex and UrlFieldName are not set here, so they start as 0 and null.
        /// </summary>
        public LinksCsvDescriptor()
        {
            this.HasUrlProtocol = true;
            this.UrlFieldIndex = -1;
            this.Extension = "csv";
            this.FieldSeparator = ',';
        }
        public bool HasUrlProtocol { get; set; }
        public int HeaderRowIndex { get; set; }
        public int UrlFieldIndex { get; set; }
        public string UrlFieldName { get; set; }
        public string Extension { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Each call returns a new list, so callers may change it freely; the descriptors inside
        /// are the shared static instances, and their setters are public.
        /// </summary>
        public static List<LinksCsvDescriptor> GetKnownProviders()
        {
            return new List<LinksCsvDescriptor>(backLinkProviders);
        }
    }
}
