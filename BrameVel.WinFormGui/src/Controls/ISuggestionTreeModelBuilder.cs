/*
 * Builds a suggestion tree model from a dictionary of string keys to CrawledPage lists, a
 * precomputed total and SuggTreeBuildOptions, and raises PercentageChanged as it goes. Per-level
 * node maximums, pluggable word, width and lines functions, and Stop with its Stopped flag control
 * the build.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggestionTreeModelBuilder
    {
        event EventHandler<ProgressionEventArgs> PercentageChanged;

        int Max1stLevelNodes { get; set; }
        int Max2ndLevelNodes { get; set; }

        Func<String, int> WordCounter { get; set; }
        Func<String, int> WidthComputer { get; set; }
        Func<String, int> LinesComputer { get; set; }

        Boolean Stopped { get; set; }

        void Stop();
        void Start(Dictionary<String, List<CrawledPage>> dic, int preComputedTotal, SuggTreeBuildOptions options);
    }
}
