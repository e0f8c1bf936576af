/*
 * Declares a COM interop view of an HTML script element that exposes only its text. Also declares
 * a links pie graph that fills itself from a LinkFinder by way of its parameters.
 */
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Links;
using BrameVel.Spider.Links;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.PieChart;

namespace MSHTML
{
  /// <summary>
  /// ComImport together with TypeIdentifier lets this local declaration stand for the COM interface
  /// with this GUID. Only the text property is declared, at DispId 1006, and it is marshalled as a
  /// BSTR in both directions.
  /// </summary>
  [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch), System.Runtime.InteropServices.TypeIdentifier]
  public interface IHTMLScriptElement
  {
    //
    // Zusammenfassung:
    //     Gets or sets the script's text.
    //
    // Rückgabewerte:
    //     Returns the text associated with the script element.
    [System.Runtime.InteropServices.DispId(1006)]
    string text { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1006)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1006)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
  }
}

namespace BrameVel.WinFormGui.Controls.BreakDownPie
{
  public class BreakDownPieGraphTLinks<K> : BreakDownPieGraph<K, LinkDescriptor>
  {
    /// <summary>
    /// Requires the inherited parameters to be a PieChartParametersLinks&lt;K&gt; with
    /// BreakDownFunc set; otherwise the cast or the call throws. The breakdown computed from the
    /// link finder is passed to SetDistributionBreakdown.
    /// </summary>
    public void TakeDistributionBreakdown(LinkFinder linkFinder)
    {
      SetDistributionBreakdown(((PieChartParametersLinks<K>) parameters).BreakDownFunc(linkFinder));
    }
  }

}
