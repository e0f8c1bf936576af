/*
 * Backs a start-project view: the constructor links itself to that view, and callers then set the
 * start mode and project name. New projects go to the front of the application's shared project
 * list, stamped with the current time. Name checks are handed to the recent-projects grid
 * controller's static validator.
 */
using System;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class StartProjectFormController : IController
    {
        private IStartProjectFormView view;
        private IFSNameHelper fsNameHelper;

        /// <summary>
        /// Property for different implementations of the file system name helper.
        /// </summary>
        public IFSNameHelper FsNameHelper
        {
            set { this.fsNameHelper = value; }
            get { return this.fsNameHelper; }
        }

        public StartProjectFormController(IStartProjectFormView view)
        {
            this.view = view;
            // Gives the view a back-reference so it can call this controller; a null view throws
            // here.
            view.Controller = this;
        }

        public StartMode StartAs { get; set; }
        public void InsertProject(string prjName)
        {
            var newPrj = new Project() { Name = prjName, LastModified = DateTime.Now };
            // Inserting at index 0 places the new project first in the shared list.
            TheApp.Instance.Projects.Insert(0, newPrj);
        }

        public string ProjectName { get; set; }

        public bool IsValidPrjName(string prjName, out string errorMessage)
        {
            return RecentProjectsGridViewController.IsProjectNameValid_Static(prjName, out errorMessage);
        }

        public IView View
        {
            get { return view; }
        }

        public enum StartMode
        {
            InferAtStartup = 0,
            NewProject = 1,
            LoadProject = 2
        }
    }
}
