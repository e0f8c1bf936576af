/*
 * Manages whole expression sets: creating an empty or cloned set, loading one from the stored
 * collection, saving it back, discarding edits and deleting it. The selected set and its stored
 * index live in controller fields set by SetSelectedExpressionsSetInt, which also rebuilds the
 * columns; index -1 marks a set not yet stored. Every change goes through SetDirty, which toggles
 * the title's dirty tag and, through EnableDisableMainButtons, decides which toolbar actions are
 * available. The two nested choosers pick the next free numbered name for expressions and for
 * sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BrameVel.BL.DataExtraction;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms {
    public partial class DataExtractionFormController {
        public void NewColumnsSet() {
            string name = expressionSetNameChooser.CalculateANewName();
            ExpressionsSet expressionsSet = new ExpressionsSet() {
                Name = name
            };
            // Index -1 marks the set as not yet stored, so its first save appends it.
            view.SetSelectedExpressionsSet(expressionsSet, -1);
            view.ClearResults();
            // A new set starts with one expression. NewButton raises ColumnAdded, whose handler
            // already calls SetDirty(true), so the call below finds the flag set and returns at
            // once.
            NewButton();
            SetDirty(true);
        }
        public void NewFromExisting() {
            // Cloning needs at least one stored set; a null or empty collection only shows a
            // warning.
            if (view.ExpressionSets == null
                || view.ExpressionSets.Count == 0) {
                view.ShowMessageBoxWarning(
                    Strings.NoExpressionSets,
                    Strings.MessageTitleWarning);
                return;
            }
            ExpressionsSet sourceExpressionSet = null;
            int sourceExpressionSetIndex;
            // Returns when the picker is cancelled.
            if (!view.ShowExpressionPicker(
                    out sourceExpressionSet,
                    out sourceExpressionSetIndex))
                return;
            // The current set is deselected before cloning adds columns for the copy.
            view.SetSelectedExpressionsSet(null, -1);
            ExpressionsSet clonedExpressionSet =
                CloneExpressionSet(sourceExpressionSet);
            view.ProcessEvents = false;
            view.SetSelectedExpressionsSet(clonedExpressionSet, -1);
            view.ClearResults();
            view.ProcessEvents = true;
            // The clone is unsaved, so the tab is flagged dirty; its index of -1 makes the first
            // save append it.
            SetDirty(true);
        }

        /// <summary>
        /// The copy gets a fresh set name. Each expression gets a fresh expression name but keeps
        /// the source's action, first-only flag and XPath. Each copy is added to the view and given
        /// a column before the next name is chosen, and each raises ColumnAdded, which marks the
        /// tab dirty.
        /// </summary>
        public ExpressionsSet CloneExpressionSet(ExpressionsSet toBeCloned) {
            ExpressionsSet clonedExpressionSet =
                new ExpressionsSet() {
                    Name = expressionSetNameChooser.CalculateANewName(),
                    Expressions = new List<Expression>()
                };
            Expression currentClonedExpression = null;
            foreach (var expressionToBeCloned in toBeCloned.Expressions) {
                currentClonedExpression =
                    CloneExpression(clonedExpressionSet,
                                    expressionToBeCloned);
                clonedExpressionSet.Expressions.Add(
                    currentClonedExpression);
                view.AddExpression(currentClonedExpression, false);
                view.AddColumn(currentClonedExpression.Name, currentClonedExpression);
                OnColumnAdded(EventArgs.Empty);
            }
            return clonedExpressionSet;
        }
        private Expression CloneExpression(ExpressionsSet expressionsSet,
                                           Expression toBeCloned) {
            Expression clonedExpression =
                new Expression {
                    Action = toBeCloned.Action,
                    FirstOnly = toBeCloned.FirstOnly,
                    Name = expressionNameChooser.CalculateANewName(
                        view.WorkingExpressions as IEnumerable<Expression>),
                    Value = toBeCloned.Value
                };
            return clonedExpression;
        }

        /// <summary>
        /// Removes the grid column of every expression, has the view create a fresh working list,
        /// and forgets the selected expression.
        /// </summary>
        public void ClearOldExpressions() {
            for (int i = 0; i < view.ExpressionsCount; i++) {
                Expression expression = view.GetExpression(i);
                view.RemoveColumn(expression);
            }
            view.CreateWorkingExpressions();
            selectedExpression = null;
        }

        public void LoadColumnsSet() {
            if (view.ExpressionSets == null
                || view.ExpressionSets.Count == 0) {
                view.ShowMessageBoxWarning(
                    Strings.NoExpressionSets,
                    Strings.MessageTitleWarning);
                return;
            }
            ExpressionsSet expressionsSet = null;
            // This local shadows the field, which is why the comparison below reads the field
            // through this.
            int selectedExpressionSetIndex = -1;
            if (!view.ShowExpressionPicker(out expressionsSet,
                                           out selectedExpressionSetIndex)) {
                return;
            }
            if (this.selectedExpressionSetIndex ==
                selectedExpressionSetIndex) {
                return; // new ExpressionsSet or same file as current collection
            }
            view.ProcessEvents = false;
            view.SetSelectedExpressionsSet(expressionsSet, selectedExpressionSetIndex);
            view.ClearResults();
            view.ProcessEvents = true;
            // A freshly loaded set matches what is stored, so the tab is clean.
            SetDirty(false);
        }

        public void SaveColumnsSet() {
            if (selectedExpressionSet == null)
                return;

            view.ValidateForm();

            // A blank name is refused with an error on the set-name field, and nothing is stored.
            if (String.IsNullOrWhiteSpace(
                    selectedExpressionSet.Name)) {
                view.SetTxtSetNameErrorProvider(Strings.MessageEmptyNameNotAllowed);
                return;
            }

            // Names must be unique among the other stored sets. The comparison is exact and
            // case-sensitive, so "Prices" and "prices" can coexist.
            if (((IList<ExpressionsSet>)view.ExpressionSets).Where(x =>
                        x != selectedExpressionSet &&
                        x.Name == selectedExpressionSet.Name).
                        FirstOrDefault() != null) {
                var msg =
                    string.Format(CultureInfo.CurrentCulture,
                    Strings.MessageDataExtractionSetNameAlreadyExists,
                    selectedExpressionSet.Name);
                view.SetTxtSetNameErrorProvider(msg);
                return;
            }

            view.ValidateForm();

            // A stored set is replaced in place. A new one is appended and its index recorded, so
            // the next save replaces it. Example: with three stored sets, a new set goes in at
            // position 3 and the index becomes 3.
            if (selectedExpressionSetIndex > -1) {
                ((IExpressionsSetCollection<ExpressionsSet>)view.ExpressionSets).SetItem(selectedExpressionSetIndex, selectedExpressionSet);
            } else {
                ((IExpressionsSetCollection<ExpressionsSet>)view.ExpressionSets).InsertItem(view.ExpressionSets.Count,
                                               selectedExpressionSet);
                selectedExpressionSetIndex = view.ExpressionSets.Count - 1;
            }
            // Only a save that passed every check clears the dirty flag, and
            // AfterUserInteractionCanIBeClosed relies on that.
            SetDirty(false);
        }

        public void DiscardColumnsSet() {
            ExpressionsSet expressionsSetOld = null;
            // For a stored set, RestoreItem returns the stored version at its index, which becomes
            // the selection again. An unsaved set, or one with nothing restored, leaves the tab
            // with no set and no expression.
            if (selectedExpressionSetIndex > -1) {
                if (this.selectedExpressionSet != null) {
                    expressionsSetOld = ExpressionsSetsHelper.GetExpressionsSets().
                        RestoreItem(selectedExpressionSetIndex,
                                    selectedExpressionSet);
                }
            }
            if (expressionsSetOld != null) {
                view.SetSelectedExpressionsSet(expressionsSetOld, selectedExpressionSetIndex);
            } else {
                view.SetSelectedExpressionsSet(null, -1);
                SetSelectedExpression(null);
            }
            view.ClearResults();
            SetDirty(false);
        }

        public void DeleteColumnsSet() {
            // Only a confirmed deletion continues.
            if (!view.ShowShowMessageBoxConfirm(
                    String.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        Strings.ConfirmExpressionSetDeletion,
                        selectedExpressionSet.Name),
                    Strings.MessageTitleWarning))
                return;
            ((IExpressionsSetCollection<ExpressionsSet>)view.ExpressionSets).RemoveItem(selectedExpressionSet);
            // After removal the tab has no set, no expression and no results, and it is clean.
            view.SetSelectedExpressionsSet(null, -1);
            SetSelectedExpression(null);
            view.ClearResults();
            SetDirty(false);
        }
        #region IExportable Members
        private void DataExtractionForm_ColumnAdded(object sender, EventArgs e) {
            SetDirty(true);
        }

        private void DataExtractionForm_ColumnRemoved(object sender, EventArgs e) {
            SetDirty(true);
        }

        /// <summary>
        /// Does nothing when the flag is unchanged, so repeated column events cost nothing.
        /// Otherwise it refreshes the toolbar and adds or strips the title tag, and the StartsWith
        /// check keeps the tag from being added twice. Example: "Report" becomes "* Report" when
        /// dirty and "Report" again when clean.
        /// </summary>
        public void SetDirty(bool isDirty) {
            if (this.isDirty == isDirty)
                return;
            this.isDirty = isDirty;
            EnableDisableMainButtons();

            if (this.isDirty) {
                if (!view.FormText.StartsWith(dirtyTag,
                                              StringComparison.InvariantCultureIgnoreCase)) {
                    view.FormText =
                        dirtyTag + view.FormText;
                }
            } else {
                if (view.FormText.StartsWith(dirtyTag,
                                             StringComparison.InvariantCultureIgnoreCase)) {
                    view.FormText =
                        view.FormText.Replace(dirtyTag, String.Empty);
                }
            }
        }
        /// <summary>
        /// Removes the old columns before the new list replaces the view's expressions. The view
        /// builds its list from the set's expressions, or an empty list for null. The first entry,
        /// when there is one, becomes the selected expression, and each expression of the set gets
        /// a column.
        /// </summary>
        public void SetSelectedExpressionsSetInt(ExpressionsSet expressionsSet,
                                                 int expressionsSetIndex = -1) {
            ClearOldExpressions();
            this.selectedExpressionSet = expressionsSet;
            this.selectedExpressionSetIndex = expressionsSetIndex;

            ICollection expressions = selectedExpressionSet != null ?
                view.CreateExpressionList(expressionsSet.Expressions) :
                view.CreateExpressionList(null);
            view.SetExpressionsDataSource(expressions);
            if (expressions != null && expressions.Count != 0)
                this.selectedExpression = view.GetExpression(0);
            if (selectedExpressionSet != null) {
                foreach (var expression in selectedExpressionSet.Expressions) {
                    view.AddColumn(expression.Name, expression);
                }
            }
            view.BindExpressionSetToUI(selectedExpressionSet);
            EnableDisableMainButtons();
        }

        /// <summary>
        /// With a set selected, a dirty set enables Discard and, if the edition allows, Save, but
        /// blocks New and Load; a clean set does the reverse. Delete follows only the edition.
        /// Without a set, only New and, if allowed, Load are on.
        /// </summary>
        public void EnableDisableMainButtons() {
            if (selectedExpressionSet != null) {
                view.EnableDisableToolbar(true);
                view.EnableDisableControlsPanel(true);
                view.EnableDisableResultGrid(true);
                view.EnableDisableDiscardColumnsSetButton(this.isDirty);
                view.EnableDisableNewDropDownButton(
                    !this.isDirty);
                view.EnableDisableLoadColumnsSetButton(
                    !this.isDirty &&
                    editionMediator.CanLoadExpressions);
                view.EnableDisableDeleteColumnsSetButton(
                    editionMediator.CanDeleteExpressions);
                view.EnableDisableSaveColumnsSetButton(
                    this.isDirty &&
                    editionMediator.CanSaveExpressions);
                view.EnableDisableApplyButton(true);

            } else {
                view.EnableDisableToolbar(false);
                view.EnableDisableControlsPanel(false);
                view.EnableDisableResultGrid(false);
                view.EnableDisableDiscardColumnsSetButton(false);
                view.EnableDisableNewDropDownButton(true);
                view.EnableDisableLoadColumnsSetButton(editionMediator.CanLoadExpressions);
                view.EnableDisableDeleteColumnsSetButton(false);
                view.EnableDisableSaveColumnsSetButton(false);
                view.EnableDisableApplyButton(false);
            }
        }


        /// <summary>
        /// Raised when a column is added
        /// </summary>
        public event EventHandler ColumnAdded;
        /// <summary>
        /// Raises the <see cref="E:ColumnAdded"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void OnColumnAdded(EventArgs e) {
            EventHandler handler = ColumnAdded;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Raised when a column is removed
        /// </summary>
        public event EventHandler ColumnRemoved;
        /// <summary>
        /// Raises the <see cref="E:ColumnRemoved"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void OnColumnRemoved(EventArgs e) {
            EventHandler handler = ColumnRemoved;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        public class ExpressionNameChooser {
            /// <summary>
            /// Tries the tag followed by 1, 2, 3 and so on, and returns the first candidate that no
            /// expression matches, ignoring case. With names ending in 1 and 3 taken, the
            /// result ends in 2. The loop ends because the collection is finite.
            /// </summary>
            public string CalculateANewName(IEnumerable<Expression> expressions) {
                int numberUsed = 0;
                string candidate = null;
                bool found = true;
                do {
                    candidate = Strings.ExpressionTag
                        + @" " + (++numberUsed);
                    var existingSets = expressions
                        .Where(cf => String.Compare(
                            cf.Name,
                            candidate,
                            StringComparison.InvariantCultureIgnoreCase) == 0);
                    found = existingSets.Count() > 0;
                } while (found);
                return candidate;
            }

        }
        /// <summary>
        /// Uses the same numbering against the stored sets, reread on every attempt, and skips null
        /// entries. If the sets cannot be read, the first candidate, ending in 1, is returned.
        /// </summary>
        private class ExpressionSetNameChooser {
            public string CalculateANewName() {
                int numberUsed = 0;
                string candidate = null;
                bool found = true;
                do {
                    candidate = Strings.ExpressionSetTag + @" " + (++numberUsed);
                    var existingSets =
                        ExpressionsSetsHelper.GetExpressionsSets()
                        as ICollection<ExpressionsSet>;
                    if (existingSets == null)
                        break;
                    var query = existingSets.
                        Where(es => es != null && String.Compare(
                            es.Name,
                            candidate,
                            StringComparison.InvariantCulture) == 0);
                    found = query.Count() > 0;
                } while (found);
                return candidate;
            }
        }
    }
}
