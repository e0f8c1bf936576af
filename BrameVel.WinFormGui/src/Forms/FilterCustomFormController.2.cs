/*
 * Drives the custom filter editing form. It loads the filter list into the view and keeps one
 * selected filter plus its list index, which is -1 while the filter is new and unsaved. New,
 * clone, load, save, delete, undo and apply all work through that selection. A dirty flag, set by
 * new and clone and cleared by save, delete and undo, gates closing and adds a "* " prefix to the
 * form title. The edition mediator arrives through the application's edition change event and
 * decides whether the close prompt offers saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.ObjectModel;
using System.Globalization;
using System.Linq;

namespace BrameVel.WinFormGui.Forms
{
	public class FilterCustomFormController : TabFormController, IRunnable, ICloseController
	{
		/// <summary>
		/// Prefix shown on the form title while changes are unsaved.
		/// </summary>
		private const string dirtyTag = "* ";

		private IFilterCustomFormView view;

		/// <summary>
		/// Taken from the view at construction; SaveFilter uses its Save result to decide whether
		/// the list is updated.
		/// </summary>
		private readonly CustomFiltersEditorController customFiltersEditor;

		/// <summary>
		/// If there is a name change or some other change from the last undo.
		/// </summary>
		public bool isDirty;

		/// <summary>
		/// Index of the custom filter which is selected.
		/// </summary>
		private int selectedCustomFilterIndex = -1;

		/// <summary>
		/// New and cloned filters live only here until SaveFilter adds them to the view's list.
		/// </summary>
		public CustomFilter selectedCustomFilter;

		/// <summary>
		/// Assigned in this class only by Instance_EditionChanged, and read when deciding whether
		/// to prompt on close.
		/// </summary>
		public IEditionMediator editionMediator;

		CustomFilterNameChooser customFilterNameChooser = new CustomFilterNameChooser();

		public FilterCustomFormController(IFilterCustomFormView view) : base(view)
		{
			this.view = view;
			this.customFiltersEditor = view.GetcustomFiltersEditorController();

			DontUseLoadProgress = true;

			TheApp.Instance.EditionChanged += Instance_EditionChanged;
		}
		
		public void Instance_EditionChanged(object sender, Spider.ItemEventArgs<IEditionMediator> e)
		{
			// Falls back to the container's mediator when the event or its item is null.
			editionMediator = e != null && e.Item != null ? e.Item : IocContainer.GetEditionMediator();
			view.EnableDisableButtons();
		}

		protected override void PrepareData()
		{
			// The as IList cast gives null when the helper returned null or a non-IList
			// collection, and either case shows the incompatible version message.
			view.CustomFilters = CustomFiltersHelper.GetCustomFilters() as IList;
			if (view.CustomFilters == null)
			{
				var errorMessage = Strings.MessageBodyIncompatibleCustomFilterVersion
					+ Environment.NewLine + Environment.NewLine
					+ Strings.MessageBodyIncompatiblePrjUpdFailed;
				
				view.ShowMessageBoxError(errorMessage, Strings.MessageTitleSorry);
			}

			// Each data load starts with no selection, so LoadUIOnDataReady binds an empty editor.
			selectedCustomFilter = null;
		}

		protected override void LoadUIOnDataReady()
		{
			// The load can complete after CloseForm has nulled and disposed the view, so that case
			// is skipped.
			if (view == null || view.IsFormDisposed) return;

			base.LoadUIOnDataReady();
			view.BindCustomFilterToUI(selectedCustomFilter);
			view.EnableDisableButtons();
		}

		/// <summary>
		/// The default index of -1 marks a filter not yet in the view's list, which SaveFilter
		/// treats as an add.
		/// </summary>
		private void SetSelectedCustomFilter(CustomFilter customFilter, int customFilterIndex = -1)
		{
			selectedCustomFilterIndex = customFilterIndex;
			selectedCustomFilter = customFilter;
			view.BindCustomFilterToUI(selectedCustomFilter);
			view.EnableDisableButtons();
		}

		public void ApplyFilter()
		{
			// At least one expression row is needed; the warning reuses the apply button's text as
			// its caption.
			if (selectedCustomFilter == null
				|| selectedCustomFilter.ExpressionList == null
				|| selectedCustomFilter.ExpressionList.Count == 0)
			{
				var caption = view.ApplyFilterButtonText;
				var message = Strings.CustomFilterNoCriteria;
				view.ShowMessageBoxWarning(message, caption);
				return;
			}

			TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, null, null, StartProjectFormController.StartMode.LoadProject,
				null, null, null, -1, selectedCustomFilter);
		}

		public void SaveFilter()
		{
			if (selectedCustomFilter == null) return;

			view.ValidateForm();

			if (string.IsNullOrWhiteSpace(selectedCustomFilter.Name))
			{
				view.SetTxtFilterNameErrorProvider(Strings.MessageEmptyNameNotAllowed);
				return;
			}

			// A failed editor save leaves the list untouched and the form still dirty.
			if (!customFiltersEditor.Save()) return;

			// An index above -1 replaces that entry; otherwise the filter is appended and takes
			// the last index (e.g. 3 filters after adding gives index 2), so later saves replace
			// it instead of adding again.
			if (selectedCustomFilterIndex > -1)
				view.SetCustomFilter(selectedCustomFilterIndex, selectedCustomFilter);
			else
			{
				view.AddFilter(selectedCustomFilter);
				selectedCustomFilterIndex = view.FiltersCount() - 1;
			}

			SetDirty(false);
		}

		public void NewFilter()
		{
			SetDirty(true);

			// The as cast gives null when the list is not an IEnumerable<CustomFilter>, and the
			// name chooser then returns null.
			var newName = customFilterNameChooser
				.CalculateANewName(view.CustomFilters as IEnumerable<CustomFilter>);
			SetSelectedCustomFilter(new CustomFilter { Name = newName, Description = string.Empty, IsAnd = true }, -1);
		}

		public void NewFilterFromExistingToolStripMenuItem()
		{
			if (view.CustomFilters == null || view.CustomFilters.Count == 0)
			{
				view.ShowMessageBoxWarning(Strings.NoCustomFilters, Strings.MessageTitleWarning);
				return;
			}

			// Si el usuario desiste de elegir un filtro, no hacemos nada.
			CustomFilter toBeCloned;
			int index;
			// The picker's index is discarded because the clone is a new, unsaved filter.
			if (!view.ShowCustomFilterPicker(out toBeCloned, out index)) return;

			// View events are ignored while the clone is bound, as in LoadFilter.
			view.ProcessEvents = false;

			SetDirty(true);
			var clone = CloneCustomFilter(toBeCloned);
			SetSelectedCustomFilter(clone, -1);

			view.ProcessEvents = true;
		}

		/// <summary>
		/// Builds a new filter under a freshly generated name with the source's description,
		/// combination mode and a copy of each expression row; a null source list gives an empty
		/// list.
		/// </summary>
		CustomFilter CloneCustomFilter(CustomFilter toBeCloned)
		{
			var newName = customFilterNameChooser
				.CalculateANewName(view.CustomFilters as IEnumerable<CustomFilter>);


			CustomFilter cf = new CustomFilter {
				Name = newName,
				Description = toBeCloned.Description,
				IsAnd = toBeCloned.IsAnd,
				ExpressionList = new List<ExpressionRow>()
			};

			if (toBeCloned.ExpressionList != null)
			{
				foreach (var expressionRow in toBeCloned.ExpressionList)
				{
					cf.ExpressionList.Add(CloneExpressionRow(cf, expressionRow));
				}
			}

			return cf;
		}

		// Used in CloneCustomFilter
		ExpressionRow CloneExpressionRow(CustomFilter customFilter, ExpressionRow toBeCloned)
		{
			// Each copied row points at the new filter as its owner, not at the source filter.
			ExpressionRow er = new ExpressionRow
			{
				CaseSensitive = toBeCloned.CaseSensitive,
				CustomFilter = customFilter,
				Operator = toBeCloned.Operator,
				Property = toBeCloned.Property,
				Value = toBeCloned.Value,
				ValuePreparer = toBeCloned.ValuePreparer,
			};
			return er;
		}

		public void LoadFilter()
		{
			if (view.CustomFilters == null || view.CustomFilters.Count == 0)
			{
				view.ShowMessageBoxWarning(Strings.NoCustomFilters, Strings.MessageTitleWarning);
				return;
			}

			CustomFilter selected;
			int selectedIndex = -1;
			if (!view.ShowCustomFilterPicker(out selected, out selectedIndex)) return;

			// ignore events while loading a custom filter.
			view.ProcessEvents = false;

			selectedCustomFilterIndex = selectedIndex;
			// Loading replaces the selection without changing the dirty flag.
			SetSelectedCustomFilter(selected, selectedIndex);

			view.ProcessEvents = true;
		}

		public void DeleteFilter()
		{
			// confirm dialog
			var result =
				view.ShowShowMessageBoxYesNoCancel(
					string.Format(CultureInfo.InvariantCulture, Strings.ConfirmCustomFilterDeletion, selectedCustomFilter.Name),
					Strings.MessageTitleWarning);
			// Both null (cancel) and false (no) abort; only an explicit yes deletes.
			if (result == null || !result.Value)
			{
				return;
			}

			// After removal the selection is cleared to index -1 and the form marked clean.
			view.RemoveFilter(selectedCustomFilter);
			SetDirty(false);
			SetSelectedCustomFilter(null);
		}

		public void Undo()
		{
			SetDirty(false);
			// Only a filter already in the list is passed with its index to the collection's
			// RestoreItem; a new, unsaved filter is simply rebound as it is.
			if (selectedCustomFilterIndex > -1 && selectedCustomFilter != null)
			{
				var customFilters = CustomFiltersHelper.GetCustomFilters();
				// Null means the unsupported-path error was already shown by the helper, and the
				// UI is not rebound.
				if (customFilters == null) return;
				customFilters.RestoreItem(selectedCustomFilterIndex, selectedCustomFilter);
			}
			SetSelectedCustomFilter(selectedCustomFilter, selectedCustomFilterIndex);
		}

		public void SetDirty(bool isDirty)
		{
			// Buttons and title are only touched when the flag actually changes.
			if (this.isDirty == isDirty) return;

			this.isDirty = isDirty;
			view.EnableDisableButtons();

			if (this.isDirty)
			{
				// This check keeps the prefix from stacking, e.g. "* * Filters".
				if (!view.FormText.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
					view.FormText = dirtyTag + view.FormText;
			}
			else
			{
				if (view.FormText.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
					view.FormText = view.FormText.Replace(dirtyTag, String.Empty);
			}
		}

		class CustomFilterNameChooser
		{
			/// <summary>
			/// Tries "&lt;tag&gt; 1", "&lt;tag&gt; 2" and so on, returning the first name no
			/// existing filter has under invariant-culture comparison; with 1 and 2 taken it
			/// returns "&lt;tag&gt; 3". Null input returns null.
			/// </summary>
			public string CalculateANewName(IEnumerable<CustomFilter> customFilters)
			{
				if (customFilters == null) return null;

				var i = 0;

				string candidate = null;
				bool goodCandidate = true;
				do
				{
					candidate = string.Concat(Strings.CustomFilterTag, " ", ++i);
					// ReSharper disable once AccessToModifiedClosure
					var filtered = 
						from cf in customFilters 
						where string.Compare(cf.Name, candidate, StringComparison.InvariantCulture) == 0 
						select cf;
					// True when the candidate is already taken, which keeps the loop going.
					goodCandidate = filtered.Count() > 0;
				} while (goodCandidate);
				return candidate;
			}
		}

		#region ICloseController implementation

		public bool CanClose
		{
			get { return !isDirty; }
		}

		public bool AfterUserInteractionCanIBeClosed()
		{
			var isUserOkWithClosing = true;
			// The prompt appears only when there are changes and the edition allows saving
			// filters; otherwise closing proceeds and the changes are dropped.
			if (isDirty && editionMediator.CanSaveCustomFilters)
			{
				var result = view.ShowShowMessageBoxYesNoCancel(Strings.UnsavedChangesContinue, Strings.MessageTitleWarning);

				// ReSharper disable once PossibleInvalidOperationException
				switch (result)
				{
					case null: //Cancel
						isUserOkWithClosing = false;
						break;
					case false: //Undo
						Undo();
						isUserOkWithClosing = true;
						break;
					case true: //Save
						SaveFilter();
						// SaveFilter can stop early on an empty name or editor failure, leaving
						// the form dirty and blocking the close.
						isUserOkWithClosing = !isDirty;
						break;
				}
			}

			return isUserOkWithClosing;
		}

		public void CloseForm()
		{
			// The view is closed and disposed before being released, then the controller disposes
			// itself.
			view.CloseForm();

			// Preparing for GC
			view.DisposeForm();
			view = null;

			Dispose(true);
		}

		public void OnFormClosed() {}

		#endregion
	}
}
