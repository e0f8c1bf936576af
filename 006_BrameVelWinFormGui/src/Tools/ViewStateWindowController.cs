/*
 * Feeds the ViewState tool with the selected page's ViewState: its size, its share of the page's
 * bytes, its decoded text and a parsed tree of items. It also shows the type and value of the item
 * selected in that tree. Loading waits while the tool is hidden and repeats only when the page
 * changes.
 */
using System;
using BrameVel.BL;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.ViewState;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools {
    /// <summary>
    /// Supports the task of making the ViewState tool to display the page selected in the active MdiChild
    /// </summary>
    public class ViewStateWindowController : IController {
        private IViewStateWindowView view;
        private PageHolder pageHolder;
        private bool needsToBeLoaded;

        public ViewStateWindowController(IViewStateWindowView view) {
            this.view = view;
            ((IView)view).Controller = this;
        }

        /// <summary>
        /// Does nothing when the old and new holders are both null, or when both wrap the same Page
        /// instance.
        /// </summary>
        public void SetContent(PageHolder pageHolder) {
            if (pageHolder == null && this.pageHolder == null) {
                return; // no need to refresh...
            } else if (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page) {
                return; // so no need to refresh...
            }

            this.pageHolder = pageHolder;
            needsToBeLoaded = true;
            if (view.IsToolVisible()) {
                LoadContent();
            }
        }

        public void LoadContent() {
            if (!needsToBeLoaded) {
                return;
            }
            ViewStateDescriptor vs = (pageHolder != null) ? pageHolder.ViewState : null;
            // The UI is cleared first, so a null holder or a page without raw ViewState leaves the
            // tool empty.
            view.CleanUI();
            if (vs != null && vs.Raw != null) {
                view.DisplaySizeBytes(vs.BytesNr);
                int pageSize = pageHolder.Page.Bytes;
                // Gives the share of the page's bytes taken by ViewState; for example, 2,000 of
                // 50,000 bytes gives 4.0. A page size of zero gives 0 rather than infinity or NaN.
                double prc = pageSize == 0 ? 0 : 100d * (vs.BytesNr / (double) pageSize);
                view.DisplayPagePercentage(prc);
                // A truncated ViewState is neither decoded nor parsed; only a fixed message is
                // shown.
                if (!vs.Truncated) {
                    view.DisplayViewStateDecoded(vs.Decoded);
                    var vsModel = new ViewStateModel(vs.Raw);
                    var model = vsModel.ParseViewStateGraph();
                    view.BindModel(model);
                    // Parsing can leave an ErrorMessage behind; the model it returned is still
                    // bound, and the message appears in the value field.
                    if (vsModel.ErrorMessage != null) {
                        view.DisplayTextValue(vsModel.ErrorMessage);
                    }
                } else {
                    view.DisplayViewStateDecoded(Strings.ViewStateViewerTruncatedContent);
                }
            }
            needsToBeLoaded = false;
        }

        /// <summary>
        /// Shows the selected item's type and value as strings, or clears both fields when nothing
        /// is selected. A null Type or Value clears only its own field.
        /// </summary>
        public void UpdateTextFieldsAfterSelectionChanged() {
            ViewStateItem item = view.GetSelectedItem();
            if (item == null) {
                view.DisplayTextType(null);
                view.DisplayTextValue(null);
                return;
            }
            view.DisplayTextType((item.Type != null) ? item.Type.ToString() : null);
            view.DisplayTextValue((item.Value != null) ? item.Value.ToString() : null);
        }

        public IView View {
            get { return (IView)view; }
        }        
    }
}
