namespace BrameVel.Spider.DB
{
    /// <summary>
    /// Defines "all in one file" and "file server" database access type for project database.
    /// Example: .sdf and .sqlite are locale data store and .mdf is a database server file
    /// </summary>
    public enum DbAccessType
    {
        /// <summary>
        /// LocalStore keeps the whole database in one file; DbServer needs a running server.
        /// </summary>
        LocalStore,
        DbServer,
    }
}
