/*
 * Builds a FluentMigrator processor for MySQL that pairs the MySQL SQL generator with a database
 * factory that hands out the MySqlConnector client factory. Create builds that factory,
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
            return new MySqlProcessor(connection, new MySqlGenerator(), announcer, options, dbFactory);
        }
    }

    public class MySqlDbFactoryMit : ReflectionBasedDbFactory
    {
        /// <summary>
        /// The base class looks up this client factory type name inside the named assembly, so the
        /// two strings must match.
        /// </summary>
        public MySqlDbFactoryMit()
            : base("MySqlConnector", "MySqlConnector.MySqlConnectorFactory")
        {
        }

        /// <summary>
        /// That factory has no public constructor for the base class to call: its one instance is
        /// returned instead.
        /// </summary>
        protected override System.Data.Common.DbProviderFactory CreateFactory()
        {
            return MySqlConnector.MySqlConnectorFactory.Instance;
        }
    }
}
