/*
 * Maps the grid's current image-descriptor row to one of two pages. The inherited source transform
 * is used by default, and the separate destination transform is used when UseDestination is set.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    public class GridPageSelectorImg : GridPageSelector<ImgDescriptor>
    {
        private Func<ImgDescriptor, CrawledPage> funcTransformDst;

        public GridPageSelectorImg(DataGridView grid, Func<ImgDescriptor, CrawledPage> funcTransformSrc, Func<ImgDescriptor, CrawledPage> funcTransformDst) : base(grid, funcTransformSrc)
        {
            this.funcTransformDst = funcTransformDst;
        }

        public bool UseDestination { get; set; }

        public override CrawledPage GetSelectedPage()
        {
            // The flag is read on every call, so changing it affects the page raised by the base
            // class's next CellEnter event.
            if (UseDestination)
            {
                var item = grid.GetCurrentRowItem<ImgDescriptor>();
                var page = funcTransformDst(item);
                return page;
            }

            return base.GetSelectedPage();
        }
    }
}
