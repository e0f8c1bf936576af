/*
 * Named extraction expression with a value, an action (InnerText by default) and a first-only flag
 * (true by default). Equality and hashing use only Name, and NameChanged is raised whenever Name
 * changes to a different value.
 */
using System;

namespace BrameVel.Spider.DB.Entities
{
    public class Expression
    {
        private string name;

        public virtual int Id { get; set; }

        public virtual string Name
        {
            get { return name; }
            // The ordinal != check means assigning the same text again raises nothing, while a
            // change in case alone does raise NameChanged.
            set
            {
                if (name != value)
                {
                    name = value;
                    OnNameChanged();
                }
            }
        }

        public virtual string Value { get; set; }

        public virtual ExpressionAction Action { get; set; }

        public virtual bool FirstOnly { get; set; }

        /// <summary>
        /// Writes the backing field instead of Name, so no NameChanged event fires during
        /// construction.
        /// </summary>
        public Expression()
        {
            name = Value = string.Empty;
            Action = ExpressionAction.InnerText;
            FirstOnly = true;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            Expression expr = obj as Expression;
            if (expr == null)
            {
                return false;
            }
            // string.Compare without options is culture-aware and case-sensitive, whereas the Name
            // setter's check is ordinal.
            return string.Compare(Name, expr.Name) == 0;
        }

        public override int GetHashCode()
        {
            // Hashing uses only Name, matching Equals, so two expressions that differ only in
            // Value or Action land in the same hash bucket and compare equal.
            return Name.GetHashCode();
        }


        protected virtual void OnNameChanged()
        {
            // Copying the delegate to a local guards against a subscriber detaching between the
            // null check and the call.
            EventHandler<EventArgs> H = NameChanged;

            // Event will be null if there are no subscribers
            if (H != null)
            {
                H(this, EventArgs.Empty);
            }
        }

        public virtual event EventHandler<EventArgs> NameChanged;
    }
}
