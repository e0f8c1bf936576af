/*
 * Describes a user-built page filter: a named list of expression rows and a flag that chooses
 * whether the rows combine with AND or with OR. Each row pairs a queried property, an operator, a
 * comparison value and a case-sensitivity flag. Rows compare by value.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Filters
{
    public class CustomFilter
    {
        public string Name { get; set; }
        public bool And { get; set; }

        public IList<ExpressionRow> ExpressionList { get; set; }
    }

    public class ExpressionRow
    {
        public QuerableProperty Property { get; set; }
        public ExpressionOperator Operator { get; set; }
        public string Value { get; set; }
        public bool CaseSensitive { get; set; }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }
            var other = obj as ExpressionRow;
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Object.ReferenceEquals(other, this))
            {
                return true;
            }
            // Compares all four fields. Value goes through the static String.Equals, so two null
            // values count as equal instead of throwing.
            return Property.Equals(other.Property) && Operator.Equals(other.Operator)
                && String.Equals(this.Value, other.Value) && CaseSensitive.Equals(other.CaseSensitive);
        }

        public override int GetHashCode()
        {
            // Adds up the field hashes, with a null Value counting as 0. Rows that are equal under
            // Equals therefore always hash the same.
            return Property.GetHashCode() + Operator.GetHashCode() + (Value == null ? 0 : Value.GetHashCode()) + CaseSensitive.GetHashCode();
        }
    }
}
