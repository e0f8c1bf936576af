/*
 * Maps the image grid's current row to a crawled page, using the inherited source transform or a
 * stored destination transform. The UseDestination flag is read on every call, so toggling it
 * changes later selections immediately.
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
        Func<ImgDescriptor, CrawledPage> funcTransformDst;
        public GridPageSelectorImg(DataGridView grid, Func<ImgDescriptor, CrawledPage> funcTransformSrc, Func<ImgDescriptor, CrawledPage> funcTransformDst) : 
            base(grid, funcTransformSrc)
        {
            this.funcTransformDst = funcTransformDst;
        }

        public bool UseDestination { get; set; }
        public override CrawledPage GetSelectedPage()
        {
            if (UseDestination)
            {
                // Destination mode reads the current row directly and returns the destination
                // function's result unchanged.
                var cur = GridToolsHelper.GetCurrentRowItem<ImgDescriptor>(grid);
                var page = funcTransformDst(cur);
                return page;
            }
            else
            {
                return base.GetSelectedPage();
            }
        }

    }

}
