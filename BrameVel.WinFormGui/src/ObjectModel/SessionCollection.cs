/*
 * The crawl sessions of the loaded project, newest first. Views listen to its change events to
 * follow new crawls and deleted sessions; Init reloads it from the project database.
 */
using System.Linq;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class SessionCollection : CollectionBase<CrawlingSession>, ISessionCollection<CrawlingSession>
    {
        public void Init()
        {
            Clear();
            var stored = TheApp.Instance.TheDbBuilder.GetAllCrawlingSessions();
            if (stored == null)
                return;
            foreach (CrawlingSession session in stored.OrderByDescending(s => s.StartDate))
            {
                Add(session);
            }
        }

        void ISessionCollection<CrawlingSession>.InsertItem(int index, CrawlingSession item)
        {
            InsertItem(index, item);
        }
    }
}
