/*
 * Builds the fifteen page-indexing inspection columns for a DataGridViewEx in one group. Each
 * column gets a fixed name from the constants, a localized header from Strings, an empty format
 * string and an explicit value type, and then a help key in its Tag. The method returns null when
 * the grid already holds the indexing-state column, so callers must treat null as meaning the
 * group exists. The columns come back inside the group, and this method does not add them to the
 * grid.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    public class GSCUrlInspectionColumnGroupW : IGSCUrlInspectionColumnGroupW
    {
        /// <summary>
        /// These names serve as lookup keys for FindColumnByName and as the suffix of each help
        /// key, so renaming one changes both the duplicate check (for the indexing-state name) and
        /// the key stored in Tag.
        /// </summary>
        private const string colVerdict = "colGUIVerdict";
        private const string colCoverageState = "colGUICoverageState";
        private const string colIndexingState = "colGUIIndexingState";
        private const string colLastCrawlTime = "colGUILastCrawlTime";
        private const string colPageFetchState = "colGUIPageFetchState";
        private const string colUserCanonical = "colGUIUserCanonical";
        private const string colGoogleCanonical = "colGUIGoogleCanonical";
        private const string colCrawledAs = "colGUICrawledAs";
        private const string colMobileUsability = "colGUIMobileUsability";
        private const string colMobileUsabilityIssues = "colGUIMobileUsabilityIssues";
        private const string colAmpVerdict = "colGUIAmpVerdict";
        private const string colAmpIssues = "colGUIAmpIssues";
        private const string colRichResults = "colGUIRichResults";
        private const string colRichResultsTypes = "colGUIRichResultsTypes";
        private const string colRichResultsMessages = "colGUIRichResultsMessages";

        /// <summary>
        /// Private setters leave assignment to the factory, and because every column's Tag is set
        /// before the return, a group that is returned never has a null column.
        /// </summary>
        public DataGridViewColumn Verdict { get; private set; }
        public DataGridViewColumn CoverageState { get; private set; }
        public DataGridViewColumn IndexingState { get; private set; }
        public DataGridViewColumn LastCrawlTime { get; private set; }
        public DataGridViewColumn UserCanonical { get; private set; }
        public DataGridViewColumn GoogleCanonical { get; private set; }
        public DataGridViewColumn CrawledAs { get; private set; }
        public DataGridViewColumn MobileUsability { get; private set; }
        public DataGridViewColumn MobileUsabilityIssues { get; private set; }
        public DataGridViewColumn AmpVerdict { get; private set; }
        public DataGridViewColumn AmpIssues { get; private set; }
        public DataGridViewColumn RichResults { get; private set; }
        public DataGridViewColumn RichResultsTypes { get; private set; }
        public DataGridViewColumn RichResultsMessages { get; private set; }
        public DataGridViewColumn PageFetchState { get; private set; }

        public static IGSCUrlInspectionColumnGroupW CreateGSCUrlInspectionColumns(DataGridViewEx grid)
        {
            // The check looks for the indexing-state column, not the verdict column that is
            // created first, so a grid with only other inspection names would get a second set.
            DataGridViewColumn colIndexingStateW = grid.FindColumnByName(colIndexingState);
            if (colIndexingStateW != null)
                return null;

            var self = new GSCUrlInspectionColumnGroupW();
            // An empty format string, unlike the N0 or P2 of the numeric groups, and string as the
            // value type.
            self.Verdict = GridColumnsExtender.CreateColumn(colVerdict, Strings.GSCUrlInspectionVerdict, string.Empty, typeof(string));
            self.CoverageState = GridColumnsExtender.CreateColumn(colCoverageState, Strings.GSCUrlInspectionCoverageState, string.Empty, typeof(string));
            self.IndexingState = GridColumnsExtender.CreateColumn(colIndexingState, Strings.GSCUrlInspectionIndexingState, string.Empty, typeof(string));
            // The only column typed DateTime; the inspection comparer compares DateTime values
            // chronologically when a selector returns one.
            self.LastCrawlTime = GridColumnsExtender.CreateColumn(colLastCrawlTime, Strings.GSCUrlInspectionLastCrawlTime, string.Empty, typeof(System.DateTime));
            // Created fifth, although its property is declared last; the order of creation and of
            // the Tag block does not follow the order of declaration.
            self.PageFetchState = GridColumnsExtender.CreateColumn(colPageFetchState, Strings.GSCUrlInspectionPageFetchState, string.Empty, typeof(string));
            self.UserCanonical = GridColumnsExtender.CreateColumn(colUserCanonical, Strings.GSCUrlInspectionUserCanonical, string.Empty, typeof(string));
            self.GoogleCanonical = GridColumnsExtender.CreateColumn(colGoogleCanonical, Strings.GSCUrlInspectionGoogleCanonical, string.Empty, typeof(string));
            self.CrawledAs = GridColumnsExtender.CreateColumn(colCrawledAs, Strings.GSCUrlInspectionCrawledAs, string.Empty, typeof(string));
            self.MobileUsability = GridColumnsExtender.CreateColumn(colMobileUsability, Strings.GSCUrlInspectionMobileUsability, string.Empty, typeof(string));
            self.MobileUsabilityIssues = GridColumnsExtender.CreateColumn(colMobileUsabilityIssues, Strings.GSCUrlInspectionMobileUsabilityIssues, string.Empty, typeof(string));
            self.AmpVerdict = GridColumnsExtender.CreateColumn(colAmpVerdict, Strings.GSCUrlInspectionAmpVerdict, string.Empty, typeof(string));
            self.AmpIssues = GridColumnsExtender.CreateColumn(colAmpIssues, Strings.GSCUrlInspectionAmpIssues, string.Empty, typeof(string));
            self.RichResults = GridColumnsExtender.CreateColumn(colRichResults, Strings.GSCUrlInspectionRichResults, string.Empty, typeof(string));
            self.RichResultsTypes = GridColumnsExtender.CreateColumn(colRichResultsTypes, Strings.GSCUrlInspectionRichResultsTypes, string.Empty, typeof(string));
            self.RichResultsMessages = GridColumnsExtender.CreateColumn(colRichResultsMessages, Strings.GSCUrlInspectionRichResultsMessages, string.Empty, typeof(string));

            // Each help key joins the grid's VSSHelpPrefix, an underscore and the column name, for
            // example <prefix>_colGUIVerdict, so grids with different prefixes give the same
            // column different keys.
            self.Verdict.Tag = grid.VSSHelpPrefix + "_" + colVerdict;
            self.CoverageState.Tag = grid.VSSHelpPrefix + "_" + colCoverageState;
            self.IndexingState.Tag = grid.VSSHelpPrefix + "_" + colIndexingState;
            self.LastCrawlTime.Tag = grid.VSSHelpPrefix + "_" + colLastCrawlTime;
            self.PageFetchState.Tag = grid.VSSHelpPrefix + "_" + colPageFetchState;
            self.UserCanonical.Tag = grid.VSSHelpPrefix + "_" + colUserCanonical;
            self.GoogleCanonical.Tag = grid.VSSHelpPrefix + "_" + colGoogleCanonical;
            self.CrawledAs.Tag = grid.VSSHelpPrefix + "_" + colCrawledAs;
            self.MobileUsability.Tag = grid.VSSHelpPrefix + "_" + colMobileUsability;
            self.MobileUsabilityIssues.Tag = grid.VSSHelpPrefix + "_" + colMobileUsabilityIssues;
            self.AmpVerdict.Tag = grid.VSSHelpPrefix + "_" + colAmpVerdict;
            self.AmpIssues.Tag = grid.VSSHelpPrefix + "_" + colAmpIssues;
            self.RichResults.Tag = grid.VSSHelpPrefix + "_" + colRichResults;
            self.RichResultsTypes.Tag = grid.VSSHelpPrefix + "_" + colRichResultsTypes;
            self.RichResultsMessages.Tag = grid.VSSHelpPrefix + "_" + colRichResultsMessages;

            return self;
        }
    }
}
