/*
 * Keeps the expression-set list and optional preselection for the picker dialog and applies them
 * to the view when it loads; afterwards it only keeps the OK button in step with the grid's
 * selection.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
	public class ExpressionPickerController
	{
		private IExpressionPickerView view;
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

		public void SetSelectedExpression(
			ExpressionsSet expressionSet)
		{
			this.selectedExpressionSet = expressionSet;
		}

		/// <summary>
		/// SetExpressions must be called before the form loads, because a null list throws at
		/// Count.
		/// </summary>
		public void OnLoad()
		{
			view.SetExpressionSets(expressionSets);

			// With three sets and none preselected, the first is selected and OK enabled; with an
			// empty list the selection stays null, the grid is cleared and OK is disabled.
			if (expressionSets.Count > 0 &&
				selectedExpressionSet == null)
				selectedExpressionSet = expressionSets[0];

			if (selectedExpressionSet == null)
			{
				view.ClearSelection();
				view.ButtonOKEnabled = false;
			}
			else
			{
				view.SelectedExpressionSet(selectedExpressionSet);
				view.ButtonOKEnabled = true;
			}
		}

		public void ExpressionSetSelectionChanged()
		{
			this.view.ButtonOKEnabled = this.view.GetSelectedExpressionSet() != null;
		}
	}
}
