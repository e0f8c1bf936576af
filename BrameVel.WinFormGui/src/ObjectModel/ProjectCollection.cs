/*
 * The projects the user has, newest first, as the start dialog and the recent projects grid bind
 * them. Init reads them through the projects handler, which also listens to the collection: a
 * project removed here has its database deleted, and a failed deletion keeps it in the list; a
 * project renamed here has its database renamed, and a failed rename keeps its old name.
 */
using System.Linq;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class ProjectCollection : CollectionBase<Project>
    {
        private readonly IProjectsHandler projectsHandler;

        public ProjectCollection(IProjectsHandler projectsHandler)
        {
            this.projectsHandler = projectsHandler;
        }

        /// <summary>
        /// Reloads the list; the handler is detached meanwhile, so the reload deletes nothing.
        /// </summary>
        public void Init()
        {
            projectsHandler.UnwireEvents(this);
            Clear();
            foreach (Project project in projectsHandler.GetProjects().OrderByDescending(p => p.LastModified))
            {
                Add(project);
            }
            projectsHandler.WireEvents(this);
        }

        /// <summary>
        /// Removes the project and deletes its database; throws ProjectHandlingException when the
        /// database cannot be deleted.
        /// </summary>
        public void RemoveProject(Project project)
        {
            Remove(project);
        }
    }
}
