/*
 * Keeps the projects on disk: it lists the project databases kept by the projects manager of the
 * database builder, tells where they are stored (the custom folder chosen in the options, else the
 * default one), deletes a project's database when the project leaves the ProjectCollection, and
 * renames it when a listed project's name changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Helpers
{
    public class ProjectsFSHandler : IProjectsHandler
    {
        public string GetProjectsPath()
        {
            string customPath = TheApp.Instance.AppState.CustomProjectPath;
            return string.IsNullOrWhiteSpace(customPath) ? DBBuilder.GetDbProjectsPath() : customPath;
        }

        public IList<Project> GetProjects()
        {
            return TheApp.Instance.TheDbBuilder.ProjectsManager.GetProjects()
                .Select(p => new Project { Name = p.Name, LastModified = p.LastModified })
                .ToList();
        }

        public void WireEvents(ProjectCollection projectCollection)
        {
            projectCollection.ItemRemoving += ProjectCollection_ItemRemoving;
            projectCollection.ItemAdded += ProjectCollection_ItemAdded;
            foreach (Project project in projectCollection)
                project.CancelPropertyChanging += Project_CancelPropertyChanging;
        }

        public void UnwireEvents(ProjectCollection projectCollection)
        {
            projectCollection.ItemRemoving -= ProjectCollection_ItemRemoving;
            projectCollection.ItemAdded -= ProjectCollection_ItemAdded;
            foreach (Project project in projectCollection)
                project.CancelPropertyChanging -= Project_CancelPropertyChanging;
        }

        private void ProjectCollection_ItemAdded(object sender, ItemChangedEventArgs<Project> e)
        {
            e.ChangedItem.CancelPropertyChanging += Project_CancelPropertyChanging;
        }

        /// <summary>
        /// The exception leaves Remove before the item goes, so a project whose database could not
        /// be deleted stays listed.
        /// </summary>
        private void ProjectCollection_ItemRemoving(object sender, ItemChangingEventArgs<Project> e)
        {
            var manager = TheApp.Instance.TheDbBuilder.ProjectsManager;
            string projectName = e.ChangedItem.Name;
            string message = string.Format(CultureInfo.InvariantCulture, Strings.ErrorOccurredWhileDeletingProject, projectName, string.Empty);
            string currentName = manager.ProjectName;
            try
            {
                manager.ProjectName = projectName;
                if (!manager.Delete())
                    throw new ProjectHandlingException(message);
            }
            catch (ProjectHandlingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ProjectHandlingException(string.Format(CultureInfo.InvariantCulture, Strings.ErrorOccurredWhileDeletingProject, projectName, ex.Message), ex);
            }
            finally
            {
                manager.ProjectName = currentName;
            }
        }

        /// <summary>
        /// The exception leaves the Name setter before the name changes, so a project whose
        /// database could not be renamed keeps its old name.
        /// </summary>
        private void Project_CancelPropertyChanging(object sender, CancelPropertyChangingEventArgs e)
        {
            var manager = TheApp.Instance.TheDbBuilder.ProjectsManager;
            string currentName = manager.ProjectName;
            try
            {
                manager.ProjectName = ((Project)sender).Name;
                if (!manager.Rename((string)e.NewValue))
                    throw new ProjectHandlingException(Strings.UnableToRenameProject);
            }
            catch (ProjectHandlingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ProjectHandlingException(Strings.UnableToRenameProject, ex);
            }
            finally
            {
                manager.ProjectName = currentName;
            }
        }
    }
}
