/*
 * Implements a modal dialog that lists expression sets in a grid and lets the user pick one.
 * Callers pass the list and an optional preselection through SetExpressions and
 * SetSelectedExpression, which only store them in the controller. On load the controller pushes
 * them into the grid and sets the OK button's state. Grid selection changes go back to the
 * controller. The grid's ExpressionSetSelected event closes the dialog with OK, after which
 * GetSelectedExpressionSet and GetSelectedExpressionSetIndex read the choice from the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
	public partial class ExpressionPicker : Form, IExpressionPickerView
	{
		private ExpressionPickerController controller;

		public ExpressionPicker()
		{
			// The controller is built before InitializeComponent, so it already exists if a grid
			// event fires while the designer code sets the grid up.
			this.controller = new ExpressionPickerController(this);

			this.InitializeComponent();
			this.Icon = ImgResources.BrameVelChameleon;
		}

		private void expressionsGrid_ExpressionSetSelected(
			object sender,
			EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void expressionsGrid_ExpressionSetSelectionChanged(
			object sender,
			EventArgs e)
		{
			this.controller.ExpressionSetSelectionChanged();
		}

		#region IExpressionPickerView Members

		public void SetExpressions(IList<ExpressionsSet> expressionSets)
		{
			this.controller.SetExpressions(expressionSets);
		}

		public void SetSelectedExpression(
			ExpressionsSet expressionSet)
		{
			this.controller.SetSelectedExpression(expressionSet);
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			this.controller.OnLoad();
		}

		#region IExpressionsPickerGrid Members

		public void SetExpressionSets(IList<ExpressionsSet> expressionSets)
		{
			this.expressionsGrid.SetExpressionSets(expressionSets);
		}

		public void SelectedExpressionSet(
			ExpressionsSet selectedExpressionSet)
		{
			this.expressionsGrid.SelectedExpressionSet = selectedExpressionSet;
		}

		public void ClearSelection()
		{
			this.expressionsGrid.ClearSelection();
		}

		/// <summary>
		/// Write-only; the controller sets it from whether the grid has a selection.
		/// </summary>
		public bool ButtonOKEnabled
		{
			set
			{
				this.btnOK.Enabled = value;
			}
		}

		#endregion

		#region IExpressionPickerView Members

		public ExpressionsSet GetSelectedExpressionSet()
		{
			return expressionsGrid.SelectedExpressionSet;
		}

		public int GetSelectedExpressionSetIndex()
		{
			return expressionsGrid.SelectedExpressionSetIndex;
		}


		#endregion
	}
}
