/*
 * A collection of administered sites with count and indexed reads, removal, and Init and Save
 * calls.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Sites;

namespace BrameVel.WinFormGui.ObjectModel
{
    public interface IAdministeredSiteCollection<T>
    {
        int Count { get; }
        T ElementAt(int index);
        bool Remove(T item);
        void Init();
        void Save();
    }
}
