/*
 * Manages project databases through a settable ProjectName, with name validation and lifecycle
 * calls (create, delete, rename, backup). It also supplies the migration connection string, the
 * FluentMigrator processor factory and the FluentNHibernate configurer used to migrate and map a
 * database.
 */
using System.Collections.Generic;
using FluentMigrator.Runner.Processors;
using FluentNHibernate.Cfg.Db;
using BrameVel.Spider.DB.ProjectNames;

namespace BrameVel.Spider.DB.ProjectsManagers
{
    public interface IProjectsManager
    {
        string ProjectName { get; set; }
        bool IsCharValid ( char c );
        NameValidationResult ValidateName ( string testName );
        bool Exists ();
        void Create ();
        bool Delete ();
        bool Rename ( string newName );
        void Backup ();
        string GetConnectionStringForMigration ();
        MigrationProcessorFactory GetMigrationProcessorFactory ();
        IPersistenceConfigurer GetNHibernateConfigurer ();
        IList<PoProject> GetProjects ();
    }
}
