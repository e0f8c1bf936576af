/*
 * Keeps each project as one database, named after the project, on a MySQL or MariaDB server that a
 * DbAccessDescriptor names ("host" or "host:port", user, password). A database counts as a project
 * when it holds the CrawlingSession table. A rename moves the tables into a new database; a backup
 * copies them into a database named after the project and the time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FluentMigrator.Runner.Processors;
using FluentNHibernate.Cfg.Db;
using MySqlConnector;
using NHibernate.Driver.MySqlConnector;
using BrameVel.Spider.DB.Migrations.FluentMigratorStuff;
using BrameVel.Spider.DB.ProjectNames;

namespace BrameVel.Spider.DB.ProjectsManagers
{
    public class MySqlProjectsManager : IProjectsManager
    {
        readonly DbAccessDescriptor access;
        readonly INameValidator validator = new DbNameValidator();

        public MySqlProjectsManager(DbAccessDescriptor access)
        {
            this.access = access;
        }

        public string ProjectName { get; set; }

        public bool IsCharValid(char c)
        {
            return validator.IsCharValid(c);
        }

        public NameValidationResult ValidateName(string testName)
        {
            return validator.ValidateName(testName);
        }

        public bool Exists()
        {
            return !string.IsNullOrEmpty(ProjectName) && DatabaseExists(ProjectName);
        }

        public void Create()
        {
            Execute("CREATE DATABASE " + Quote(ProjectName) + " CHARACTER SET utf8mb4");
        }

        public bool Delete()
        {
            if (!Exists())
                return false;
            Execute("DROP DATABASE " + Quote(ProjectName));
            return true;
        }

        /// <summary>
        /// False when the new name is not valid or a database of that name exists already.
        /// </summary>
        public bool Rename(string newName)
        {
            if (ValidateName(newName) != NameValidationResult.Valid || DatabaseExists(newName) || !Exists())
                return false;
            Execute("CREATE DATABASE " + Quote(newName) + " CHARACTER SET utf8mb4");
            var moves = GetTables(ProjectName).Select(t => Quote(ProjectName) + "." + Quote(t) + " TO " + Quote(newName) + "." + Quote(t)).ToList();
            if (moves.Count > 0)
                Execute("RENAME TABLE " + string.Join(", ", moves));
            Execute("DROP DATABASE " + Quote(ProjectName));
            ProjectName = newName;
            return true;
        }

        public void Backup()
        {
            string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
            string name = ProjectName.Length > DbNameValidator.MaxLength - 16 ? ProjectName.Substring(0, DbNameValidator.MaxLength - 16) : ProjectName;
            string backup = Quote(name + "_" + stamp);
            Execute("CREATE DATABASE " + backup + " CHARACTER SET utf8mb4");
            foreach (string table in GetTables(ProjectName))
            {
                Execute("CREATE TABLE " + backup + "." + Quote(table) + " LIKE " + Quote(ProjectName) + "." + Quote(table));
                Execute("INSERT INTO " + backup + "." + Quote(table) + " SELECT * FROM " + Quote(ProjectName) + "." + Quote(table));
            }
        }

        public string GetConnectionStringForMigration()
        {
            return GetConnectionString(ProjectName);
        }

        public MigrationProcessorFactory GetMigrationProcessorFactory()
        {
            return new MySqlProcessorFactoryMit();
        }

        public IPersistenceConfigurer GetNHibernateConfigurer()
        {
            return MySQLConfiguration.Standard
                .Driver<MySqlConnectorDriver>()
                .ConnectionString(GetConnectionString(ProjectName));
        }

        public IList<PoProject> GetProjects()
        {
            var projects = new List<PoProject>();
            using (var connection = Open())
            using (var command = new MySqlCommand("SELECT TABLE_SCHEMA, MAX(COALESCE(UPDATE_TIME, CREATE_TIME)) FROM information_schema.TABLES WHERE TABLE_NAME = @table GROUP BY TABLE_SCHEMA ORDER BY TABLE_SCHEMA", connection))
            {
                command.Parameters.AddWithValue("@table", "CrawlingSession");
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        projects.Add(new PoProject
                        {
                            Name = name,
                            Location = access.Server + "/" + name,
                            LastModified = reader.IsDBNull(1) ? DateTime.MinValue : reader.GetDateTime(1)
                        });
                    }
                }
            }
            return projects;
        }

        /// <summary>
        /// The server, given as "host" or "host:port", with the descriptor's login; no database
        /// when database is null.
        /// </summary>
        string GetConnectionString(string database)
        {
            string[] server = (access.Server ?? string.Empty).Split(':');
            var builder = new MySqlConnectionStringBuilder
            {
                Server = server[0],
                UserID = access.UserName ?? string.Empty,
                Password = access.Password ?? string.Empty
            };
            if (server.Length > 1)
                builder.Port = uint.Parse(server[1], CultureInfo.InvariantCulture);
            if (database != null)
                builder.Database = database;
            return builder.ConnectionString;
        }

        static string Quote(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        MySqlConnection Open()
        {
            var connection = new MySqlConnection(GetConnectionString(null));
            connection.Open();
            return connection;
        }

        void Execute(string sql)
        {
            using (var connection = Open())
            using (var command = new MySqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        bool DatabaseExists(string name)
        {
            using (var connection = Open())
            using (var command = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @name", connection))
            {
                command.Parameters.AddWithValue("@name", name);
                return Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture) > 0;
            }
        }

        List<string> GetTables(string database)
        {
            var tables = new List<string>();
            using (var connection = Open())
            using (var command = new MySqlCommand("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @name", connection))
            {
                command.Parameters.AddWithValue("@name", database);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
            }
            return tables;
        }
    }
}
