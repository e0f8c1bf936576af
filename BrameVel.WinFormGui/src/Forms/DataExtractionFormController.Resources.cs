/*
 * Maps help requests from the tab's controls to context-help topic keys. Each method raises the
 * application's help event with one fixed key that starts with DataExtraction_.
 */
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms {
    public partial class DataExtractionFormController {
        public void VSSHELP_NewDropDownButton_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_NewDropDownButton");
        }
        public void VSSHELP_LoadColumnsSet_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_LoadColumnsSet");
        }
        public void VSSHELP_SaveColumnsSet_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_SaveColumnsSet");
        }
        public void VSSHELP_DiscardColumnsSet_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_DiscardColumnsSet");
        }
        public void VSSHELP_DeleteColumnsSet_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_DeleteColumnsSet");
        }
        public void VSSHELP_ApplyExpression_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_ApplyExpression");
        }
        public void VSSHELP_SetName_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_SetName");
        }
        public void VSSHELP_NewButton_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_NewButton");
        }
        public void VSSHELP_DeleteButton_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_DeleteButton");
        }
        public void VSSHELP_Expressions_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_Expressions");
        }
        public void VSSHELP_ExpressionName_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_ExpressionName");
        }
        public void VSSHELP_ExpressionValue_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_ExpressionValue");
        }
        public void VSSHELP_ExtractWhat_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_ExtractWhat");
        }
        public void VSSHELP_FirstOnly_Click() {
            TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_FirstOnly");
        }
        /// <summary>
        /// Column 0 maps to the URL topic and column 1 to the title topic. Every other index,
        /// including each extracted column from 2 upward and any negative value, falls to the
        /// shared topic for other columns.
        /// </summary>
        public void VSSHELP_Results_Click(int columnIndex) {
            switch (columnIndex) {
                case 0: //URL
                    TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_Url");
                    break;
                case 1: //Title
                    TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_Title");
                    break;
                default:
                    TheApp.Instance.RaiseVSSHelpEvent(@"DataExtraction_Other");
                    break;
            }
        }
    }
}
