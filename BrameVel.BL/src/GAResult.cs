/*
 * Scans a page's script blocks for quoted GA IDs (UA-number-number) and quoted GTM IDs, and builds
 * a GAResult through the GetPageGAResult factory. Each block is searched with two shared compiled
 * regexes. Found IDs are unquoted and kept once per page, while raw match counts are kept aside to
 * derive Missing, Repeated and HasGtmCode at the end. The legacy-code flags are set by any block
 * that holds a GA match and contains the code, and stay set for the rest of the page. A page
 * with no script blocks yields no codes and has Missing set.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Filters;
using System;

namespace BrameVel.BL
{
    /// <summary>
    /// Short summary of the Google Analytics contracts found on a page (or on the whole site).
    /// </summary>
    public class GAResult
    {
        // -----------------------------------------------------------------------------------
        // Builders & Init
        // -----------------------------------------------------------------------------------
        #region Builders & Init

        /// <summary>
        /// Constructor
        /// </summary>
        private GAResult()
        {
        }

        /// <summary>
        /// Prepares regex objects for GA related elements
        /// </summary>
        static GAResult()
        {
            // General pattern for GA Code
            string pattern = @"[""'](UA-[0-9]+-[0-9]+)['""]";
            // Group 0 is the whole match, quotes included, which is why GetUnquotedText trims one
            // character at each end. The two quotes need not be the same kind, and IgnoreCase lets
            // a lowercase ua- ID match too; for example 'UA-12345-6' matches with both quotes.
            regExGA = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

            // General pattern for GTM Code
            pattern = @"[""'](GTM-[^""']+)['""]";
            // A GTM ID runs from GTM- to the next quote of either kind and needs at least one
            // character after the dash; any non-quote characters, spaces included, become part of
            // the ID.
            regExGtm = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        }
        #endregion


        // -----------------------------------------------------------------------------------
        // Static Constructors
        // -----------------------------------------------------------------------------------
        #region Static Constructors

        /// <summary>
        /// Builds a result for a page
        /// </summary>
        public static GAResult GetPageGAResult(PageHolder pageHolder)
        {
            // Only this factory creates instances; when the page has no scripts every list stays
            // empty, every flag stays false, and the closing assignments then set Missing.
            GAResult res = new GAResult();
            // Counts every GA match in every block, duplicates included, unlike PageGACodes, which
            // holds each ID once.
            int numberOfAnalyticsJs = 0;
            // Counts GTM matches the same way; only whether it is zero matters, for HasGtmCode.
            int numberOfGoogleTagManagerJs = 0;

            // Check if we have data to work with (certain crawled items have no scripts blocks)
            if (pageHolder.PageScripts == null || pageHolder.PageScripts.Scripts == null || pageHolder.PageScripts.Scripts.Count == 0)
            {
                // Default empty result
            }

            // Useful data was found
            else
            {

                // Process each script block
                foreach (var scriptDesc in pageHolder.PageScripts.Scripts)
                {
                    // Get the script code
                    string scriptText = scriptDesc.CodeText;

                    // Now search for GA codes
                    // >> Parse the code to find all matching expressions
                    MatchCollection matches = regExGA.Matches(scriptText);

                    int matchesCount = matches.Count;

                    // Adds this block's matches to the page total; the checks below run only when
                    // the block has at least one GA match, so a block with legacy code but no UA
                    // ID leaves the flags untouched.
                    numberOfAnalyticsJs += matchesCount;

                    // Only process when matches were found
                    if (matchesCount != 0)
                    {
                        foreach (Match match in matches)
                        {
                            // The match text is like "UA-1-2" with its quotes; trimming gives
                            // UA-1-2.
                            string pageGACode = GetUnquotedText(match.Groups[0].Value);

                            // Collect the code
                            if (!res.PageGACodes.Contains(pageGACode, StringComparer.InvariantCulture))
                            {
                                // The InvariantCulture comparer is case-sensitive, so IDs that
                                // differ only in letter case, which IgnoreCase lets through, are
                                // stored as separate codes and also set Multiple.
                                res.PageGACodes.Add(pageGACode);
                            }
                        }

                        // Check multiple
                        res.Multiple = (res.PageGACodes.Count > 1);

                        // Syncronous code check for a script block
                        res.HasSynchCode |= (scriptText.IndexOf("pageTracker._trackPageview();", StringComparison.InvariantCulture) != -1);

                        // Urchin code checks
                        res.HasUrchinCode |= (scriptText.IndexOf("urchinTracker()", StringComparison.InvariantCulture) != -1);


                        // Old GA.js code check
                        res.HasOldGaJsCode |= scriptText.IndexOf("/ga.js", StringComparison.InvariantCulture) != -1;

                        // Old (for analytics.js) code check
                        res.HasOldAnalyticsJsCode |= scriptText.IndexOf("ga('create'", StringComparison.InvariantCulture) != -1;

                        // New javascript code for gtag.js
                        res.HasGlobalSiteTagCode |= scriptText.IndexOf("gtag()", StringComparison.InvariantCulture) != -1;
                    }

                    //// Now search for GTM codes

                    //// >> Parse the code to find all matching expressions
                    MatchCollection matchesGTM = regExGtm.Matches(scriptText);
                    // The GTM search runs on every block, whether or not it held a GA match.
                    int matchesGTMCount = matchesGTM.Count;

                    numberOfGoogleTagManagerJs += matchesGTMCount;

                    if (matchesGTMCount != 0)
                    {

                        // >> Process each found result
                        foreach (Match match in matchesGTM)
                        {
                            // Get code text
                            string gtmCode = GetUnquotedText(match.Groups[0].Value);

                            // Collect the code in global struct
                            if (!res.PageGmtCodes.Contains(gtmCode, StringComparer.InvariantCulture))
                            {
                                // Same once-per-page rule as for GA IDs; the raw count above still
                                // includes duplicates.
                                res.PageGmtCodes.Add(gtmCode);
                            }
                        }
                    }
                }
            }

            // Fill some extra results
            res.Missing = (numberOfAnalyticsJs == 0);
            // Compares distinct IDs with raw matches: UA-1-2 found twice gives 1 against 2, so
            // Repeated; UA-1-2 and UA-3-4 found once each give 2 against 2, so not Repeated but
            // Multiple. With no match both are 0 and Repeated is false.
            res.Repeated = (res.PageGACodes.Count != numberOfAnalyticsJs);
            // Set from GTM matches only; Missing above looks at GA matches alone, so a page with
            // only a GTM ID is still Missing.
            res.HasGtmCode = numberOfGoogleTagManagerJs != 0;

            return res;
        }
        #endregion

        // -----------------------------------------------------------------------------------
        // Class Properties
        // -----------------------------------------------------------------------------------
        #region Class Properties

        /// <summary>
        /// Yes if the page has no contracts at all
        /// </summary>
        public bool Missing { get; set; }

        /// <summary>
        /// Yes if a GA tracking code has been found more than once
        /// </summary>
        public bool Repeated { get; set; }

        /// <summary>
        /// Yes if more than one GA tracking code was found on the page
        /// </summary>
        public bool Multiple { get; set; }

        /// <summary>
        /// Yes if working synchronously with the server part (asp, php, dotnet)
        /// </summary>
        public bool HasSynchCode { get; set; }

        /// <summary>
        /// Yes if custom vars are present explicitly 
        /// </summary>
        public bool HasCustomVars { get; set; }

        /// <summary>
        /// Present if page contains UrchinTracker code.
        /// </summary>
        public bool HasUrchinCode { get; set; }


        // Lists the bag of GA codes found on the page.
        public List<string> PageGACodes = new List<string>();


        // Lists one of more codes for GTM.
        public List<string> PageGmtCodes = new List<string>();

        /// <summary>
        /// Gets a value indicating if one or more GTM codes could be found.
        /// </summary>
        public bool HasGtmCode { get; set; }
        

        /// <summary>
        /// Gets a value indicating if old code (pre-universal) has been found
        /// </summary>
        public bool HasOldGaJsCode { get; set; }

        /// <summary>
        /// Gets a value indicating if old code (for analytics.js only) has been found
        /// </summary>
        public bool HasOldAnalyticsJsCode { get; set; }

        /// <summary>
        /// Gets a value indicating if gtag.js code is found.
        /// </summary>
        public bool HasGlobalSiteTagCode { get; set; }

        #endregion


        // -----------------------------------------------------------------------------------
        // Helpers
        // -----------------------------------------------------------------------------------
        #region Helpers


        /// <summary>
        /// Expects an input like :
        /// - "UA-000000-0"
        /// - 'UA-000000-0'
        /// </summary>
        private static string GetUnquotedText(string quotedText)
        {
            // Drops the first and last character; both regexes guarantee two quotes around at
            // least one character, so the length is always enough here.
            return quotedText.Substring(1, quotedText.Length - 2);
        }
        #endregion

        #region Regex holders

        // -----------------------------------------------------------------------------------
        // Static expression used to know wether there is a GA code on a page.
        // -----------------------------------------------------------------------------------
        /// <summary>
        /// Contains the text expression passed to RegEx (Google Analytics)
        /// </summary>
        private static readonly Regex regExGA;

        // -----------------------------------------------------------------------------------
        // Static expression used to know wether there is a GTM code on a page.
        // -----------------------------------------------------------------------------------
        /// <summary>
        /// Contains the text expression passed to RegEx (Google Tag Manager)
        /// </summary>
        private static readonly Regex regExGtm;
        #endregion
    }
}
