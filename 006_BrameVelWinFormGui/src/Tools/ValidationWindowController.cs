using System;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.Helper;

namespace BrameVel.WinFormGui.Tools {
    /// <summary>
    /// Supports the task of making the validation tool to display the page selected in the active MdiChild
    /// </summary>
    public class ValidationWindowController : IController {
        private IValidationWindowView view;
        private PageHolder pageHolder;
        private bool needsToBeLoaded;

        public ValidationWindowController(IValidationWindowView view) {
            this.view = view;
            ((IView)view).Controller = this;
        }

        /// <summary>
        /// Takes the page as selected in the active MdiChild and loads its validation issues.
        /// </summary>
        public void SetContent(PageHolder pageHolder) {
            // Skips the reload when both old and new are null, or when both wrap the same Page
            // object. Different holders around the same page count as unchanged.
            if (pageHolder == null && this.pageHolder == null) {
                return; // no need to refresh...
            } else if (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page) {
                return; // so no need to refresh...
            }

            // The holder is stored before the dispose check so that the latest selection is kept.
            this.pageHolder = pageHolder;
            if (view.IsSomethingDisposed()) {
                return;
            }
            needsToBeLoaded = true;
            if (view.IsToolVisible()) {
                LoadContent();
            }
        }

        public void LoadContent() {
            if (!needsToBeLoaded) {
                return;
            }
            view.SetValidationPanelContent(pageHolder);
            needsToBeLoaded = false;
        }

        /// <summary>
        /// Forwards subscriptions to the view, so handlers are attached to the view's event; the
        /// controller does not raise it.
        /// </summary>
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode {
            add {
                view.ShowInCode += value;
            }
            remove {
                view.ShowInCode -= value;
            }
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom {
            add {
                view.ShowInDom += value;
            }
            remove {
                view.ShowInDom -= value;
            }
        }

        public IView View {
            get { return (IView)view; }
        }
    }
}
