/*
 * Supplies the display value of an unbound cell. The item's encoded URL is looked up in a
 * dictionary of records of type R, and the function turns the found record into a number.
 */
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders
{
    public class UnboundedColumnCellValueProvider<T, R> : ICellValueProvider<T>
    {
        private readonly IDataGridViewUrlProvider urlProvider;
        private readonly Dictionary<string, R> cache;
        private readonly Func<R, double?> func;

        public UnboundedColumnCellValueProvider(
            IDataGridViewUrlProvider urlProvider,
            Dictionary<string, R> cache,
            Func<R, double?> func
        )
        {
            this.urlProvider = urlProvider;
            this.cache = cache;
            this.func = func;
        }

        public object GetValue(T item, Type type)
        {
            var url = urlProvider.GetItemUrlEncoded(item);
            R probe;
            // A URL with no record shows as NaN. A found record whose function returns null gives
            // a null cell value instead.
            if (!cache.TryGetValue(url, out probe))
            {
                return double.NaN;
            }

            return func(probe);
        }
    }
}
