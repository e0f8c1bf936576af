/*
 * Creates the four link metric columns (domain authority, page authority, links and external
 * equity links) as one IMozColumnGroupW. Each column gets a fixed internal name, a localized
 * header from Strings and the N0 format, which shows whole numbers with group separators. The
 * factory returns null instead of a group when the grid already has these columns.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape
{
    public class MozColumnGroupW : IMozColumnGroupW
    {
        private const string colNameMozDomainAuthority = "colNameMozDomainAuthority";
        private const string colNameMozPageAuthority = "colNameMozPageAuthority";
        private const string colNameMozLinks = "colNameMozLinks";
        private const string colNameMozExternalEquityLinks = "colNameMozExternalEquityLinks";

        public DataGridViewColumn DomainAuthority { get; private set; }

        public DataGridViewColumn PageAuthority { get; private set; }

        public DataGridViewColumn Links { get; private set; }

        public DataGridViewColumn ExternalEquityLinks { get; private set; }

        public static IMozColumnGroupW CreateMozscapeColumns(DataGridView grid)
        {
            // Only the domain authority column is looked up by name. Its presence is taken to mean
            // the whole group was added already, so callers must expect null in that case.
            var colMozDa = GridColumnsExtender.FindColumnByName(grid, colNameMozDomainAuthority);
            if (colMozDa != null) 
            {
                return null;
            }

            // No grid is passed to CreateColumn, so adding these columns to the grid is left to
            // the caller.
            return new MozColumnGroupW()
                       {
                           DomainAuthority = GridColumnsExtender.CreateColumn(
                               colNameMozDomainAuthority, 
                               Strings.MozscapeDomainAuthority,
                               "N0"
                               ),
                           PageAuthority = GridColumnsExtender.CreateColumn(
                               colNameMozPageAuthority, 
                               Strings.MozscapePageAuthority,
                               "N0"
                               ),
                           Links = GridColumnsExtender.CreateColumn(
                               colNameMozLinks, 
                               Strings.MozscapeLinks,
                               "N0"
                               ),
                           ExternalEquityLinks = GridColumnsExtender.CreateColumn(
                               colNameMozExternalEquityLinks, 
                               Strings.MozscapeExternalEquityLinks,
                               "N0"
                               )
                       };
        }
    }
}
