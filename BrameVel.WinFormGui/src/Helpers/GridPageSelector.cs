/*
 * Adapts a DataGridView to IPageSelector: the current row's item of type T is turned into a
 * crawled page by the supplied function, and every cell entry raises PageNodeSelected with that
 * page.
 */
using System;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
  public class GridPageSelector<T> : IPageSelector where T : class
  {
    protected Func<T, CrawledPage> funcTransform;
    protected DataGridView grid;

    public GridPageSelector(DataGridView grid, Func<T, CrawledPage> funcTransform)
    {
      this.grid = grid;
      this.funcTransform = funcTransform;

      // Moving between cells of the same row also raises the event.
      this.grid.CellEnter += new DataGridViewCellEventHandler(grid_CellEnter);
    }

    void grid_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      CrawledPage page = GetSelectedPage();
      OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));
    }
    #region IPageSelector Members

    public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
    {
      // Copying the handler to a local keeps it from going null between the check and the call.
      var handler = PageNodeSelected;
      if (handler != null) handler(sender, e);
    }
    public virtual CrawledPage GetSelectedPage()
    {
      T curr = GridToolsHelper.GetCurrentRowItem<T>(grid);
      return funcTransform(curr);
    }

    public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

    #endregion
  }
}
