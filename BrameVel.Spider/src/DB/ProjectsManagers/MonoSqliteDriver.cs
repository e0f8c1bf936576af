/*
 * NHibernate driver for SQLite through Mono.Data.Sqlite, the client that Mono ships. It loads the
 * provider by name, as the SQLite20Driver does for System.Data.SQLite, and uses named "@"
 * parameters.
 */
using NHibernate.Driver;

namespace BrameVel.Spider.DB.ProjectsManagers
{
    public class MonoSqliteDriver : ReflectionBasedDriver
    {
        public MonoSqliteDriver()
            : base("Mono.Data.Sqlite", "Mono.Data.Sqlite", "Mono.Data.Sqlite.SqliteConnection", "Mono.Data.Sqlite.SqliteCommand")
        {
        }

        public override bool UseNamedPrefixInSql { get { return true; } }
        public override bool UseNamedPrefixInParameter { get { return true; } }
        public override string NamedPrefix { get { return "@"; } }
        public override bool SupportsMultipleOpenReaders { get { return false; } }
    }
}
