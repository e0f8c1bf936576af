/*
 * Defines the view for the expression-set picker: it receives the sets, can preselect or clear
 * one, enables OK, and reports the chosen set and its index.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public interface IExpressionPickerView
    {
        void SetExpressionSets(IList<ExpressionsSet> expressionSets);

        void SelectedExpressionSet(ExpressionsSet selectedExpressionSet);

        void ClearSelection();

        bool ButtonOKEnabled { set; }

        ExpressionsSet GetSelectedExpressionSet();

        int GetSelectedExpressionSetIndex();
    }
}
