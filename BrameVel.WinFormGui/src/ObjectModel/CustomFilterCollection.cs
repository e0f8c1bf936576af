/*
 * The custom filters of the loaded project. Init reads them from the project database; from then
 * on every filter added or replaced in the list is saved and every filter removed is deleted
 * there. RestoreItem drops unsaved edits by putting the stored copy back at its index.
 */
using System.Linq;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class CustomFilterCollection : CollectionBase<CustomFilter>, ICustomFilterCollection<CustomFilter>
    {
        private bool loading;

        public CustomFilterCollection()
        {
            ItemAdded += (sender, e) => Store(e.ChangedItem, DBBuilder.StorableItem.StoreOp.Save);
            ItemReplaced += (sender, e) => Store(e.ChangedItem, DBBuilder.StorableItem.StoreOp.Save);
            ItemRemoved += (sender, e) => Store(e.ChangedItem, DBBuilder.StorableItem.StoreOp.Delete);
        }

        /// <summary>
        /// Reads the filters of the loaded project; false when the project gives none back.
        /// </summary>
        public bool Init()
        {
            var stored = TheApp.Instance.TheDbBuilder.GetAllCustomFilters();
            if (stored == null)
                return false;
            loading = true;
            try
            {
                Clear();
                foreach (CustomFilter customFilter in stored)
                {
                    Add(customFilter);
                }
            }
            finally
            {
                loading = false;
            }
            return true;
        }

        public void RestoreItem(int index, CustomFilter customFilter)
        {
            var storedCopy = TheApp.Instance.TheDbBuilder.GetAllCustomFilters().FirstOrDefault(x => x.Id == customFilter.Id);
            if (storedCopy == null)
                return;
            loading = true;
            try
            {
                this[index] = storedCopy;
            }
            finally
            {
                loading = false;
            }
        }

        private void Store(CustomFilter customFilter, DBBuilder.StorableItem.StoreOp operation)
        {
            if (loading || customFilter == null)
                return;
            TheApp.Instance.TheDbBuilder.StoreItem(new DBBuilder.StorableItem(customFilter, operation));
        }
    }
}
