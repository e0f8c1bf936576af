/*
 * Finds page selectors on suggestion tab pages, either an IPageSelector stored in a tab's Tag or
 * one taken from its first child control, which may be the selector itself or an IView whose
 * Controller is one. It either registers every selector found or asks the first one found on a tab
 * for its selected crawled page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Helpers
{
  public static class UISuggestionsHelper
  {
    /// <summary>
    /// A tab whose Tag and first control both yield selectors has both registered.
    /// </summary>
    public static void RegisterPageSelectors(TabControl.TabPageCollection tabPages, Action<IPageSelector> regAction)
    {
      foreach (TabPage tabPage in tabPages)
      {
        //1) from tag
        if (tabPage.Tag != null)
        {
          IPageSelector ip = tabPage.Tag as IPageSelector;
          if (ip != null)
          {
            regAction(ip);
          }
        }

        //2) from first tab control
        if (tabPage.Controls != null && tabPage.Controls.Count > 0)
        {
          // Only the first child control is inspected; any others on the tab are ignored.
          Control tabControl = tabPage.Controls[0];
          IPageSelector ip = tabControl as IPageSelector;
          if (ip == null && tabControl is Forms.IView)
            ip = (tabControl as Forms.IView).Controller as IPageSelector;

          if (ip != null)
          {
            regAction(ip);
            continue;
          }
        }

      }
    }
    /// <summary>
    /// The Tag selector wins over the control one; a tab with neither returns null.
    /// </summary>
    public static CrawledPage GetSelectedPage(TabPage tabPage)
    {
      //1)
      if (tabPage.Tag != null)
      {
        IPageSelector selector = tabPage.Tag as IPageSelector;
        if (selector != null)
        {
          return selector.GetSelectedPage();
        }
      }

      //2) controls collection
      if (tabPage.Controls != null && tabPage.Controls.Count > 0)
      {
        Control tabControl = tabPage.Controls[0];
        IPageSelector ip = tabControl as IPageSelector;
        if (ip == null && tabControl is Forms.IView)
          ip = (tabControl as Forms.IView).Controller as IPageSelector;
        if (ip != null)
        {
          return ip.GetSelectedPage();
        }

      }
      return null;


    }
  }
}
