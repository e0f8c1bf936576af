/*
 * Selects the storage back end: a local store or a database server. For the server option the
 * second enum names the engine, and MySql is its only value.
 */
namespace BrameVel.Spider.DB
{
    /// <summary>
    /// Enum for identifying the database [provider] that is desired to be used
    /// </summary>
    public enum DbAccessType
    {
        LocalStore,
        DbServer,
        /// <summary>
        /// The local store under the name of the engine it uses; settings files keep LocalStore.
        /// </summary>
        Sqlite = LocalStore
    }

    /// <summary>
    /// Enum for identifying the DB server that is desired to be used
    /// if the DbaccessType is DbServer. 
    /// </summary>
    public enum DbAccessServer
    {
        MySql
    }
}
