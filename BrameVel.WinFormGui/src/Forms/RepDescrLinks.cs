/*
 * Pairs a tab page with the enum value that names a links report, and holds the callbacks and
 * chart settings for that tab's suggestion tree. The constructor gets the page from the given
 * retriever and tags it with the enum value, so the tab can be mapped back to its report. Callers
 * fill in the settable members and then pass the list to DoPlumbing, which copies them into each
 * tree; changes made after that call are not copied.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms {
   public class RepDescrLinks<T> where T : struct,
      IComparable,
      IConvertible,
      IFormattable {
      public RepDescrLinks(T suggEnum, Func<T, ITabPageAdapter> tabRetriever) {
         // The generic constraints cannot require an enum, so the check is made at run time; a
         // struct such as int passes the constraints but throws here.
         if (!typeof(T).IsEnum)
            throw new ArgumentException("T must be an enumerated type");
         ITabPageAdapter page = tabRetriever(suggEnum);
         this.TabPage = page;
         this.SuggEnum = suggEnum;
         TabPage.Tag = suggEnum;
      }

      public ITabPageAdapter TabPage {
         get;
         private set;
      }

      public T SuggEnum {
         get;
         private set;
      }

      public ISuggestionTreeLinksView SuggTree {
         get;
         set;
      }

      public Func<string> DupValueNameFunc {
         get;
         set;
      }

      public Func<bool> IsTabSelectedFunc;

      public Func<string> EmptyTextFunc {
         get;
         set;
      }

      public PieChartParameters<string, BrameVel.Spider.Links.LinkDescriptor> PieChartParams {
         get;
         set;
      }

      public static void DoPlumbing(List<RepDescrLinks<LinksInspectorFormController.EnumLinkInspectorTabs>> reports) {
         foreach (RepDescrLinks<LinksInspectorFormController.EnumLinkInspectorTabs> d in reports) {
            // Descriptors without a tree are skipped; for one that has a tree, null callbacks or
            // chart parameters are handed over as they are.
            if (d.SuggTree != null) {
               ISuggestionTreeLinksView tree = d.SuggTree;
               tree.SetDupValueName(d.DupValueNameFunc);
               tree.SetAllColumnsVisibility();
               tree.SetPieChartParameters(d.PieChartParams);
               tree.SetPieChartLegendVisibility(true);
               tree.SetEmptyTextFuncText(d.EmptyTextFunc);
               tree.SetIsSelectedFunc(d.IsTabSelectedFunc);
            }
         }
      }
   }
}
