using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Abstract;
using BrameVel.WinFormGui.Classes;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools {
    /// <summary>
    /// This class is the ViewState Viewer controller.
    /// </summary>
    public class ViewStateWindowController : IController, GuiInterfaces.ICloseController {
        /// <summary>
        /// The view interface (See Controller pattern more details).
        /// </summary>
        IViewStateWindowView view;
        /// <summary>
        /// Represents a Page object and its references components (i.e. SEO components, HTML Documents, etc).
        /// A PageHolder represents the atomic unit that is passed from filter to filter during the filter chain
        /// process (See Pipe and Filter pattern).
        /// </summary>
        PageHolder PageHolder;
        /// <summary>
        /// Semafore attribute that indicates if is necessary to load the viewstate viewer content.
        /// </summary>
        private bool needsToBeLoaded = false;

        /// <summary>
        /// Public constructor, also assigns itself as the Controller of the View object.
        /// </summary>
        /// <param name="view"></param>
        public ViewStateWindowController(IViewStateWindowView view) {
            this.view = view;
            ((IView)this.view).Controller = this;
        }

        /// <summary>
        /// Sets level content information.
        /// </summary>
        /// <param name="pageHolder"></param>
        public void SetContent(PageHolder pageHolder) {
            if (pageHolder == null && this.PageHolder == null || (pageHolder != null && this.PageHolder != null
                && pageHolder.Page == PageHolder.Page)) {
                // it's the same
                return;
            }

            this.PageHolder = pageHolder;
            needsToBeLoaded = true;
            if (view.IsToolVisible()) {
                LoadContent();
            }
        }

        /// <summary>
        /// Load ViewState content.
        /// </summary>
        public void LoadContent() {
            if (!needsToBeLoaded) {
                // don't need to load content
                return;
            }
            ViewStateDescriptor viewStateInfo = PageHolder?.ViewState;
            view.CleanUI();
            if (viewStateInfo != null && viewStateInfo.Raw != null) {
                // size
                view.DisplaySizeBytes(viewStateInfo.BytesNr);
                // percentage
                int pageSize = PageHolder.Page.Bytes;
                double viewStatePercentage = pageSize == 0 ? 0 : ((100.0 * viewStateInfo.BytesNr) / pageSize);
                view.DisplayPagePercentage(viewStatePercentage);
                // content (only if it's not truncated)
                if (!viewStateInfo.Truncated) {
                    // decoded content
                    view.DisplayViewStateDecoded(viewStateInfo.Decoded);

                    // ViewState content tree (root object)
                    object viewStateModel = view.GetViewStateModel(viewStateInfo.Raw);

                    // Create View State Node tree and its hierarchy
                    object viewStateTree = view.ParseViewStateGraph(viewStateModel);

                    // Display the View State Tree
                    view.BindModel(viewStateTree);

                    // check if there's any errors while parsing view state
                    if (view.ErrorMessage(viewStateModel) != null) {
                        view.DisplayTextValue(view.ErrorMessage(viewStateModel));
                    }
                } else {
                    // is an truncated entry, so the content is no accessible
                    view.DisplayViewStateDecoded(Resources.Strings.ViewStateViewerTruncatedContent);
                }
            }
            needsToBeLoaded = false;
        }

        /// <summary>
        /// This function updates all texts fields when an element on the TreeView is selected and then triggered
        /// (pressing Enter for example) for each.
        /// </summary>
        public void UpdateTextFieldsAfterSelectionChanged() {
            // triggered when another type is selected
            // get the selected model (if there's any) to display type and value strings
            object selectedModel = view.GetSelectedItem();
            if (selectedModel == null) {
                // there's no node selected => reset the text controls content
                view.DisplayTextType(null);
                view.DisplayTextValue(null);
            } else {
                // display selected model info on the text controls
                view.DisplayTextType(selectedModel);
                view.DisplayTextValue(selectedModel);
            }
        }

        /// <summary>
        /// Close Viewstate Window.
        /// </summary>
        public void CloseForm() {
            if (!TheApp.Instance.Eto) {
                return;
            }
            ((GuiInterfaces.ICloseView)view).CloseForm();
            ((GuiInterfaces.ICloseView)view).DisposeForm();
            view = null;
        }

        public void OnFormClosed() {
        }

        /// <summary>
        /// Property to access my view.
        /// </summary>
        public IView View {
            get {
                return (IView)view;
            }
        }

    }
}
