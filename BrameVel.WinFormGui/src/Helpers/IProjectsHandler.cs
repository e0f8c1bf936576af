/*
 * Gives the projects path and list, and attaches or detaches event handlers on a
 * ProjectCollection.
 */
using System.Collections.Generic;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public interface IProjectsHandler
    {
        string GetProjectsPath();
        IList<Project> GetProjects();
        void UnwireEvents(ProjectCollection projectCollection);
        void WireEvents(ProjectCollection projectCollection);
    }
}
