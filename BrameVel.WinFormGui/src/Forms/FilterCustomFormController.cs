/*
 * Drives the custom filter editing form. It loads the filter collection from the app and lets the
 * user create, clone, pick, save, delete or discard a filter. A filter that has criteria can be
 * handed to the tabular view command. The edited filter and its list position are kept in
 * selectedCustomFilter and selectedCustomFilterIndex, which SetSelectedCustomFilter keeps in step
 * with the view; index -1 means the filter is not yet in the list. The isDirty flag, changed only
 * through SetDirty, drives the button states, a "* " prefix on the form title and the prompt shown
 * on close. CustomFiltersHelper fetches the collection and turns a project-path incompatibility
 * into a null result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;

namespace BrameVel.WinFormGui.Forms
{
    public class FilterCustomFormController : TabFormController
        , GuiInterfaces.IRunnable
        , GuiInterfaces.ICloseController
    {
        #region *** Private Fields ***
        private IFilterCustomFormView view;

        private Controls.CustomFiltersEditorController customFiltersEditor;

        /// <summary>
        /// Position of the selected filter in the view's list, or -1 when it has not been saved
        /// yet; SaveFilter uses it to choose between replacing and appending.
        /// </summary>
        private int selectedCustomFilterIndex = -1;

        CustomFilterNameChooser customFilterNameChooser = new CustomFilterNameChooser();

        #endregion

        #region *** Public Fields ***

        /// <summary>
        /// Prefix shown on the form title while there are unsaved changes; SetDirty adds it and
        /// strips it.
        /// </summary>
        const string dirtyTag = "* ";

        /// <summary>
        /// true if this form contains unsaved changes.
        /// </summary>
        public bool isDirty;

        /// <summary>
        /// custom filter that is currenty displayed on the view.
        /// </summary>
        public CustomFilter selectedCustomFilter;

        /// <summary>
        /// Set by Instance_EditionChanged; AfterUserInteractionCanIBeClosed reads
        /// CanSaveCustomFilters from it.
        /// </summary>
        public EditionMediators.IEditionMediator editionMediator;
        #endregion

        /// <summary>
        /// Equvalent to a constructor, must be public for the factory to access it.
        /// </summary>
        /// <param name="view"></param>
        public FilterCustomFormController(IFilterCustomFormView view)
            : base(view)
        {
            this.view = view;
            customFiltersEditor = view.GetcustomFiltersEditorController();

            DontUseLoadProgress = true;

            // Subscribes to the app-wide edition event so that editionMediator and the button
            // states follow edition changes.
            ObjectModel.TheApp.Instance.EditionChanged += Instance_EditionChanged;
        }

        public void Instance_EditionChanged(object sender, Spider.ItemEventArgs<IEditionMediator> e)
        {
            // Falls back to the container's mediator when the event carries none, then refreshes
            // the buttons, because their state may depend on the edition.
            editionMediator = (e == null || e.Item == null) ? IocContainer.GetEditionMediator() : e.Item;
            view.EnableDisableButtons();
        }

        #region *** Initialization ***
        protected override void PrepareData()
        {
            // The "as IList" cast gives null both when the helper returned null after an
            // incompatibility and when the collection is not an IList; both cases show the error
            // below.
            view.CustomFilters = CustomFiltersHelper.GetCustomFilters() as System.Collections.IList;

            if (view.CustomFilters == null)
            {
                string incompatibilityError = Strings.MessageBodyIncompatibleCustomFilterVersion +
                                              Environment.NewLine + Environment.NewLine +
                                              Strings.MessageBodyIncompatiblePrjUpdFailed;
                view.ShowMessageBoxError(incompatibilityError, Strings.MessageTitleSorry);
            }

            // Starts with no filter selected; LoadUIOnDataReady binds this null to the view.
            selectedCustomFilter = null;
        }

        protected override void LoadUIOnDataReady()
        {
            // The view may already be closed or nulled by CloseForm before the data is ready, so
            // nothing is bound then.
            if (view == null || view.IsFormDisposed) return;

            base.LoadUIOnDataReady(); 

            view.BindCustomFilterToUI(selectedCustomFilter);
            
            view.EnableDisableButtons();
        } 
        #endregion

        #region *** Events ***

        #region *** Custom Filter Events ***
        /// <summary>
        /// Apply the filter to the session
        /// </summary>
        public void ApplyFilter()
        {
            // A filter with no expression rows is not applied; the warning uses the Apply button's
            // text as its title.
            if (selectedCustomFilter == null ||
                selectedCustomFilter.ExpressionList == null ||
                selectedCustomFilter.ExpressionList.Count == 0)
            {
                string label = view.ApplyFilterButtonText;
                string message = Strings.CustomFilterNoCriteria;
                view.ShowMessageBoxWarning(message, label);
            }
            else
            {
                // Opens the tabular view in load-project mode and passes the selected filter as
                // the last argument.
                TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, null, null, StartProjectFormController.StartMode.LoadProject, null, null,
                    null, -1, selectedCustomFilter);
            }
        }

        /// <summary>
        /// Save the changes for the selected <see cref ="CustomFilter"/>
        /// </summary>
        public void SaveFilter()
        {
            if (selectedCustomFilter == null)
                return;

            //Bind the form values to the selected filter
            view.ValidateForm();

            //Is Filter Name empty?
            if (string.IsNullOrWhiteSpace(selectedCustomFilter.Name))
            {
                view.SetTxtFilterNameErrorProvider(Strings.MessageEmptyNameNotAllowed);
                return;
            }

            //validate the filter query parameters
            if (!customFiltersEditor.Save())
            {
                return;
            }

            // A saved filter is replaced at its index. A new one is appended and its index is set
            // to the last position, so a second save replaces it instead of adding a duplicate.
            if (selectedCustomFilterIndex > -1)
            {
                view.SetCustomFilter(selectedCustomFilterIndex, selectedCustomFilter);
            }
            else
            {
                view.AddFilter(selectedCustomFilter);
                //set the custom filter as selected from the list
                selectedCustomFilterIndex = view.FiltersCount() - 1;
            }

            // Reached only after the name and editor checks pass. Any early return leaves isDirty
            // true, which AfterUserInteractionCanIBeClosed relies on to keep the form open.
            SetDirty(false);
        }

        /// <summary>
        /// Creates a new temporary Filter to hint the user to provide a new filter.
        /// </summary>
        public void NewFilter()
        {
            //the calling events will find the most recent parameters 
            SetDirty(true);

            // Picks the first unused "tag N" name; this is null when the view holds no list.
            var calculatedName = customFilterNameChooser.CalculateANewName(view.CustomFilters as IEnumerable<CustomFilter>);

            // Index -1 marks the filter as unsaved, so SaveFilter will append it.
            SetSelectedCustomFilter(new CustomFilter
            {
                Name = calculatedName,
                Description = string.Empty,
                IsAnd = true
            }, -1);


        }

        public void NewFilterFromExistingToolStripMenuItem()
        {
            // Cloning needs at least one existing filter to pick from.
            if (view.CustomFilters == null || view.CustomFilters.Count == 0)
            {
                view.ShowMessageBoxWarning(Strings.NoCustomFilters, Strings.MessageTitleWarning);
                return;
            }

            CustomFilter extantFilter; int filterIndex;
            // Returns with nothing changed if the picker is dismissed.
            if (!view.ShowCustomFilterPicker(out extantFilter, out  filterIndex)) return;


            // Turned off while the clone is bound, so the view's own event handling is suspended
            // during the programmatic update, and turned back on afterwards.
            view.ProcessEvents = false;
            //the calling events will find the most recent parameters 
            SetDirty(true);

            // The clone gets a fresh name and index -1, so saving adds it as a new filter and
            // leaves the source filter unchanged.
            var clone = CloneCustomFilter(extantFilter);

            SetSelectedCustomFilter(clone, -1);

            view.ProcessEvents = true;
        }

        /// <summary>
        /// Builds a new filter with a fresh name and the source's description and IsAnd, plus a new
        /// copy of every expression row; a source with a null ExpressionList gives an empty list.
        /// </summary>
        private CustomFilter CloneCustomFilter(CustomFilter toBeCloned)
        {
            var calculatedName = customFilterNameChooser.CalculateANewName(view.CustomFilters as IEnumerable<CustomFilter>);

            var clone = new CustomFilter
            {
                Name = calculatedName,
                Description = toBeCloned.Description,
                IsAnd = toBeCloned.IsAnd,
                ExpressionList = new List<ExpressionRow>()
            };

            if (toBeCloned.ExpressionList != null)
            {
                foreach (var expressionRow in toBeCloned.ExpressionList)
                {
                    clone.ExpressionList.Add(CloneExpressionRow(clone, expressionRow));
                }
            }
            return clone;
        }

        /// <summary>
        /// Copies the row's fields into a new object but points CustomFilter at the new owner, so
        /// the clone's rows do not refer back to the original filter.
        /// </summary>
        private ExpressionRow CloneExpressionRow(CustomFilter customFilter, ExpressionRow toBeCloned)
        {
            return new ExpressionRow
            {
                CaseSensitive = toBeCloned.CaseSensitive,
                CustomFilter = customFilter,
                Operator = toBeCloned.Operator,
                Property = toBeCloned.Property,
                Value = toBeCloned.Value,
                ValuePreparer = toBeCloned.ValuePreparer,
            };

        }

        /// <summary>
        /// Finds the lowest numbered name not already used by any filter.
        /// </summary>
        class CustomFilterNameChooser
        {
            public string CalculateANewName(IEnumerable<CustomFilter> customFilters)
            {
                if (customFilters == null)
                    return null;

                var count = 0;
                string candidate = null;

                do
                {
                    // With tag T and existing names "T 1" and "T 2", candidates 1 and 2 are taken
                    // and "T 3" is returned; if only "T 2" exists, "T 1" is returned at once.
                    candidate = Strings.CustomFilterTag + " " + (++count);
                }
                // Uses an invariant-culture, case-sensitive comparison, so a name that differs
                // only in case does not count as taken.
                while (customFilters
                        .Where(cf => string.Compare(cf.Name, candidate, StringComparison.InvariantCulture) == 0)
                        .Count() > 0);

                return candidate;
                
            }
        }



        /// <summary>
        /// Load an existing filter in the view for modification
        /// </summary>
        public void LoadFilter()
        {
            // Loading needs at least one filter to pick from.
            if (view.CustomFilters == null || view.CustomFilters.Count == 0)
            {
                view.ShowMessageBoxWarning(Strings.NoCustomFilters, Strings.MessageTitleWarning);
                return;
            }

            //Pick a filter
             CustomFilter filter; int filterIndex;
            if (!view.ShowCustomFilterPicker(out filter, out  filterIndex)) return;

            view.ProcessEvents = false;

            selectedCustomFilterIndex = filterIndex;

            // Keeps the picked index, so a later save replaces this filter in place.
            SetSelectedCustomFilter(filter, filterIndex);

            view.ProcessEvents = true;

        }

        /// <summary>
        /// Delete The selected custom filter in the dropdown list if the filter is not used anywhere in the reports
        /// </summary>
        public void DeleteFilter()
        {
            //confirm deletion
            var result = view.ShowShowMessageBoxYesNoCancel(string.Format(CultureInfo.InvariantCulture,
                                                     Strings.ConfirmCustomFilterDeletion, selectedCustomFilter.Name),
                                                     Strings.MessageTitleWarning);
            // Only an explicit Yes deletes; both No (false) and Cancel (null) abort.
            if (result != true) return;

            // After removal the changes are treated as settled and nothing is selected, so the
            // form shows an empty filter.
            view.RemoveFilter(selectedCustomFilter);
            SetDirty(false);
            SetSelectedCustomFilter(null, -1);

        }


        /// <summary>
        /// Discard changes to custom Filters 
        /// </summary>
        public void Undo()
        {
            // Clears the dirty flag first, so the title and buttons are reset even when the
            // restore below is skipped.
            SetDirty(false);

            if (selectedCustomFilterIndex > -1 && selectedCustomFilter != null)
            {
                // The collection is fetched again from the app rather than taken from the view's
                // list; a null result skips both the restore and the rebinding.
                var customFilters = CustomFiltersHelper.GetCustomFilters();

                if (customFilters == null)
                    return;

                customFilters.RestoreItem(selectedCustomFilterIndex, selectedCustomFilter);

            }
            // Rebinds the same filter object so that the view reflects it again.
            SetSelectedCustomFilter(selectedCustomFilter, selectedCustomFilterIndex);
        }

        /// <summary>
        /// Set unsaved UI changes status
        /// </summary>
        /// <param name="isDirty"></param>
        public void SetDirty(bool isDirty)
        {
            // Returns when nothing changes, so the title and buttons are touched only on a real
            // transition.
            if (this.isDirty == isDirty) return;

            this.isDirty = isDirty;

            //Set Apply/Save buttons visiblity
            view.EnableDisableButtons();

            //set form texts, indicating unsaved UI changes

            if (this.isDirty)
            {
                // Checks the prefix first so that repeated edits do not stack several "* " tags.
                if (!view.FormText.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    view.FormText = dirtyTag + view.FormText;
                }
            }
            else
            {
                if (view.FormText.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Replace removes every "* " in the title, not only the leading one.
                    view.FormText = view.FormText.Replace(dirtyTag, string.Empty);
                }
            }
        }


        #endregion

        #region *** View Events Intercepting ***

        /// <summary>
        /// The single place where the selected filter, its index and the view binding are changed
        /// together.
        /// </summary>
        private void SetSelectedCustomFilter(CustomFilter customFilter, int customFilterIndex = -1)
        {
            selectedCustomFilterIndex = customFilterIndex;

            selectedCustomFilter = customFilter;

            view.BindCustomFilterToUI(selectedCustomFilter);

            view.EnableDisableButtons();
        }
        #endregion

        public bool CanClose
        {
            // Closing is allowed only with no unsaved changes; AfterUserInteractionCanIBeClosed is
            // the path that asks the user.
            get { return !isDirty; }
        }

        /// <summary>
        /// Prompts only when there are unsaved changes and the edition allows saving. No discards
        /// through Undo and allows closing, Yes tries to save, and Cancel keeps the form open.
        /// </summary>
        public bool AfterUserInteractionCanIBeClosed()
        {
            bool resultToBeReturned = true;
            if (isDirty && editionMediator.CanSaveCustomFilters)
            {
                var result = view.ShowShowMessageBoxYesNoCancel(Strings.UnsavedChangesContinue, Strings.MessageTitleWarning);
                switch (result)
                {
                    case false:
                        Undo();
                        resultToBeReturned = true;
                        break;

                    case true:
                        SaveFilter();
                        // SaveFilter clears isDirty only on success. With an empty name, for
                        // example, it returns early, isDirty stays true, and false is returned.
                        resultToBeReturned =  !isDirty;
                        break;

                    default:
                        resultToBeReturned = false;
                        break;
                }
            }
            return resultToBeReturned;
        }
        #endregion
        #region *** VSSHELP Events ***
        /// <summary>
        /// Each help handler raises the app help event with a fixed topic key for one control.
        /// </summary>
        public void VSSHELP_NewDropDownButton_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_NewDropDownButton");
        }
        public void VSSHELP_LoadButton_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_LoadButton");
        }
        public void VSSHELP_SaveButton_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_SaveButton");
        }
        public void VSSHELP_DiscardChangesButton_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_DiscardChangesButton");
        }
        public void VSSHELP_DeleteButton_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_DeleteButton");
        }
        public void VSSHELP_ApplyFilterButton_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_ApplyFilterButton");
        }
        public void VSSHELP_FilterName_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_FilterName");
        }
        public void VSSHELP_BooleanOperator_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_BooleanOperator");
        }
        /// <summary>
        /// Closes and disposes the view, then nulls it, so a late LoadUIOnDataReady returns early
        /// instead of using it.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();
            view.DisposeForm();
            view = null;
            Dispose(true);
        }
        public void OnFormClosed()
        {
        }

        #endregion
    }




    /// <summary>
    /// Wraps access to the app's filter collection and turns a project-path incompatibility into a
    /// null result.
    /// </summary>
    public static class CustomFiltersHelper
    {
        public static ICustomFilterCollection<CustomFilter> GetCustomFilters()
        {
            try
            {
                return TheApp.Instance.CustomFilters;
            }
            catch (Exception ex)
            {
                // Walks the inner-exception chain, so an incompatibility wrapped in other
                // exceptions is still found, shown to the user and reported as null.
                for (Exception exx = ex; exx != null; exx = exx.InnerException)
                {
                    if (exx is Spider.Exceptions.NotSupportedProjectFilePathException)
                    {
                        TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, exx);
                        return null;
                    }
                }
                // Any other exception is passed on to the caller.
                throw ex;
            }
        }
    }
}
