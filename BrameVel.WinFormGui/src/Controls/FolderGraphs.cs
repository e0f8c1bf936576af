/*
 * Draws a pie chart of how a folder's total byte size splits among its largest subfolders and its
 * own local files. SetContent stores the folder and passes it to GraphBreakDown. GraphBreakDown
 * asks GetTopItems for at most as many entries as there are colors, then adds one slice per entry
 * to the designer's PieChartViewer. Each slice is labelled with the entry's name, byte size and
 * share of the folder total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;

namespace BrameVel.WinFormGui.Controls
{
    public partial class FolderGraphs : UserControl
    {
        private FolderDescriptor folder;

        public FolderGraphs()
        {
            InitializeComponent();
        }

        public void SetContent(FolderDescriptor folder)
        {
            this.folder = folder;
            GraphBreakDown(this.folder, zgc);
        }

        /// <summary>
        /// Its length of four also caps the number of entries GetTopItems returns, so GetColor's
        /// modulo never wraps.
        /// </summary>
        private static Color[] colors = { Color.Gray, Color.LightGray, Color.Green, Color.LightGreen };

        private void GraphBreakDown(FolderDescriptor folder, PieChartViewer zgc)
        {
            zgc.Visible = true;
            // A missing or empty folder only refreshes the viewer, so no share is computed against
            // a zero total.
            if (folder == null || folder.TotalBytesSize == 0)
            {
                zgc.Refresh();
                return;
            }
            int top = colors.Length;
            List<FolderDescriptor> topItems = GetTopItems(folder, top);
            for (int i = 0; i < topItems.Count; i++)
            {
                FolderDescriptor item = topItems[i];
                AddSlice(item.TotalBytesSize, GetColor(i), item.Name, folder.TotalBytesSize);
            }
            zgc.Refresh();
        }

        private static Color GetColor(int i)
        {
            int colorIndex = i % colors.Length;
            return colors[colorIndex];
        }

        /// <summary>
        /// Local files join the subfolders as an extra entry before all are sorted largest first.
        /// Beyond top entries, the first top-1 are kept and the rest are summed into one Others
        /// entry. Example with top 4: subfolders of 500, 300, 200 and 100 bytes plus 50 local bytes
        /// give five entries, so the result is 500, 300, 200 and Others of 150.
        /// </summary>
        private static List<FolderDescriptor> GetTopItems(FolderDescriptor folder, int top)
        {
            List<FolderDescriptor> allItems = new List<FolderDescriptor>(folder.SubFolders);
            var local = new FolderDescriptor(string.Empty, null);
            local.Name = Strings.FolderGraphsLocalFiles;
            local.TotalBytesSize= folder.LocalBytesSize;
            allItems.Add(local);
            List<FolderDescriptor> orderedTop = new List<FolderDescriptor>(allItems.OrderByDescending(x => x.TotalBytesSize));
            if (orderedTop.Count > top)
            {
                List<FolderDescriptor> firstItems = new List<FolderDescriptor>();
                for (int i = 0; i < top - 1; i++)
                    firstItems.Add(orderedTop[i]);
                int sizeOfRemainingItems = 0;
                for (int i = top - 1; i < orderedTop.Count; i++)
                    sizeOfRemainingItems += orderedTop[i].TotalBytesSize;
                var final = new FolderDescriptor(string.Empty, null);
                final.Name = Strings.FolderGraphsOthers;
                final.TotalBytesSize = sizeOfRemainingItems;
                firstItems.Add(final);
                return firstItems;
            }
            return orderedTop;
        }

        /// <summary>
        /// Entries of zero size, such as a folder with no local files, get no slice. The {2:0.##%}
        /// format multiplies perc by 100 and keeps up to two decimals, so a perc of 0.4 prints as
        /// 40%.
        /// </summary>
        private void AddSlice(int value, Color color1, string label,int total)
        {
            if (value <= 0)
                return;
            decimal perc = SuggestionsHelper.GetPerc(value, total);
            string namePart = FolderDescriptorViewModel.GetDecodedBeautifiedName(label);
            string msg = String.Format(System.Globalization.CultureInfo.CurrentCulture,"{0} {1} ({2:0.##%})", namePart, value, perc);
            zgc.AddPieSlice(value, color1, msg);
        }
    }
}
