/*
 * Describes one filter condition: a property, an operator, a text value, case sensitivity and the
 * owning CustomFilter. An optional IValuePreparer turns the text value into a typed object. The
 * result is computed on the first call to GetPreparedValue and cached. Setting Value or
 * ValuePreparer clears the cache, so the next call prepares the value again.
 */
using System;

namespace BrameVel.Spider.DB.Entities
{
    public class ExpressionRow
    {
        #region members

        private IValuePreparer valuePreparer;
        private object preparedValue;

        private string value;

        /// <summary>
        /// Records that Prepare has run, so a preparer that returns null is not called again on
        /// every read.
        /// </summary>
        private bool initialized;

        #endregion


        public virtual int RowId { get; set; }

        public virtual QuerableProperty Property { get; set; }

        public virtual ExpressionOperator Operator { get; set; }

        public virtual string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // Clears the cached result so a stale prepared value never outlives the text it
                // came from.
                ResetPreparedValue();
            }
        }

        public virtual bool CaseSensitive { get; set; }

        public virtual CustomFilter CustomFilter { get; set; }

        public virtual IValuePreparer ValuePreparer
        {
            get { return valuePreparer; }
            set
            {
                valuePreparer = value;
                ResetPreparedValue();
            }
        }

        public virtual object GetPreparedValue()
        {
            // With no preparer set this returns null and leaves initialized false, so a preparer
            // assigned later is still used.
            if (preparedValue == null && !initialized)
            {
                if (valuePreparer != null)
                {
                    preparedValue = valuePreparer.Prepare(Value);
                    initialized = true;
                }
            }

            return preparedValue;
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }
            var expression = obj as ExpressionRow;
            if (Object.ReferenceEquals(expression, null))
            {
                return false;
            }

            if (Object.ReferenceEquals(expression, this))
            {
                return true;
            }

            var valuesEquals = Value == null && expression.Value == null;
            if (Value == null && expression.Value != null || Value != null && expression.Value == null)
            {
                valuesEquals = false;
            }
            // This assignment decides valuesEquals. String.Compare treats two nulls as equal and
            // null as less than any string, so null and "" are not equal.
            valuesEquals = String.Compare(Value, expression.Value, StringComparison.InvariantCulture) == 0;

            // RowId and CustomFilter take no part, so rows with equal content from different
            // filters compare equal.
            return Property.Equals(expression.Property)
                   && Operator.Equals(expression.Operator)
                   && valuesEquals
                   && CaseSensitive.Equals(expression.CaseSensitive);
        }

        public override int GetHashCode()
        {
            // Sums the hashes of the same four fields that Equals compares, so rows that are equal
            // under Equals get equal hash codes.
            return Property.GetHashCode() + Operator.GetHashCode() +
                   (Value != null ? Value.GetHashCode() : 0) + CaseSensitive.GetHashCode();
        }

        private void ResetPreparedValue()
        {
            preparedValue = null;
            initialized = false;
        }
    }
}
