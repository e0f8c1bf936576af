/*
 * Named filter that combines a collection of ExpressionRow conditions with either AND or OR, where
 * IsOr is only the negation of IsAnd. Two filters are equal when their names match under a
 * culture-aware, case-sensitive comparison, their modes match, and their rows match pairwise in
 * enumeration order.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.Spider.DB.Entities
{
    public class CustomFilter
    {
        /// <summary>
        /// Starts as an empty list, so a new filter can take rows without assigning a collection
        /// first.
        /// </summary>
        private ICollection<ExpressionRow> expressionList = new List<ExpressionRow>();

        public virtual int Id { get; set; }

        public virtual string Description { get; set; }

        public virtual string Name { get; set; }

        public virtual bool IsAnd { get; set; }

        public virtual bool IsOr
        {
            get
            {
                return !IsAnd;
            }
            set
            {
                IsAnd = !value;
            }
        }


        public virtual ICollection<ExpressionRow> ExpressionList
        {
            get
            {
                return expressionList;
            }
            set
            {
                expressionList = value;
            }
        }

        /// <summary>
        /// Row order matters, so the same rows in a different order are not equal. A null row on
        /// this side makes the filters unequal even when the other filter has a null row in the
        /// same place.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;
            var cf = obj as CustomFilter;
            if(cf == null)
                return false;
            if(object.ReferenceEquals(cf, this))
                return true;
            // Assigned inside the && chain only when Name and IsAnd already match. The method
            // returns before the loop whenever it was not assigned.
            int el_count = -1;
            bool eq =
                string.Compare(Name, cf.Name, StringComparison.InvariantCulture) == 0 &&
                IsAnd == cf.IsAnd &&
                (el_count = expressionList.Count) == cf.expressionList.Count;
            if (!eq)
                return false;
            var this_el_enum = expressionList.GetEnumerator();
            var other_el_enum = cf.expressionList.GetEnumerator();
            for (int i = 0; i < el_count; i++)
            {
                this_el_enum.MoveNext();
                other_el_enum.MoveNext();
                eq &= this_el_enum.Current != null && this_el_enum.Current.Equals(other_el_enum.Current);
                if (!eq)
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() + 
                IsAnd.GetHashCode() +
                ExpressionList.Count.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
