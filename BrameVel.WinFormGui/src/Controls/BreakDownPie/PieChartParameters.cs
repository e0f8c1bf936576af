/*
 * Settings for a breakdown pie: delegates that produce the title, empty label, others label and
 * per-key labels, plus a colour for each key. The links variant adds the function that computes
 * the breakdown from a LinkFinder.
 */
using BrameVel.BL.Breakdown;
using BrameVel.BL.Links;
using BrameVel.Spider.Links;
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui;

namespace BrameVel.WinFormGui.Controls.BreakDownPie
{
  public class PieChartParameters<K, T>
  {
    public Func<string> TitleFunc { get; set; }
    
    public Func<string> EmptyLabelFunc { get; set; }
    public Func<string> OthersLabelFunc { get; set; }
    public Func<K, string> LabelFunc { get; set; }
    public Dictionary<K, UIColor> SliceColors { get; set; }
    
  }

  public class PieChartParametersLinks<K> : PieChartParameters<K, LinkDescriptor>
  {
      public Func<LinkFinder, DistributionBreakdown<K, LinkDescriptor>> BreakDownFunc { get; set; }
  }

}
