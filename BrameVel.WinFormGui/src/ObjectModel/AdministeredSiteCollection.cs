/*
 * Mirrors the application state's array of administered sites as an observable list: Init rebuilds
 * the list from that array, and Save writes the list back as a new array, then persists the state.
 */
using System.Linq;
using BrameVel.BL.Sites;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class AdministeredSiteCollection : CollectionBase<AdministeredSite>, IAdministeredSiteCollection<AdministeredSite>
    {
        public void Init()
        {
            ClearItems();
            var administeredSites = TheApp.Instance.AppState.AdministeredSites;
            // A null array leaves the list empty, because the clear has already run.
            if (administeredSites == null)
                return;

            for (int i = 0; i < administeredSites.Length; i++)
            {
                InsertItem(i, administeredSites[i]);
            }
        }

        public AdministeredSite ElementAt(int index)
        {
            return this[index];
        }

        public void Save()
        {
            TheApp.Instance.AppState.AdministeredSites = this.ToArray();
            TheApp.Instance.AppState.Save();
        }
    }
}
