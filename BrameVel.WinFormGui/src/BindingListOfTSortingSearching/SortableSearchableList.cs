/*
 * A BindingList that sorts by any property whose type implements IComparable, directly or through
 * Nullable. ApplySortCore records the property and direction, sorts the inner list in place and
 * raises Reset so bound views redraw. RemoveSortCore clears that state and raises Reset without
 * restoring the earlier order. AddNewCore remembers the created item, so that EndNew re-sorts only
 * when that item is committed.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
#endregion

namespace BindingListOfTSortingSearching
{
    public class SortableSearchableList<T> : BindingList<T>
    {
        private ListSortDirection sortDirectionValue;
        private PropertyDescriptor sortPropertyValue;
        private bool isSorted;
        /// <summary>
        /// The item returned by the latest AddNew, kept until EndNew commits it.
        /// </summary>
        private object newItem;

        #region Overrides

        protected override PropertyDescriptor SortPropertyCore { get { return sortPropertyValue; } }

        protected override ListSortDirection SortDirectionCore { get { return sortDirectionValue; } }

        protected override bool IsSortedCore { get { return isSorted; } }

        protected override bool SupportsSortingCore { get { return true; } }

        /// <summary>
        /// A row added through AddNew and committed while a sort is active triggers a re-sort of
        /// the whole list; bound grids also pass the current row here on each row change, which
        /// leaves the order alone.
        /// </summary>
        public override void EndNew(int itemIndex)
        {
            // The test must run before base.EndNew, and it checks by reference, so that only the
            // pending new item triggers a re-sort.
            bool isNewItem = newItem != null && itemIndex >= 0 && itemIndex < Count && ReferenceEquals(this[itemIndex], newItem);
            base.EndNew(itemIndex);
            if (isNewItem)
                newItem = null;
            if (sortPropertyValue != null && isNewItem)
                ApplySortCore(sortPropertyValue, sortDirectionValue);
        }

        protected override object AddNewCore()
        {
            newItem = base.AddNewCore();
            return newItem;
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortDirectionValue = ListSortDirection.Ascending;
            sortPropertyValue = null;

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // For int? the type itself lacks IComparable, so the Nullable branch checks int
            // instead. Types with neither throw NotSupportedException.
            Type interfaceType = prop.PropertyType.GetInterface("IComparable");
            if (interfaceType == null && prop.PropertyType.IsValueType)
            {
                Type underlyingType = Nullable.GetUnderlyingType(prop.PropertyType);

                if (underlyingType != null)
                {
                    interfaceType = underlyingType.GetInterface("IComparable");
                }
            }
            if (interfaceType == null) { throw new NotSupportedException("Cannot sort by " + prop.Name + ". Type " + prop.PropertyType.ToString() + " does not implement IComparable"); }

            // When the wrapped list is not a List<T>, nothing is sorted and the sort state stays
            // unchanged.
            var itemsList = Items as List<T>;
            if (null != itemsList)
            {
                sortPropertyValue = prop;
                sortDirectionValue = direction;

                // List.Sort is not stable, so items that compare equal may swap places. Descending
                // order negates each comparison.
                itemsList.Sort((lhs, rhs) =>
                {
                    int result = CompareItems(lhs, rhs);
                    return (sortDirectionValue == ListSortDirection.Descending) ? -result : result;
                }
                            );

                isSorted = true;

                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }
        #endregion

        /// <summary>
        /// Nulls, whether a null item or a null property value, sort before everything else in
        /// ascending order. For example, null against 5 returns -1, and null against null returns
        /// 0.
        /// </summary>
        private int CompareItems(T lhs, T rhs)
        {
            object lh = lhs != null ? sortPropertyValue.GetValue(lhs) : null;
            object rh = rhs != null ? sortPropertyValue.GetValue(rhs) : null;

            if (ReferenceEquals(lh, null))
            {
                return ReferenceEquals(rh, null) ? 0 : -1;
            }
            else if (ReferenceEquals(rh, null))
            {
                return 1;
            }

            // Values without IComparable return 0 when Equals holds. Otherwise their ToString
            // texts are compared with culture-sensitive String.Compare.
            var comparable = lh as IComparable;
            if (!ReferenceEquals(comparable, null))
            {
                return comparable.CompareTo(rh);
            }
            else if (lh.Equals(rh))
            {
                return 0;
            }
            else
            {
                return String.Compare(lh.ToString(), rh.ToString());
            }
        }
    }
}
