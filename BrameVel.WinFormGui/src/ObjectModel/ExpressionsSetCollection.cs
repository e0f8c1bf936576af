/*
 * The expression sets of the loaded project, which the data extraction tab edits. Init reads them
 * from the project database; from then on every set added or replaced in the list is saved and
 * every set removed is deleted there. RestoreItem drops unsaved edits by putting the stored copy
 * back at its index.
 */
using System.Linq;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class ExpressionsSetCollection : CollectionBase<ExpressionsSet>, IExpressionsSetCollection<ExpressionsSet>
    {
        private bool loading;

        public ExpressionsSetCollection()
        {
            ItemAdded += (sender, e) => Store(e.ChangedItem, DBBuilder.StorableItem.StoreOp.Save);
            ItemReplaced += (sender, e) => Store(e.ChangedItem, DBBuilder.StorableItem.StoreOp.Save);
            ItemRemoved += (sender, e) => Store(e.ChangedItem, DBBuilder.StorableItem.StoreOp.Delete);
        }

        /// <summary>
        /// Reads the sets of the loaded project; false when the project gives none back.
        /// </summary>
        public bool Init()
        {
            var stored = TheApp.Instance.TheDbBuilder.GetAllExpressionsSets();
            if (stored == null)
                return false;
            loading = true;
            try
            {
                Clear();
                foreach (ExpressionsSet expressionsSet in stored)
                {
                    Add(expressionsSet);
                }
            }
            finally
            {
                loading = false;
            }
            return true;
        }

        /// <summary>
        /// Returns the stored copy now at index, or null when the set was never saved.
        /// </summary>
        public ExpressionsSet RestoreItem(int index, ExpressionsSet expressionsSet)
        {
            var storedCopy = TheApp.Instance.TheDbBuilder.GetAllExpressionsSets().FirstOrDefault(x => x.Id == expressionsSet.Id);
            if (storedCopy == null)
                return null;
            loading = true;
            try
            {
                this[index] = storedCopy;
            }
            finally
            {
                loading = false;
            }
            return storedCopy;
        }

        void IExpressionsSetCollection<ExpressionsSet>.SetItem(int index, ExpressionsSet expressionsSet)
        {
            SetItem(index, expressionsSet);
        }

        void IExpressionsSetCollection<ExpressionsSet>.InsertItem(int index, ExpressionsSet expressionsSet)
        {
            InsertItem(index, expressionsSet);
        }

        void IExpressionsSetCollection<ExpressionsSet>.RemoveItem(int index)
        {
            RemoveItem(index);
        }

        void IExpressionsSetCollection<ExpressionsSet>.RemoveItem(ExpressionsSet expressionsSet)
        {
            Remove(expressionsSet);
        }

        private void Store(ExpressionsSet expressionsSet, DBBuilder.StorableItem.StoreOp operation)
        {
            if (loading || expressionsSet == null)
                return;
            TheApp.Instance.TheDbBuilder.StoreItem(new DBBuilder.StorableItem(expressionsSet, operation));
        }
    }
}
