/*
 * Groups Expression objects under a name, with ColumnsNr giving how many there are. The default
 * list is a BindingList, so bound views see items added and removed. Equality uses Id when both
 * sets have a positive Id and falls back to comparing names otherwise. The hash code always comes
 * from Name, and NameChanged fires only when the name really changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrameVel.Spider.DB.Entities
{
    public class ExpressionsSet
    {
        #region Internal members

        /// <summary>
        /// Replaced by whatever the setter assigns, including a list loaded by NHibernate.
        /// </summary>
        private IList<Expression> expressions = new BindingList<Expression>();
        private string name = String.Empty;

        #endregion
        public virtual IList<Expression> Expressions
        {
            get { return expressions; }
            set { expressions = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnNameChanged();
                }
            }
        }

        public virtual int Id
        {
            get;
            set;
        }

        public virtual int ColumnsNr
        {
            get
            {
                // Returns 0 instead of throwing when the list has been set to null.
                if (expressions != null)
                {
                    return expressions.Count;
                }

                return 0;
            }
        }

        public virtual event EventHandler<EventArgs> NameChanged;

        protected virtual void OnNameChanged()
        {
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
            var exSet = obj as ExpressionsSet;
            if (exSet == null)
            {
                return false;
            }
            // A positive Id is taken as a saved row. For example, Id 3 against Id 0 falls through
            // to comparing names.
            if (Id > 0 && exSet.Id > 0)
            {
                return Id == exSet.Id;
            }
            return string.Compare(Name, exSet.Name) == 0;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        #endregion
    }
}
