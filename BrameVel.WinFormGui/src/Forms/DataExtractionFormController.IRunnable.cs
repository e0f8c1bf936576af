/*
 * Decides whether the tab may close. Unsaved set changes block a silent close, and the user is
 * asked to save, discard or cancel; otherwise the results grid controller has the final say.
 */
using BrameVel.BL.Utils;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms {
    public partial class DataExtractionFormController {
        public bool CanClose {
            get {
                if (this.isDirty)
                    return false;
                return this.view.GetDataGridViewExController().CanClose;
            }
        }
        public bool AfterUserInteractionCanIBeClosed() {
            // Save allows closing only if it cleared the dirty flag, which a failed name check
            // leaves set. Discard always allows closing, and cancel keeps the tab open.
            if (this.isDirty && editionMediator.CanSaveExpressions) {
                bool result;
                switch (view.ShowShowMessageBoxYesNoCancel(
                        Strings.UnsavedChangesContinue,
                        Strings.MessageTitleWarning)) {
                    case true:
                        //SAVE
                        SaveColumnsSet();
                        result = !this.isDirty;
                        break;
                    case false:
                        //DISCARD
                        DiscardColumnsSet();
                        result = true;
                        break;
                    default:
                        result = false;
                        break;
                }
                return result;
            } else if (!view.GetDataGridViewExController().CanClose)
                return view.GetDataGridViewExController().
                    AfterUserInteractionCanIBeClosed();
            return true;
        }
    }
}
