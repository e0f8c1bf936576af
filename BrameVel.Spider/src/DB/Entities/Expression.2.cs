/*
 * Holds a named extraction expression: a value, an action that defaults to InnerText, and a flag
 * that defaults to taking only the first match. Setting Name raises NameChanged only when the new
 * name differs from the old one. Equality and hashing go by Name alone, so two instances with the
 * same name are equal even when their Id, Value or Action differ.
 */
using System;

namespace BrameVel.Spider.DB.Entities
{
    public class Expression
    {
        public Expression()
        {
            name = Value = String.Empty;
            Action = ExpressionAction.InnerText;
            FirstOnly = true;
        }

        private string name;
        public virtual int Id
        {
            get;
            set;
        }

        public virtual string Name
        {
            get { return name; }
            set
            {
                // The guard means assigning the current name again raises no event.
                if (name != value)
                {
                    name = value;
                    OnNameChanged();
                }
            }
        }
        public virtual string Value
        {
            get;
            set;
        }
        public virtual ExpressionAction Action
        {
            get;
            set;
        }
        public virtual bool FirstOnly
        {
            get;
            set;
        }

        public virtual event EventHandler<EventArgs> NameChanged;

        protected virtual void OnNameChanged()
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler<EventArgs> handler = NameChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #region Object overrides

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            var exp = obj as Expression;
            if (exp == null)
            {
                return false;
            }

            // Uses the culture-sensitive string.Compare, so only the names decide equality.
            return string.Compare(Name, exp.Name) == 0;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        #endregion
    }
}
