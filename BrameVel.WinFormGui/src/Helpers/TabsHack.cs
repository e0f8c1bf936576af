/*
 * Adds hover close boxes and a right-click close menu to the tabs of the first document pane in a
 * DockPanel, reaching the library's non-public tab strip, hit test and tab rectangle members by
 * reflection. DecorateTabStrip must be called to hook the current strip's mouse events, which swap
 * document icons between passive and active closure images as the pointer moves and close
 * documents on click. Tab indexes from the hit test are used directly as indexes into the panel's
 * document array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Helpers
{
  /// <summary>
  /// Implement tab closures and tab context menu
  /// </summary>
  class TabsHack
  {
    readonly object tscLocker = new object();

    DockPaneStripBase tsc;

    PropertyInfo piTsc;
    MethodInfo miHT;
    MethodInfo miGetTabRectangle;

    ContextMenuStrip contextMenuTabs;
    ToolStripMenuItem miCloseTab;
    ToolStripMenuItem miCloseAllButThisTab;
    ToolStripMenuItem miCloseAllTab;
    Form owner;
    DockPanel dockPanel;

    /// <summary>
    /// Index of the last hovered tab, or -1 when the pointer is outside the strip.
    /// </summary>
    volatile int prevTabIdx = -1;

    public TabsHack(Form owner, DockPanel dockPanel, System.ComponentModel.IContainer container)
    {
      this.owner = owner;
      this.dockPanel = dockPanel;

      // Both lookups run once here and throw at construction if the docking library lacks these
      // members, rather than failing later inside a mouse event.
      // Internal in the 2.x docking library, public in 3.x.
      piTsc = typeof(DockPane).GetProperty("TabStripControl", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
      if (piTsc == null)
        throw new ApplicationException("Note for the developer: check for proper tab context menu working after updating docking library");

      miHT = (typeof(DockPaneStripBase)).GetMethod("HitTest", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null);
      if (miHT == null)
        throw new ApplicationException("Note for the developer: check for proper tab context menu working after updating docking library");

      contextMenuTabs = new ContextMenuStrip(container);

      miCloseTab = new ToolStripMenuItem();
      miCloseAllButThisTab = new ToolStripMenuItem();
      miCloseAllTab = new ToolStripMenuItem();

      miCloseTab.AutoSize = true;
      miCloseAllButThisTab.AutoSize = true;
      miCloseAllTab.AutoSize = true;

      this.contextMenuTabs.SuspendLayout();

      this.contextMenuTabs.Items.AddRange(new ToolStripItem[] { miCloseTab, miCloseAllButThisTab, miCloseAllTab });

      miCloseTab.Click += new System.EventHandler(miCloseTab_Click);
      miCloseAllButThisTab.Click += new System.EventHandler(miCloseAllButThisTab_Click);
      miCloseAllTab.Click += new System.EventHandler(miCloseAllTab_Click);

      RefreshMenuLanguage();

      this.contextMenuTabs.ResumeLayout(false);

      // Keeps the menu texts in step with later language changes.
      TheApp.Instance.LanguageChanged += (sender, e) =>
        {
          RefreshMenuLanguage();
        };
    }

    void RefreshMenuLanguage()
    {
      contextMenuTabs.SuspendLayout();
      miCloseTab.Text = Strings.Tabs_CloseTab;
      miCloseAllButThisTab.Text = Strings.Tabs_CloseAllButThisTab;
      miCloseAllTab.Text = Strings.Tabs_CloseAllTab;
      contextMenuTabs.ResumeLayout();
    }
    /// <summary>
    /// Removing the handlers from the previous strip first keeps a re-decorated strip from firing
    /// each handler twice; the lock serialises concurrent calls.
    /// </summary>
    internal void DecorateTabStrip()
    {
      lock (tscLocker)
      {

        //1) remove existing event
        if (this.tsc != null)
        {
          tsc.MouseUp -= new MouseEventHandler(tsc_MouseUp);
          tsc.MouseMove -= new MouseEventHandler(tsc_MouseMove);
          tsc.MouseLeave -= new EventHandler(tsc_MouseLeave);
        }

        //2) new tabs strip
        this.tsc = GetTabsStrip();

        //3) add events
        if (tsc != null)
        {
          tsc.MouseUp += new MouseEventHandler(tsc_MouseUp);
          tsc.MouseMove += new MouseEventHandler(tsc_MouseMove);
          tsc.MouseLeave += new EventHandler(tsc_MouseLeave);//reset prev when moving out
        }
      }


    }
    DockPaneStripBase GetTabsStrip()
    {
      // Only the first pane docked as Document is decorated; with none, no events are hooked.
      DockPane pane = dockPanel.Panes.FirstOrDefault(x => x.DockState == DockState.Document);
      if (pane == null)
        return null;

      return (DockPaneStripBase)this.piTsc.GetValue(pane, null);

    }

    void tsc_MouseMove(object sender, MouseEventArgs e)
    {
      bool ok = false;

      // The hit test's result of -1 is treated as no tab under the pointer.
      int idx = (int)this.miHT.Invoke(this.tsc, new object[] { });
      // After a previous hover, every document except the hovered one gets its normal icon back;
      // ok records whether any icon changed, so the strip is repainted only when needed.
      if (prevTabIdx != -1)//reset others
      {
        var docs = this.dockPanel.DocumentsToArray();
        for (int i = 0; i < docs.Length; i++)
        {
          if (i == idx)
          {
          }
          else
          {
            MyDockableDoc doc = docs[i] as MyDockableDoc;
            if (doc != null)
            {
              Icon prevIcon = doc.Icon;
              var curr = doc.RestoreIcon();
              ok |= curr != prevIcon;

            }
          }
        }
      }
      this.prevTabIdx = idx;

      if (idx != -1)
      {
        MyDockableDoc doc = GetTabDoc(idx);
        if (doc != null)
        {
          Icon prevIcon = doc.Icon;
          Icon curr;
          Rectangle tabXRec = GetTabXRect(idx);
          // The hovered tab shows the active closure icon while the pointer is inside its close
          // box and the passive one elsewhere on the tab.
          if (IsInRect(e.Location, tabXRec))
            curr = doc.SetClosureActiveIcon();
          else
            curr = doc.SetClosurePassiveIcon();

          ok |= curr != prevIcon;
        }
      }

      //3) refresh
      if (ok)
        this.tsc.Refresh();
    }
    bool IsInRect(Point point, Rectangle xRec)
    {
      // Both edges are inclusive, so a 13-pixel-wide box spans 14 pixel columns.
      return point.X >= xRec.X && point.X <= xRec.X + xRec.Width
        && point.Y >= xRec.Y && point.Y <= xRec.Y + xRec.Height;
    }

    Rectangle GetTabXRect(Rectangle tabRec)
    {
      int dx = 10;
      int dy = 4;
      int wdt = 13;
      // The close box is a 13-by-13 square offset 10 right and 4 down from the tab's corner: a tab
      // at (100, 2) gives a box at (110, 6).
      return new Rectangle(tabRec.X + dx, tabRec.Y + dy, wdt, wdt);
    }

    void tsc_MouseLeave(object sender, EventArgs e)
    {
      if (prevTabIdx != -1)
      {
        MyDockableDoc doc = GetTabDoc(prevTabIdx);
        if (doc != null)
        {
          doc.RestoreIcon();
          this.tsc.Refresh();
        }
      }
      // Resetting to -1 lets the next move skip the icon restore loop.
      prevTabIdx = -1;
    }

    void tsc_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != System.Windows.Forms.MouseButtons.Right
        && e.Button != System.Windows.Forms.MouseButtons.Left) return;

      int idx = (int)this.miHT.Invoke(this.tsc, new object[] { });
      if (idx == -1) return;

      // Under Mono the docking library has no focus hook to make the pressed tab, which its press
      // made its pane's active content, the active document: resuming its focus tracking does.
      if (Type.GetType("Mono.Runtime") != null)
      {
        dockPanel.SuspendLayout(false);
        dockPanel.ResumeLayout(false, false);
      }

      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
        // Close needs an active document; the two close-all items need more than one document.
        miCloseTab.Enabled = (dockPanel.ActiveDocument != null);
        miCloseAllTab.Enabled = miCloseAllButThisTab.Enabled = dockPanel.DocumentsCount > 1;

        this.contextMenuTabs.Show(this.tsc, new Point(e.X, e.Y));
      }
      else
      {
        // A left click inside the hovered tab's close box closes the active document.
        Rectangle rec = GetTabXRect(idx);
        if (IsInRect(e.Location, rec))
          dockPanel.ActiveDocument.DockHandler.Close();
      }

    }

    MyDockableDoc GetTabDoc(int tabIdx)
    {
      IDockContent[] docs = this.dockPanel.DocumentsToArray();

      // Out-of-range indexes and documents that are not MyDockableDoc both give null.
      if (tabIdx >= 0 && tabIdx < docs.Length)
      {
        IDockContent doc = docs[tabIdx];

        return doc as MyDockableDoc;
      }

      return null;
    }
    Rectangle GetTabXRect(int tabIdx)
    {
      //note: use reflection since the method is protected
      if (this.miGetTabRectangle == null)
      {
        // Looked up on the runtime type of the strip at first use and then reused.
        this.miGetTabRectangle = this.tsc.GetType().GetMethod("GetTabRectangle_Document", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int) }, null);
        // The 3.x docking library measures a tab object instead (GetTabBounds of Tabs[index]).
        if (this.miGetTabRectangle == null)
          this.miGetTabRectangle = this.tsc.GetType().GetMethod("GetTabBounds", BindingFlags.Instance | BindingFlags.NonPublic);
      }
      object tab = tabIdx;
      if (this.miGetTabRectangle.Name == "GetTabBounds")
        tab = ((System.Collections.IEnumerable)typeof(DockPaneStripBase).GetProperty("Tabs", BindingFlags.Instance | BindingFlags.NonPublic)
          .GetValue(this.tsc, null)).Cast<object>().ElementAt(tabIdx);
      Rectangle tabRec = (Rectangle)this.miGetTabRectangle.Invoke(this.tsc, new object[] { tab });

      return GetTabXRect(tabRec);
    }
    void miCloseTab_Click(object sender, EventArgs e)
    {
      IDockContent active = this.dockPanel.ActiveDocument;

      active.DockHandler.Close();

    }

    void miCloseAllButThisTab_Click(object sender, EventArgs e)
    {
      // DocumentsToArray gives a separate array, so closing documents does not disturb the loop;
      // the activated document is skipped (under Mono, where none is activated, the active one).
      foreach (IDockContent doc in this.dockPanel.DocumentsToArray())
        if (Type.GetType("Mono.Runtime") != null ? doc != this.dockPanel.ActiveDocument : !doc.DockHandler.IsActivated)
          doc.DockHandler.Close();
    }

    void miCloseAllTab_Click(object sender, EventArgs e)
    {
      foreach (IDockContent doc in this.dockPanel.DocumentsToArray())
        doc.DockHandler.Close();
    }


  }
}
