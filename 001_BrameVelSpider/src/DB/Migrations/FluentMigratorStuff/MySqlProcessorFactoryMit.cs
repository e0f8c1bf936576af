/*
 * Builds a FluentMigrator processor for MySQL that pairs the MySQL 5 SQL generator with a database
 * factory that finds the MySqlConnector client factory by reflection. Create builds that factory,
 * gets a connection from it, and passes both to the processor.
 */
using System;
using FluentMigrator;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Processors;
using FluentMigrator.Runner.Processors.MySql;
using FluentMigrator.Runner.Generators.MySql;

namespace BrameVel.Spider.DB.Migrations.FluentMigratorStuff
{
    public class MySqlProcessorFactoryMit : MigrationProcessorFactory
    {
        [Obsolete]
        public override IMigrationProcessor Create(
            string connectionString, 
            IAnnouncer announcer, 
            IMigrationProcessorOptions options)
        {
            var dbFactory = new MySqlDbFactoryMit();
            var connection = dbFactory.CreateConnection(connectionString);
            return new MySqlProcessor(connection, new MySql5Generator(), announcer, options, dbFactory);
        }
    }

    public class MySqlDbFactoryMit : ReflectionBasedDbFactory
    {
        /// <summary>
        /// The base class looks up this client factory type name inside the named assembly, so the
        /// two strings must match.
        /// </summary>
        public MySqlDbFactoryMit()
            : base("MySqlConnector", "MySql.Data.MySqlClient.MySqlClientFactory")
        {
        }
    }
}
