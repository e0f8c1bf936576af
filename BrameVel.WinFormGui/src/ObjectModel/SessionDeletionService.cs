/*
 * Deletes crawl sessions in the background. The deletion goes through the database builder's
 * save queue; once it is done the session leaves the session list. Deleting stays true meanwhile,
 * so that the session views disable their commands and the main window waits before it closes.
 */
using System;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class SessionDeletionService
    {
        private int pending;

        public event EventHandler<EventArgs> DeletionStarted;

        public bool Deleting
        {
            get { return System.Threading.Volatile.Read(ref pending) > 0; }
        }

        public void DeleteSession(CrawlingSession session)
        {
            if (session == null)
                return;
            System.Threading.Interlocked.Increment(ref pending);
            var handler = DeletionStarted;
            if (handler != null)
                handler(this, EventArgs.Empty);

            var item = new DBBuilder.StorableItem(session, DBBuilder.StorableItem.StoreOp.Delete);
            item.Stored += (sender, e) =>
            {
                try
                {
                    TheApp.Instance.Sessions.Remove(session);
                }
                finally
                {
                    System.Threading.Interlocked.Decrement(ref pending);
                }
            };
            TheApp.Instance.TheDbBuilder.StoreItem(item);
        }
    }
}
