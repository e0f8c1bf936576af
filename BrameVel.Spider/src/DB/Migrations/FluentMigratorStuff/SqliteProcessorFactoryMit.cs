/*
 * Builds a FluentMigrator processor for SQLite that pairs the SQLite generator with a database
 * factory for Mono.Data.Sqlite, the client the local store uses, in place of System.Data.SQLite.
 */
using System;
using FluentMigrator;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Processors;
using FluentMigrator.Runner.Processors.SQLite;
using FluentMigrator.Runner.Generators.SQLite;

namespace BrameVel.Spider.DB.Migrations.FluentMigratorStuff
{
    public class SqliteProcessorFactoryMit : MigrationProcessorFactory
    {
        public override IMigrationProcessor Create(
            string connectionString,
            IAnnouncer announcer,
            IMigrationProcessorOptions options)
        {
            var dbFactory = new ReflectionBasedDbFactory("Mono.Data.Sqlite", "Mono.Data.Sqlite.SqliteFactory");
            var connection = dbFactory.CreateConnection(connectionString);
            return new SqliteProcessor(connection, new SqliteGenerator(), announcer, options, dbFactory);
        }
    }
}
