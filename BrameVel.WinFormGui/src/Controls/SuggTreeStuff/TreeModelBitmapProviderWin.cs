/*
 * Supplies the suggestion trees' node images as WinForms bitmaps: the status code icon of a page
 * comes from StatusCodeGuiHelper, leaves show the document image, and folders are drawn once per
 * provider, open or closed, as 16 x 16 bitmaps that every node of the tree shares.
 */
using System.Drawing;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.SuggTreeStuff
{
    public class TreeModelBitmapProviderWin : ITreeModelBitmapProvider
    {
        private readonly Bitmap folderOpened = DrawFolder(true);
        private readonly Bitmap folderClosed = DrawFolder(false);

        public object GetStatusCodeIcon(CrawledPage page)
        {
            return StatusCodeGuiHelper.GetBitmap(page);
        }

        public object GetFolderIcon(bool expanded)
        {
            return expanded ? folderOpened : folderClosed;
        }

        public object GetLeafIcon()
        {
            return Properties.Resources.DocumentHS;
        }

        /// <summary>
        /// A folder with its tab; an opened one shows a lighter front leaning forward.
        /// </summary>
        private static Bitmap DrawFolder(bool opened)
        {
            var bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var back = new SolidBrush(Color.FromArgb(222, 177, 60)))
            using (var front = new SolidBrush(Color.FromArgb(250, 213, 110)))
            using (var edge = new Pen(Color.FromArgb(160, 120, 30)))
            {
                g.FillRectangle(back, 1, 2, 6, 2);
                g.FillRectangle(back, 1, 3, 14, 11);
                g.DrawRectangle(edge, 1, 3, 14, 11);
                Point[] face = opened
                    ? new[] { new Point(3, 7), new Point(16, 7), new Point(14, 14), new Point(1, 14) }
                    : new[] { new Point(1, 6), new Point(15, 6), new Point(15, 14), new Point(1, 14) };
                g.FillPolygon(front, face);
                g.DrawPolygon(edge, face);
            }
            return bmp;
        }
    }
}
