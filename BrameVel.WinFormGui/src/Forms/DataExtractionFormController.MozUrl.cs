/*
 * Decides whether a results row qualifies for Mozscape data: anything but a snippet row never
 * does, otherwise its page is judged by the tabular view's shared rule.
 */
using BrameVel.BL;
using BrameVel.BL.DataExtraction;

namespace BrameVel.WinFormGui.Forms {
    public partial class DataExtractionFormController {
        public bool EligibleForMozscapeData(object item) {
            var row = item as DataGridViewSnippetsRow;
            if (row == null)
                return false;
            var page = row.GetPage();
            return
                ViewTabularFormController.IsEligibleForMozscapeData(page);
        }
    }
}
