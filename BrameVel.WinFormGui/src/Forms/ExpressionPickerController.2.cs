/*
 * Keeps the list and preselection for a picker view and drives its OK button. SetExpressions must
 * precede OnLoad, which reads Count on the stored list, fills the view, and enables OK only when a
 * selection exists.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
	/// <summary>
	/// Helper class for moving core logic of the <see cref="ExpressionPickerDialog"/> outside of its body
	/// for testing purposes.
	/// </summary>
	public class ExpressionPickerController
	{
		private readonly IExpressionPickerView view;
		private IList<ExpressionsSet> expressionSets;
		private ExpressionsSet selectedExpressionSet;

		public ExpressionPickerController(IExpressionPickerView view)
		{
			this.view = view;
		}

		public void SetExpressions(IList<ExpressionsSet> expressionSets)
		{
			this.expressionSets = expressionSets;
		}

		public void SetSelectedExpression(ExpressionsSet expressionSet)
		{
			this.selectedExpressionSet = expressionSet;
		}

		public void OnLoad()
		{
			view.SetExpressionSets(expressionSets);

			// With sets [A, B] and no preselection, A is selected; a preselection is kept even if
			// the list lacks it.
			if (expressionSets.Count > 0 && selectedExpressionSet == null)
			{
				selectedExpressionSet = expressionSets[0];
			}

			if (selectedExpressionSet == null)
			{
				view.ClearSelection();
				view.ButtonOKEnabled = false;
				return;
			}
			else
			{
				view.SelectedExpressionSet(selectedExpressionSet);
				view.ButtonOKEnabled = true;
			}

		}

		public void ExpressionSetSelectionChanged()
		{
			// Reads the view's current choice; the stored selection field is not updated here.
			view.ButtonOKEnabled = view.GetSelectedExpressionSet() != null;
		}
	}
}
