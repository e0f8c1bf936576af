/*
 * Builds the four link-metrics columns for a DataGridViewEx, each with a fixed name, a localized
 * header, the N0 whole-number format and a help key in its Tag. It returns null when the grid
 * already has the domain-authority column. The columns go back to the caller inside the group, and
 * this method does not add them to the grid.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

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

        public static IMozColumnGroupW CreateMozscapeColumns(DataGridViewEx grid)
        {
            DataGridViewColumn colMozDomainAuthority = grid.FindColumnByName(colNameMozDomainAuthority);
            // Only the domain-authority name is looked for; the other three names are not checked.
            if (colMozDomainAuthority != null)
                return null;

            var self = new MozColumnGroupW();
            self.DomainAuthority = GridColumnsExtender.CreateColumn(colNameMozDomainAuthority, Resources.Strings.MozscapeDomainAuthority, "N0", null);
            self.PageAuthority = GridColumnsExtender.CreateColumn(colNameMozPageAuthority, Resources.Strings.MozscapePageAuthority, "N0", null);
            self.Links = GridColumnsExtender.CreateColumn(colNameMozLinks, Resources.Strings.MozscapeLinks, "N0", null);
            self.ExternalEquityLinks = GridColumnsExtender.CreateColumn(colNameMozExternalEquityLinks, Resources.Strings.MozscapeExternalEquityLinks, "N0", null);

            // Each help key joins the grid's prefix, an underscore and the column name, for
            // example <prefix>_colNameMozDomainAuthority.
            self.DomainAuthority.Tag = grid.VSSHelpPrefix + "_" + colNameMozDomainAuthority;
            self.PageAuthority.Tag = grid.VSSHelpPrefix + "_" + colNameMozPageAuthority;
            self.Links.Tag = grid.VSSHelpPrefix + "_" + colNameMozLinks;
            self.ExternalEquityLinks.Tag = grid.VSSHelpPrefix + "_" + colNameMozExternalEquityLinks;

            return self;
        }
    }
}
