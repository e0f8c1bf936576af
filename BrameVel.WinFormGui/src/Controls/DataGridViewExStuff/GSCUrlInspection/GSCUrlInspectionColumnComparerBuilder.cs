/*
 * Holds the URL provider and the inspection-row dictionary once and hands those same instances to
 * every comparer it creates, so each column only has to supply its value selector.
 */
using System;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    public class GSCUrlInspectionColumnComparerBuilder<T> where T : class
    {
        private readonly IDataGridViewUrlProvider urlProvider;
        private readonly Dictionary<string, GSCUrlInspectionRow> dicGSCUrlInspection;

        public GSCUrlInspectionColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, GSCUrlInspectionRow> dicGSCUrlInspection)
        {
            this.urlProvider = urlProvider;
            this.dicGSCUrlInspection = dicGSCUrlInspection;
        }

        /// <summary>
        /// Each call returns a new comparer whose Direction starts as Ascending, the enum's zero
        /// value.
        /// </summary>
        public GSCUrlInspectionColumnComparer<T> Create(Func<GSCUrlInspectionRow, object> func)
        {
            return new GSCUrlInspectionColumnComparer<T>(urlProvider, dicGSCUrlInspection, func);
        }
    }
}
