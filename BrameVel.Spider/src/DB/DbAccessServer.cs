namespace BrameVel.Spider.DB
{
    /// <summary>
    /// Defines the server family for project database.
    /// </summary>
    public enum DbAccessServer
    {
        /// <summary>
        /// Server families available for a project database.
        /// </summary>
        MySql,
    }
}
