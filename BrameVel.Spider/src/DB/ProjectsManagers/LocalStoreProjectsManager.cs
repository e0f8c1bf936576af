/*
 * Keeps each project of the local store as one SQLite file, named after the project, in the
 * projects folder. NHibernate reaches the file through MonoSqliteDriver and FluentMigrator through
 * SqliteProcessorFactoryMit; a backup is a dated copy of the file beside it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using FluentMigrator.Runner.Processors;
using FluentNHibernate.Cfg.Db;
using Mono.Data.Sqlite;
using BrameVel.Spider.DB.Migrations.FluentMigratorStuff;
using BrameVel.Spider.DB.ProjectNames;

namespace BrameVel.Spider.DB.ProjectsManagers
{
    public class LocalStoreProjectsManager : IProjectsManager
    {
        public const string FileExtension = ".sqlite";

        readonly string projectsFolder;
        readonly INameValidator validator = new FileNameValidator();

        public LocalStoreProjectsManager(string projectsFolder)
        {
            this.projectsFolder = projectsFolder;
        }

        public string ProjectName { get; set; }

        string FilePath
        {
            get { return GetFilePath(ProjectName); }
        }

        string GetFilePath(string name)
        {
            return Path.Combine(projectsFolder, name + FileExtension);
        }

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
            return !string.IsNullOrEmpty(ProjectName) && File.Exists(FilePath);
        }

        /// <summary>
        /// An empty file is an empty SQLite database; the tables are made by the caller.
        /// </summary>
        public void Create()
        {
            Directory.CreateDirectory(projectsFolder);
            using (File.Create(FilePath)) { }
        }

        public bool Delete()
        {
            if (!Exists())
                return false;
            File.Delete(FilePath);
            return true;
        }

        /// <summary>
        /// False when the new name is not valid or a project of that name exists already.
        /// </summary>
        public bool Rename(string newName)
        {
            string newPath = GetFilePath(newName);
            if (ValidateName(newName) != NameValidationResult.Valid || File.Exists(newPath) || !Exists())
                return false;
            File.Move(FilePath, newPath);
            ProjectName = newName;
            return true;
        }

        public void Backup()
        {
            string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
            File.Copy(FilePath, Path.Combine(projectsFolder, ProjectName + "_" + stamp + ".bak"), true);
        }

        /// <summary>
        /// A missing file is an error rather than a new empty database, so a project renamed or
        /// deleted while loaded does not come back empty.
        /// </summary>
        public string GetConnectionStringForMigration()
        {
            var builder = new SqliteConnectionStringBuilder { DataSource = FilePath, Version = 3, FailIfMissing = true };
            return builder.ConnectionString;
        }

        public MigrationProcessorFactory GetMigrationProcessorFactory()
        {
            return new SqliteProcessorFactoryMit();
        }

        public IPersistenceConfigurer GetNHibernateConfigurer()
        {
            return SQLiteConfiguration.Standard
                .Driver<MonoSqliteDriver>()
                .ConnectionString(GetConnectionStringForMigration());
        }

        public IList<PoProject> GetProjects()
        {
            if (!Directory.Exists(projectsFolder))
                return new List<PoProject>();
            return Directory.GetFiles(projectsFolder, "*" + FileExtension)
                .Where(f => Path.GetExtension(f) == FileExtension)
                .Select(f => new PoProject
                {
                    Name = Path.GetFileNameWithoutExtension(f),
                    Location = f,
                    LastModified = File.GetLastWriteTime(f)
                })
                .OrderBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }
    }
}
