/*
 * Flags choosing which optional per-group text measures the tree builder computes.
 */
namespace BrameVel.WinFormGui.Controls {

    public class SuggTreeBuildOptions {
        public bool ShowTopItemWords { get; set; }
        public bool ShowTopItemWidth {get;set;}
        public bool ShowTopItemLines { get; set; }
    }
}
