/*
 * Turns cell entry in a DataGridView into a page-selection event. The constructor subscribes to
 * the grid's CellEnter. Each time a cell is entered, the current row's item goes through the
 * supplied transform to get a CrawledPage, which is raised through PageNodeSelected. Subclasses
 * change the mapping by overriding GetSelectedPage.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Helpers
{
    public class GridPageSelector<T>: IPageSelector where T: class
    {
        protected DataGridView grid;
        protected Func<T, CrawledPage> funcTransform;

        public GridPageSelector(DataGridView grid, Func<T, CrawledPage> funcTransform)
        {
            this.grid = grid;
            this.funcTransform = funcTransform;
            // This fires on every cell entered, so moving between cells of the same row raises the
            // event again for the same page.
            this.grid.CellEnter += grid_CellEnter;
        }

        private void grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var page = GetSelectedPage();
            OnPageNodeSelected(sender, new CrawledPageEventArgs(page));
        }

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            // Copying the delegate to a local before the null check means the handler invoked is
            // the one that was checked.
            var handler = PageNodeSelected;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;


        public virtual CrawledPage GetSelectedPage()
        {
            var item = grid.GetCurrentRowItem<T>();
            var page = funcTransform(item);
            return page;
        }
    }

}
