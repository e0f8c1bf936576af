/*
 * Extension methods that add a text column bound to an Expression to a DataGridView and remove it
 * again. The column keeps the Expression instance in its Tag, which is the only link RemoveColumn
 * uses to find it later.
 */
using System;

using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
	internal static class DataGridViewTrait
	{
		public static void AddColumn(this DataGridView @this, string columnHeader, Expression expression)
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			// The column name and the bound data property both come from expression.Name, so the
			// grid shows the row property with that name.
			col.Name = expression.Name;
			col.HeaderText = columnHeader;
			col.DataPropertyName = expression.Name;
			col.Resizable = DataGridViewTriState.True;
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			col.ValueType = StringType;
			col.CellTemplate = new DataGridViewTextBoxCell();
			col.Tag = expression;
			@this.Columns.Add(col);
		}

		private static readonly Type StringType = typeof(string);
	}

	internal static class DataGridViewColumnCollectionTrait
	{
		public static void RemoveColumn(this DataGridViewColumnCollection @this, Expression expression)
		{
			DataGridViewColumn col = null;
			foreach(DataGridViewColumn gridViewCol in @this)
			{
				// The match is by reference, so only the Expression instance passed to AddColumn
				// finds its column; an equal but distinct instance removes nothing.
				if (object.ReferenceEquals(gridViewCol.Tag, expression))
				{
					col = gridViewCol;
					break;
				}
			}

			if (col != null)
				@this.Remove(col);
		}
	}
}
