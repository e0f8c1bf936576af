/*
 * Describes a named filter made of expression rows that are joined either all by AND or all by OR.
 * A single `IsAnd` flag stores the mode, and `IsOr` is its inverse view. Equality and hashing use
 * the name, the mode and the rows, but not the `Id` or `Description`.
 */
namespace BrameVel.Spider.DB.Entities
{
    using System.Collections.Generic;

    public class CustomFilter
    {
        /// <summary>
        /// Starts as an empty list, so a new filter can take rows at once. The setter can replace
        /// it with any collection.
        /// </summary>
        private ICollection<ExpressionRow> expressionList = new List<ExpressionRow>();


        public virtual int Id { get; set; }

         



        public virtual string Description{ get; set; }

        public virtual string Name{ get; set; }

        public virtual bool IsAnd { get; set; }

        /// <summary>
        /// `IsOr` has no storage of its own: setting it to true sets `IsAnd` to false.
        /// </summary>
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
                return this.expressionList;
            }
            set
            {
                this.expressionList = value;
            }

        }


        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
                return false;
            var other = obj as CustomFilter;
            if (object.ReferenceEquals(other, null))
                return false;

            if (object.ReferenceEquals(other, this))
                return true;

            int count = -1;
            // `count` is assigned only if the name and mode already match; if they do not, the
            // method returns before `count` is used.
            var ok = string.Compare(this.Name, other.Name, System.StringComparison.InvariantCulture) == 0 &&
                this.IsAnd == other.IsAnd &&
                (count = this.expressionList.Count) == other.expressionList.Count;
            if (!ok)
                return false;

            // Rows are compared pairwise in enumeration order, so the same rows in a different
            // order make two filters unequal.
            var enum1 = this.expressionList.GetEnumerator();
            var enum2 = other.expressionList.GetEnumerator();
            for (int i = 0; i < count; i++)
            {
                enum1.MoveNext();
                enum2.MoveNext();
                // A null row in this filter makes the filters unequal even when the other filter
                // also holds null at that place.
                ok = ok && enum1.Current != null && enum1.Current.Equals(enum2.Current);
                if (!ok)
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Throws when Name is null.
            var h = this.Name.GetHashCode() + this.IsAnd.GetHashCode() + this.ExpressionList.Count.GetHashCode();
            return h;
        }

        public override string ToString() { return this.Name; }
    }
}
